/*
 * Holds one charge with a date, a TypeHonoraire code and a decimal amount, and refers to a whole
 * RHS object instead of storing an RHS row id.
 */
using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    public class ChargeMedLib : Charge
    {
       
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an unset date is the smallest DateTime.
        /// </summary>
        DateTime _date = new DateTime();
        int _typehonoraire;
        decimal _montant;
        RHS _rhs;

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public int TypeHonoraire
        {
            get { return _typehonoraire; }
            set { _typehonoraire = value; }
        }
        public decimal Montant
        {
            get { return _montant; }
            set { _montant = value; }
        }
        public RHS RHS
        {
            get { return _rhs; }
            set { _rhs = value; }
        }
    }
}
