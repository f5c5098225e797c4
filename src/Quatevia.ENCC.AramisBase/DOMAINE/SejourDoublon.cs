namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Objet métier du Séjour correspondant
    /// </summary>
    public class SejourDoublon
    {
        /// <summary>
        /// Defaults to 0, not -1 as in RHS.Id, so 0 is ambiguous here.
        /// </summary>
        private int _idRHS;
        /// <summary>
        /// Null until set; kept as text.
        /// </summary>
        private string _numsejourSSR;
        private string _numadministratif;
        private string _numSejourInterne;


        /// <summary>
        /// Identifiant du séjour
        /// </summary>
        public int IdRHS
        {
            get { return _idRHS; }
            set { _idRHS = value; }
        }

        /// <summary>
        /// Num du séjour siih
        /// </summary>
        public string NumSejourSSR
        {
            get { return _numsejourSSR; }
            set { _numsejourSSR = value; }
        }

        /// <summary>
        /// Numéro d'effectif
        /// </summary>
        public string NumAdministratif
        {
            get { return _numadministratif; }
            set { _numadministratif = value; }
        }

        /// <summary>
        /// Numéro du séjour interne (aramis) du RHS correspondant si présent en base
        /// </summary>
        public string NumSejourInterne
        {
            get { return _numSejourInterne; }
            set { _numSejourInterne = value; }
        }
    }
}
