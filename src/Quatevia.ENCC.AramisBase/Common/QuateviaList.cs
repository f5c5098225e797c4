/*
 * Lets a grid bound to this list sort it by clicking a column. ApplySortCore sorts a copy of the
 * items, rewrites the list, records the property and direction that the Core properties report,
 * then raises one Reset event so the grid redraws. RemoveSortCore only clears the sort state;
 * items keep their sorted order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Liste liée à une grille (DataGridView) qui peut être triée par colonne
    /// </summary>
    /// <typeparam name="T">type des éléments</typeparam>
    public class QuateviaList<T> : BindingList<T>
    {
        private bool _estTriee;
        private PropertyDescriptor _proprieteTri;
        private ListSortDirection _sensTri;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _estTriee; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _proprieteTri; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sensTri; }
        }

        /// <summary>
        /// Tri de la liste sur une propriété des éléments
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> elements = new List<T>(this.Items);
            elements.Sort(delegate (T x, T y)
            {
                // Comparer.Default uses IComparable, and null sorts before any value. Values that
                // are not comparable make Sort throw. List.Sort is not stable, so rows with equal
                // keys may change order.
                int res = Comparer.Default.Compare(prop.GetValue(x), prop.GetValue(y));
                // Negating the result reverses the order. For 3 versus 5, res is negative when
                // ascending, and -res is positive when descending, so 5 comes first.
                return direction == ListSortDirection.Ascending ? res : -res;
            });

            // Items is changed directly, so no per-item events fire. The single Reset event below
            // replaces them.
            this.Items.Clear();
            foreach (T element in elements)
                this.Items.Add(element);

            _proprieteTri = prop;
            _sensTri = direction;
            _estTriee = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            _estTriee = false;
            // The direction is left unchanged, and the list is not restored to its earlier order.
            _proprieteTri = null;
        }
    }
}
