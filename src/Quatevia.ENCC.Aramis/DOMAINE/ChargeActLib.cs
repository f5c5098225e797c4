using System;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    public class ChargeActLib : Charge
    {
        private string _identifiantSejour;
        /// <summary>
        /// new DateTime() equals DateTime.MinValue, so an act with no date sorts before all dated
        /// acts.
        /// </summary>
        private DateTime _date = new DateTime();
        /// <summary>
        /// Integer code that defaults to 0 until set.
        /// </summary>
        private int _typehonoraire;
        /// <summary>
        /// Decimal keeps amounts exact, so summing many lines adds no binary rounding drift.
        /// </summary>
        private decimal _montant;
        private Statut _statut;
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
            get { return _identifiantSejour; }
            set { _identifiantSejour = value; }
        }
        /// <summary>
        /// Date acte
        /// </summary>
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// Type honoraire
        /// </summary>
        public int TypeHonoraire
        {
            get { return _typehonoraire; }
            set { _typehonoraire = value; }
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
        /// Statut appel de code
        /// </summary>
        public Statut StatutFichier
        {
            get { return _statut; }
            set { _statut = value; }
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
