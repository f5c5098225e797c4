using System;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    public class FichierImport : IFichierImport
    {
        #region Membres
        private int _id;                    //Id
        private string _typeInformation;    //Type information
        private string _titreFichier;       //Titre du fichier
        private bool _aImporter;            //A importer ? indicateur.
        private bool _importOK;             //import ok ? 
        #endregion

        #region Accesseurs
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Type information
        /// </summary>
        public string TypeInformation
        {
            get { return _typeInformation; }
            set { _typeInformation = value; }
        }

        /// <summary>
        /// titre du fichier
        /// </summary>
        public string TitreFichier
        {
            get { return _titreFichier; }
            set { _titreFichier = value; }
        }

        /// <summary>
        /// A importer ? indicateur
        /// </summary>
        public bool AImporter
        {
            get { return _aImporter; }
            set { _aImporter = value; }
        }

        /// <summary>
        /// Import OK ? indicateur
        /// </summary>
        public bool ImportOK
        {
            get { return _importOK; }
            set { _importOK = value; }
        } 
        #endregion
    }
}
