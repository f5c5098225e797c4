using System;

namespace Quatevia.ENCC.Aramis.DOMAINE
{
    /// <summary>
    /// Charges Matériaux médicaux
    /// </summary>
    public class ChargeMatMed : Charge
    {
        private string _identifiantsejour;
        private int _typedepense;
        /// <summary>
        /// MinValue and MaxValue defaults leave an unset period open at both ends, covering every
        /// possible date.
        /// </summary>
        private DateTime _datedebut = DateTime.MinValue;
        private DateTime _datefin = DateTime.MaxValue;
        private decimal _montant;
        private int _idRHSCorresp = -1;

        /// <summary>
        /// Identifiant du séjour
        /// </summary>
        public string Identifiantsejour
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
        /// Date de début
        /// </summary>
        public DateTime DateDebut
        {
            get { return _datedebut; }
            set { _datedebut = value; }
        }
        /// <summary>
        /// Date de fin
        /// </summary>
        public DateTime DateFin
        {
            get { return _datefin; }
            set { _datefin = value; }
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

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ChargeMatMed()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="typedepense">type depense</param>
        /// <param name="datedebut">date début</param>
        /// <param name="datefin">date fin</param>
        /// <param name="montant">montant</param>
        public ChargeMatMed(int typedepense, DateTime datedebut, DateTime datefin, decimal montant)
        {
            // Stay id is not a parameter here, so it stays null and IdRHSCorresp stays -1 until
            // set afterwards. Dates are stored as given, with no check that datedebut precedes
            // datefin.
            this._typedepense = typedepense;
            this._datedebut = datedebut;
            this._datefin = datefin;
            this._montant = montant;
        }
    }
}
