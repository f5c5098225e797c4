namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// Charges comptablilité dispositifs médicaux
    /// </summary>
    public class ChargeTransCptDispMed : Charge
    {
        /// <summary>
        /// No date or flag on this type: the stay id and IdRHSCorresp alone tie the amount to an
        /// RHS.
        /// </summary>
        private string _identifiantSejour;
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
