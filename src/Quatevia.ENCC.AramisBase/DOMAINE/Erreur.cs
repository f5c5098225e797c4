using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Error found while checking an imported file. There is no constructor, so unset members stay
    /// at their defaults: 0 for ID, IDFichier and NumLigne, null for the strings, and false for
    /// Bloquant. An error is therefore non-blocking unless Bloquant is set explicitly.
    /// </summary>
    public class Erreur : IErreur
    {
        #region Membre
        private int _id;
        private string _code;
        private int _idFichier;
        private string _libelle;
        /// <summary>
        /// Holds the text of the faulty line, while NumLigne holds its number.
        /// </summary>
        private string _ligne;
        private bool _bloquant;
        private int _numLigne; 
        /// <summary>
        /// Only filled when several files are imported at once. Otherwise IDFichier alone
        /// identifies the file.
        /// </summary>
        private string _nomFichier;
        #endregion

        #region Accesseurs
        /// <summary>
        /// Id
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        ///  Code controle
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// ID du fichier
        /// </summary>
        public int IDFichier
        {
            get { return _idFichier; }
            set { _idFichier = value; }
        }
        /// <summary>
        /// Libelle
        /// </summary>
        public string Libelle
        {
            get { return _libelle; }
            set { _libelle = value; }
        }
        /// <summary>
        /// Ligne dans le fichier
        /// </summary>
        public string Ligne
        {
            get { return _ligne; }
            set { _ligne = value; }
        }
        /// <summary>
        /// Est bloquant ?
        /// </summary>
        public bool Bloquant
        {
            get { return _bloquant; }
            set { _bloquant = value; }
        }
        /// <summary>
        /// Numero ligne dans le fichier
        /// </summary>
        public int NumLigne
        {
            get { return _numLigne; }
            set { _numLigne = value; }
        } 
        /// <summary>
        /// Nom du fichier en erreur (import multi fichiers)
        /// </summary>
        public string NomFichier
        {
            get { return _nomFichier; }
            set { _nomFichier = value; }
        }
        #endregion
    }
}
