using System.Collections;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.DOMAINE
{
    /// <summary>
    /// Etablissement géographique rattaché à un FINESS juridique (table ETAB_GEO)
    /// </summary>
    public class EtablissementGeo
    {
        #region Membres
        private string _finessPrincipal;    //FINESS juridique
        private string _finessGeo;          //FINESS géographique
        private string _signaturePmsi;      //Signature de l'archive PMSI
        private bool _estDialyseSansSejour; //Etablissement de dialyse sans séjour ?
        /// <summary>
        /// Replaced from outside as a whole. NomArchivePMSI reads it on every access, so assigning
        /// a new table changes the archive name at once.
        /// </summary>
        private Hashtable _infoPMSI;        //Informations de la plateforme sur l'archive PMSI
        #endregion

        #region Accesseurs
        /// <summary>
        /// FINESS juridique
        /// </summary>
        public string FinessPrincipal
        {
            get { return _finessPrincipal; }
            set { _finessPrincipal = value; }
        }

        /// <summary>
        /// FINESS géographique
        /// </summary>
        public string FinessGeo
        {
            get { return _finessGeo; }
            set { _finessGeo = value; }
        }

        /// <summary>
        /// Signature de l'archive PMSI
        /// </summary>
        public string SignaturePmsi
        {
            get { return _signaturePmsi; }
            set { _signaturePmsi = value; }
        }

        /// <summary>
        /// Etablissement de dialyse sans séjour ?
        /// </summary>
        public bool EstDialyseSansSejour
        {
            get { return _estDialyseSansSejour; }
            set { _estDialyseSansSejour = value; }
        }

        /// <summary>
        /// Informations de la plateforme sur la dernière archive PMSI transmise
        /// </summary>
        public Hashtable InfoPMSI
        {
            get { return _infoPMSI; }
            set { _infoPMSI = value; }
        }

        /// <summary>
        /// Nom de la dernière archive PMSI transmise (lu dans InfoPMSI)
        /// </summary>
        public string NomArchivePMSI
        {
            get
            {
                // The key is the enum member's name as text, so renaming that member changes the
                // key that is looked up.
                string cle = Quatevia.ePmsiInfo.GetInfoPMSI.enumValeurCle.NomArchive.ToString();
                // A null table or a missing key both give an empty string rather than an
                // exception. Callers cannot tell "no archive" from "no information".
                if (_infoPMSI != null && _infoPMSI.Contains(cle))
                    return _infoPMSI[cle].ToString();
                return string.Empty;
            }
        }
        #endregion
    }
}
