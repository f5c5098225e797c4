// Stand-in de la bibliothèque Quatevia.ePOP3 du fournisseur (non servie par un registre) :
// espace Quatevia.ePOP3.UI, ConfigurationInterface, écran de saisie des paramètres de connexion ePOP
// (EPOPClientConfiguration) : fichier -> écran -> fichier.
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.ePOP3.UI
{
    /// <summary>
    /// Saisie des paramètres de connexion à la plateforme
    /// </summary>
    public class ConfigurationInterface : UserControl
    {
        private EPOPClientConfiguration _configuration = new EPOPClientConfiguration();

        private readonly CheckBox chkDirectConnect = new CheckBox();
        private readonly TextBox txtEpmsiURL = new TextBox();
        private readonly TextBox txtEpopServerIP = new TextBox();
        private readonly NumericUpDown numEpopServerPort = new NumericUpDown();
        private readonly CheckBox chkEncryptTransmission = new CheckBox();
        private readonly TextBox txtEpmsiUser = new TextBox();
        private readonly TextBox txtEpmsiPassword = new TextBox();
        private readonly CheckBox chkUseProxy = new CheckBox();
        private readonly TextBox txtProxyHost = new TextBox();
        private readonly NumericUpDown numProxyPort = new NumericUpDown();
        private readonly CheckBox chkUseProxyAutentification = new CheckBox();
        private readonly TextBox txtProxyUser = new TextBox();
        private readonly TextBox txtProxyPassword = new TextBox();
        private readonly TextBox txtTempPath = new TextBox();

        private int _ligne = 0;

        public ConfigurationInterface()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoScroll = true;

            AjouterCase(chkDirectConnect, "Connexion directe à e-PMSI");
            AjouterChamp("Adresse e-PMSI :", txtEpmsiURL);
            AjouterChamp("Serveur ePOP (adresse IP) :", txtEpopServerIP);
            AjouterChamp("Port du serveur ePOP :", numEpopServerPort);
            AjouterCase(chkEncryptTransmission, "Chiffrer la transmission");
            AjouterChamp("Identifiant e-PMSI :", txtEpmsiUser);
            AjouterChamp("Mot de passe e-PMSI :", txtEpmsiPassword);
            AjouterCase(chkUseProxy, "Utiliser un proxy");
            AjouterChamp("Proxy - adresse :", txtProxyHost);
            AjouterChamp("Proxy - port :", numProxyPort);
            AjouterCase(chkUseProxyAutentification, "Le proxy demande une authentification");
            AjouterChamp("Proxy - utilisateur :", txtProxyUser);
            AjouterChamp("Proxy - mot de passe :", txtProxyPassword);
            AjouterChamp("Dossier temporaire :", txtTempPath);

            txtEpmsiPassword.UseSystemPasswordChar = true;
            txtProxyPassword.UseSystemPasswordChar = true;
            numEpopServerPort.Maximum = 65535;
            numProxyPort.Maximum = 65535;

            chkDirectConnect.CheckedChanged += delegate { ActualiserEtat(); };
            chkUseProxy.CheckedChanged += delegate { ActualiserEtat(); };
            chkUseProxyAutentification.CheckedChanged += delegate { ActualiserEtat(); };
            ActualiserEtat();
        }

        /// <summary>
        /// Configuration affichée
        /// </summary>
        public EPOPClientConfiguration Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>
        /// Charge la configuration depuis son fichier
        /// </summary>
        public void ConfigurationFromFile()
        {
            _configuration.LoadFromFile();
        }

        /// <summary>
        /// Enregistre la configuration dans son fichier
        /// </summary>
        public void ConfigurationToFile()
        {
            _configuration.SaveToFile();
        }

        /// <summary>
        /// Affiche la configuration à l'écran
        /// </summary>
        public void ConfigurationToScreen()
        {
            chkDirectConnect.Checked = _configuration.DirectConnect;
            txtEpmsiURL.Text = _configuration.EpmsiURL;
            txtEpopServerIP.Text = _configuration.EpopServerIP;
            numEpopServerPort.Value = _configuration.EpopServerPort;
            chkEncryptTransmission.Checked = _configuration.EncryptTransmission;
            txtEpmsiUser.Text = _configuration.EpmsiUser;
            txtEpmsiPassword.Text = _configuration.EpmsiPassword;
            chkUseProxy.Checked = _configuration.UseProxy;
            txtProxyHost.Text = _configuration.ProxyHost;
            numProxyPort.Value = _configuration.ProxyPort;
            chkUseProxyAutentification.Checked = _configuration.UseProxyAutentification;
            txtProxyUser.Text = _configuration.ProxyUser;
            txtProxyPassword.Text = _configuration.ProxyPassword;
            txtTempPath.Text = _configuration.TempPath;
            ActualiserEtat();
        }

        /// <summary>
        /// Reprend dans la configuration les valeurs saisies
        /// </summary>
        public void ConfigurationFromScreen()
        {
            _configuration.DirectConnect = chkDirectConnect.Checked;
            _configuration.EpmsiURL = txtEpmsiURL.Text;
            _configuration.EpopServerIP = txtEpopServerIP.Text;
            _configuration.EpopServerPort = (int)numEpopServerPort.Value;
            _configuration.EncryptTransmission = chkEncryptTransmission.Checked;
            _configuration.EpmsiUser = txtEpmsiUser.Text;
            _configuration.EpmsiPassword = txtEpmsiPassword.Text;
            _configuration.UseProxy = chkUseProxy.Checked;
            _configuration.ProxyHost = txtProxyHost.Text;
            _configuration.ProxyPort = (int)numProxyPort.Value;
            _configuration.UseProxyAutentification = chkUseProxyAutentification.Checked;
            _configuration.ProxyUser = txtProxyUser.Text;
            _configuration.ProxyPassword = txtProxyPassword.Text;
            _configuration.TempPath = txtTempPath.Text;
        }

        private void ActualiserEtat()
        {
            txtEpmsiURL.Enabled = chkDirectConnect.Checked;
            txtEpopServerIP.Enabled = !chkDirectConnect.Checked;
            numEpopServerPort.Enabled = !chkDirectConnect.Checked;
            chkEncryptTransmission.Enabled = !chkDirectConnect.Checked;
            txtProxyHost.Enabled = chkUseProxy.Checked;
            numProxyPort.Enabled = chkUseProxy.Checked;
            chkUseProxyAutentification.Enabled = chkUseProxy.Checked;
            txtProxyUser.Enabled = chkUseProxy.Checked && chkUseProxyAutentification.Checked;
            txtProxyPassword.Enabled = chkUseProxy.Checked && chkUseProxyAutentification.Checked;
        }

        private void AjouterChamp(string libelle, Control champ)
        {
            Label lbl = new Label();
            lbl.Text = libelle;
            lbl.Location = new Point(3, 6 + _ligne * 24);
            lbl.Size = new Size(170, 20);
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            champ.Location = new Point(176, 6 + _ligne * 24);
            champ.Size = new Size(200, 20);
            Controls.Add(lbl);
            Controls.Add(champ);
            _ligne++;
        }

        private void AjouterCase(CheckBox caseACocher, string libelle)
        {
            caseACocher.Text = libelle;
            caseACocher.Location = new Point(3, 6 + _ligne * 24);
            caseACocher.Size = new Size(373, 20);
            Controls.Add(caseACocher);
            _ligne++;
        }
    }
}
