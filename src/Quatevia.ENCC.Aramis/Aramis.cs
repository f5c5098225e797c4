using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.Service;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Fenêtre principale d'ARAMIS SSR
    /// </summary>
    public class Aramis : frmAramisBase
    {
        #region Constructeurs

        /// <summary>
        /// Constructeur (calcul de la signature de l'installation)
        /// </summary>
        public Aramis()
        {
        }

        /// <summary>
        /// Constructeur d'intialisation barre de menu
        /// </summary>
        /// <param name="menuXml">Menu XML de l'application</param>
        public Aramis(string menuXml)
            : base(menuXml)
        {
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Initialisation de la base : partie SSR
        /// Listes de codes de la base principale
        /// </summary>
        public override void InitBaseEtab()
        {
            // The base initialization runs before the SSR code tables are checked.
            base.InitBaseEtab();

            // Each SSR code table is filled only when it is missing, so existing rows survive
            // restarts. Some Enregistrer methods drop and reload their table on every call, so
            // this check is what stops them from running at each start.
            if (!Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_UCD))
                new UCDSrv().Enregistrer();
            if (!Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CCAM))
                new CCAMSrv().Enregistrer();
            if (!Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARR))
                new CSARRSrv().Enregistrer();
            if (!Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARR_abc))
                new CSARRCodeABCSrv().Enregistrer();
            if (!Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARRCollectif))
                new CSARRCollectifSrv().Enregistrer();
            if (!Etat.BaseMain.VerificationTableExist(RequeteSSR.TABLE_CSARRMODULATEUR))
                new CSARRModulateurSrv().Enregistrer();
        }

        #endregion
    }
}
