using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Message d'accueil de l'ENC SSR, affiché au démarrage tant que l'utilisateur ne l'a pas désactivé
    /// </summary>
    public partial class frmAccueil : frmBase
    {
        /// <summary>
        /// Valeur enregistrée quand le message ne doit plus être affiché au démarrage
        /// (vide : le message est affiché)
        /// </summary>
        private const string NE_PLUS_AFFICHER = "NON";

        public frmAccueil()
        {
            InitializeComponent();
        }

        private void frmAccueil_Load(object sender, EventArgs e)
        {
            try
            {
                // Any non-empty stored value counts as "do not show", not only "NON". This matches
                // the IsNullOrEmpty test that decides whether the message appears at startup.
                chkNePlusAfficher.Checked = !string.IsNullOrEmpty(new ParamSrv().Obtenir_AfficherAccueil());
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Saving "" turns the startup message back on. The form closes below even if
                // saving fails, after the error is shown.
                new ParamSrv().EnregistrerAfficherAccueil(chkNePlusAfficher.Checked ? NE_PLUS_AFFICHER : "");
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            this.Close();
        }
    }
}
