using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// Charges dispositifs médicaux
    /// </summary>
    public class ChargeDispoMed : Charge
    {
        /// <summary>
        /// This type has no date, so the stay id and IdRHSCorresp are its only links.
        /// </summary>
        private string _identifiantSejour;
        private int _typedepense;
        private decimal _montant;
        private int _idRHSCorresp = -1;

        /// <summary>
        /// Identifiant du séjour
        /// </summary>
        public string IdentifiantSejour
        {
            get { return _identifiantSejour; }
            set { _identifiantSejour = value; }
        }
        /// <summary>
        /// Type de dépense
        /// </summary>
        public int TypeDepense
        {
            get { return _typedepense; }
            set { _typedepense = value; }
        }
        /// <summary>
        /// Montant
        /// </summary>
        public decimal Montant
        {
            get { return _montant; }
            set { _montant = value; }
        }
        /// <summary>
        /// Idenntifiant de lignes des RHS Correspondants
        /// </summary>
        public int IdRHSCorresp
        {
            get { return _idRHSCorresp; }
            set { _idRHSCorresp = value; }
        }
    }
}
