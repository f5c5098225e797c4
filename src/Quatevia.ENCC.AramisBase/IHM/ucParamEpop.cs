using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ePOP3;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Paramètres de connexion à la plateforme e-POP (fichier de configuration du client e-POP)
    /// </summary>
    public partial class ucParamEpop : ucBase
    {
        public ucParamEpop()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chargement de la configuration client e-POP
        /// </summary>
        private void ucParamEpop_Load(object sender, EventArgs e)
        {
            try
            {
                // A new configuration must be set before ConfigurationFromFile, which fills it.
                // The screen is then updated only from what was loaded.
                ciParamEpop.Configuration = new EPOPClientConfiguration();
                ciParamEpop.ConfigurationFromFile();
                ciParamEpop.ConfigurationToScreen();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Enregistrement de la configuration client e-POP
        /// </summary>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                // The file is written only after the screen values have been read without error.
                // The confirmation appears only when both steps succeed.
                ciParamEpop.ConfigurationFromScreen();
                ciParamEpop.ConfigurationToFile();
                MessageEnc.MessageInfo("Information", "Les paramètres de connexion à la plateforme ont bien été enregistrés.");
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
    }
}
