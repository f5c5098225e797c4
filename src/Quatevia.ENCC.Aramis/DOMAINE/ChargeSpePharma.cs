using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// Charges spécialitées pharmaceutiques
    /// </summary>
    public class ChargeSpePharma : Charge
    {
        private string _identifiantsejour;
        private int _typedepense;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an undated line sorts before dated ones.
        /// </summary>
        private DateTime _date = new DateTime();
        private decimal _montant;
        /// <summary>
        /// Null until set; the code is kept as text.
        /// </summary>
        private string _codeucdlpp;
        private int _idRHSCorresp = -1;
        /// <summary>
        /// Empty, not null, by default: compare with "Debut" or "Fin" directly; empty means
        /// neither.
        /// </summary>
        private string _flag = String.Empty;

        /// <summary>
        /// Identifiant du séjour
        /// </summary>
        public string IdentifiantSejour
        {
            get { return _identifiantsejour; }
            set { _identifiantsejour = value; }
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
        /// Date
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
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
        /// Code UCD/LPP
        /// </summary>
        public string CodeUcdLpp
        {
            get { return _codeucdlpp; }
            set { _codeucdlpp = value; }
        }

        /// <summary>
        /// Idenntifiant de lignes des RHS Correspondants
        /// </summary>
        public int IdRHSCorresp
        {
            get { return _idRHSCorresp; }
            set { _idRHSCorresp = value; }
        }

        /// <summary>
        /// Flag.
        /// </summary>
        /// <remarks>
        /// Flag = "Debut" ==> La charge debute bien avant le RHS, a debut mars la charge debut nov N-1 
        /// Flag = "Fin" ==> La charge debute apres le RHS
        /// </remarks>
        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
    }
}
