/*
 * Options dialog with two tabs, one for the backup and working folders of the current
 * establishment and one for the ePOP client configuration. On load the folders come from
 * Etat.EtabEnCours, with RepAncien as fallback, and the ePOP settings are read from their file.
 * Validation always writes the ePOP settings to file, then saves the folders only if they differ
 * from the establishment's current values. Parameter sets can also be exported to or imported from
 * a zip archive through ParamRepertoire.
 */
using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.Outils.ParamRep;
using Quatevia.ePOP3;

namespace Quatevia.ENCC.AramisBase.IHM
{
    public partial class frmOptions : frmBase
    {
        #region Déclaration private
        /// <summary>
        /// Fallback folder used on load when the establishment has no working or backup folder; it
        /// must be set before the form is shown.
        /// </summary>
        private string _repancien;
        private bool _afficheParamEPop = false;
        #endregion

        #region Déclaration get/set
        public string RepAncien {
            get {
                return _repancien;
            }
            set {
                _repancien = value;
            }
        }
        /// <summary>
        /// When true, the form opens on the ePOP tab instead of the folder tab.
        /// </summary>
        public bool AfficheParamEPop { set => _afficheParamEPop = value; }
        #endregion

        #region Constructeur
        public frmOptions()
        {
            InitializeComponent();
        }
        #endregion

        #region Evenement
        /// <summary>
        /// Click exporter paramétrage
        /// Boite de dialogue pour sauvegarder le fichier .zip
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btnExporter_Click(object sender, EventArgs e)
        {
            if (fbdRepertoire.ShowDialog() == DialogResult.OK)
            {
                // Writes export.zip into the chosen folder; a success message shows the full path,
                // a failure shows the KO message.
                if (ParamRepertoire.ExporterParametre("ARAMIS HAD", fbdRepertoire.SelectedPath + @"\export.zip"))
                {
                    MessageEnc.MessageInfo("Information", string.Format(SERVICE.Message.EXPORT_PARAM_OK, fbdRepertoire.SelectedPath + @"\export.zip"));
                }
                else
                {
                    MessageEnc.MessageInfo("Erreur", SERVICE.Message.EXPORT_PARAM_KO);
                }
            }
        }

        /// <summary>
        /// Click importer paramétrage
        /// Boite de dialogue pour sélectionner le fichier .zip
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btnImporter_Click(object sender, EventArgs e)
        {
            if (ofdFichier.ShowDialog() == DialogResult.OK)
            {
                // Imports the chosen archive into the QUATEVIA folder under the local application
                // data folder.
                if (ParamRepertoire.ImporterParametre(ofdFichier.FileName,
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + "QUATEVIA\\"))
                {
                    MessageEnc.MessageInfo("Information", SERVICE.Message.IMPORT_PARAM_OK);
                }
                else
                {
                    MessageEnc.MessageInfo("Information", SERVICE.Message.IMPORT_PARAM_KO);
                }
            }
        }

        /// <summary>
        /// Load frmOptions
        /// Initialisation des textbox
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void frmOptions_Load(object sender, EventArgs e)
        {
            // Requires a current establishment; its stored folders take priority over RepAncien.
            txtRepSauvegarde.Text = Etat.EtabEnCours.RepSauvegarde;
            txtRepTravail.Text = Etat.EtabEnCours.CheminEtablissement;

            if (string.IsNullOrEmpty(txtRepTravail.Text))
            {
                txtRepTravail.Text = _repancien;
            }

            if (string.IsNullOrEmpty(txtRepSauvegarde.Text))
            {
                // Backup fallback is a sauvegarde subfolder of RepAncien, for example C:\Data
                // gives C:\Data\sauvegarde.
                txtRepSauvegarde.Text = _repancien + @"\sauvegarde";
            }
            if (_afficheParamEPop)
                tabOptions.SelectedTab = tabParamEpop;

            // Chargement de la configuration client EPOP
            ciParamEpop.Configuration = new EPOPClientConfiguration();
            // A fresh configuration replaces the one set by the designer, is filled from the file
            // and only then pushed to the screen, so the fields show the saved values.
            ciParamEpop.ConfigurationFromFile();
            ciParamEpop.ConfigurationToScreen();
        }

        private void btnRepTravail_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder is accepted only if ParamRepertoire.VerifAuthorisationRep agrees; a
                // refusal throws, is shown through AfficherErreur and leaves the text unchanged.
                if (fbdRepertoire.ShowDialog() == DialogResult.OK)
                {
                    if (ParamRepertoire.VerifAuthorisationRep(fbdRepertoire.SelectedPath))
                    {
                        txtRepTravail.Text = fbdRepertoire.SelectedPath;
                    }
                    else
                    {
                        throw new Exception(SERVICE.Message.NOT_AUTHORISATION);
                    }
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void btnRepSauvegarde_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the folder dialog at the current backup folder; the same authorization
                // check applies as for the working folder.
                fbdRepertoire.SelectedPath = txtRepSauvegarde.Text;
                if (fbdRepertoire.ShowDialog() == DialogResult.OK)
                {
                    if (ParamRepertoire.VerifAuthorisationRep(fbdRepertoire.SelectedPath))
                    {
                        txtRepSauvegarde.Text = fbdRepertoire.SelectedPath;
                    }
                    else
                    {
                        throw new Exception(SERVICE.Message.NOT_AUTHORISATION);
                    }
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Click validation et enregistrement des paramétrages
        /// Vérification des repertoires configurer
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btnValider_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;

            try
            {
                // Enregistrement de la configuration ePOP
                ciParamEpop.ConfigurationFromScreen();
                // ePOP settings are written before the folder checks, so they are saved even if
                // saving the folders fails.
                ciParamEpop.ConfigurationToFile();
                               
                // Folder changes are saved on the establishment; the parameter repository is
                // written only when the working folder differs, with the backup folder and an
                // empty third argument.
                if (Etat.EtabEnCours.RepSauvegarde != txtRepSauvegarde.Text || Etat.EtabEnCours.CheminEtablissement != txtRepTravail.Text)
                {
                    EtablissementSrv etabSrv = new EtablissementSrv();
                    Etat.EtabEnCours.RepSauvegarde = txtRepSauvegarde.Text;
                    etabSrv.Enregistrer(Etat.EtabEnCours);
                    if (Etat.EtabEnCours.CheminEtablissement != txtRepTravail.Text)
                        ParamRepertoire.SaveParamRepertoire(txtRepTravail.Text, txtRepSauvegarde.Text, "");
                    
                    // After a change the form stays open; when nothing changed the message is
                    // shown and the form closes.
                    MessageEnc.MessageInfo("Information", SERVICE.Message.PARAM_ENREGISTRER_OK);
                }
                else
                {
                    MessageEnc.MessageInfo("Information", SERVICE.Message.PARAM_ENREGISTRER_OK);
                    this.Close();
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is reset on both the success and the error path.
                this.Cursor = Cursors.Default;
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Click Fermer form frmOptions
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
