using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Période PMSI proposée à l'import (élément de liste déroulante)
    /// </summary>
    public class Periode
    {
        #region Membres
        /// <summary>
        /// The label has no property. It is only exposed through ToString, which is what the
        /// drop-down list displays.
        /// </summary>
        private string _libelle;    //Libellé affiché
        /// <summary>
        /// Neither the month nor the year is range-checked.
        /// </summary>
        private int _mois;          //Mois de la période
        private int _annee;         //Année de la période
        private bool _modeTest;     //Période de test ?
        #endregion

        public Periode(string libelle, int mois, int annee, bool modeTest)
        {
            _libelle = libelle;
            _mois = mois;
            _annee = annee;
            _modeTest = modeTest;
        }

        #region Accesseurs
        /// <summary>
        /// Mois de la période
        /// </summary>
        public int Mois
        {
            get { return _mois; }
            set { _mois = value; }
        }

        /// <summary>
        /// Année de la période
        /// </summary>
        public int Annee
        {
            get { return _annee; }
            set { _annee = value; }
        }

        /// <summary>
        /// Période de test ?
        /// </summary>
        public bool ModeTest
        {
            get { return _modeTest; }
            set { _modeTest = value; }
        }
        #endregion

        /// <summary>
        /// Libellé affiché dans la liste
        /// </summary>
        public override string ToString()
        {
            return _libelle;
        }
    }
}
