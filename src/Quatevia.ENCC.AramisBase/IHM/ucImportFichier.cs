/*
 * Lets a screen pick a file, run its own import routine through a delegate, and then shows the
 * outcome with links to the error reports. The host sets MethodeImport (and optionally
 * MethodeAnnulerFichier), FicImport, EtapeEnCours and the report paths. GererImportFichier clears
 * DsControle, calls the delegate, which is expected to fill DsControle, and counts the blocking
 * and non-blocking rows of its ERREUR table. It validates the step when nothing blocks and the
 * file service reports every import correct. The setters of display-related properties call
 * AfficherTitre or AfficherEtatImport, so the title, cancel button, links and result label follow
 * the last assigned values.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Import d'un fichier : choix du fichier, import (contrôle par la méthode de l'écran),
    /// résultat et liens vers les rapports d'erreurs, annulation de l'import
    /// </summary>
    public partial class ucImportFichier : ucBase
    {
        /// <summary>
        /// Méthode de l'écran appelée pour importer le fichier ou pour annuler son import
        /// </summary>
        public delegate void DelegImportFichier();

        #region Attributs

        /// <summary>
        /// Both titles start as empty strings, so the concatenation in AfficherTitre and the
        /// empty-title fallbacks work without null checks.
        /// </summary>
        private string _titreFichier = "";
        private string _titreRapport = "";
        private DelegImportFichier _methodeImport;
        private DelegImportFichier _methodeAnnulerFichier;
        /// <summary>
        /// A record whose CheminFichier is non-empty is what AfficherEtatImport treats as an
        /// already imported file.
        /// </summary>
        private FichierImport _ficImport;
        private FileInfo _nomFichierHtml;
        private FileInfo _nomFichierExportCSV;
        /// <summary>
        /// Null means no control result for this session; GererImportFichier resets it before
        /// calling the delegate and reads a null afterwards as a failed import.
        /// </summary>
        private dsControle _dsControle;
        private EnumEtape _etapeEnCours;
        private bool _fichierObligatoire;
        /// <summary>
        /// Starts true to match the button, which the designer leaves visible.
        /// </summary>
        private bool _btEnregistrerVisible = true;

        #endregion

        #region Attributs Get Set

        /// <summary>
        /// Titre du fichier à importer
        /// </summary>
        public string TitreFichier
        {
            get { return _titreFichier; }
            set
            {
                _titreFichier = value;
                AfficherTitre();
            }
        }

        /// <summary>
        /// Libellé du lien vers le rapport d'erreurs
        /// </summary>
        public string TitreRapport
        {
            get { return _titreRapport; }
            set
            {
                _titreRapport = value;
                AfficherEtatImport();
            }
        }

        /// <summary>
        /// Méthode de l'écran qui contrôle et importe le fichier (CheminTextBox) et renseigne DsControle
        /// </summary>
        public DelegImportFichier MethodeImport
        {
            get { return _methodeImport; }
            set { _methodeImport = value; }
        }

        /// <summary>
        /// Méthode de l'écran appelée après l'annulation de l'import du fichier
        /// </summary>
        public DelegImportFichier MethodeAnnulerFichier
        {
            get { return _methodeAnnulerFichier; }
            set { _methodeAnnulerFichier = value; }
        }

        /// <summary>
        /// Fichier importé (table des fichiers)
        /// </summary>
        public FichierImport FicImport
        {
            get { return _ficImport; }
            set
            {
                _ficImport = value;
                if (_ficImport != null && !string.IsNullOrEmpty(_ficImport.CheminFichier))
                {
                    // The path is only overwritten when the record has one, so a path the user
                    // typed is kept when a record without a path is assigned.
                    txtChemin.Text = _ficImport.CheminFichier;
                }
                AfficherEtatImport();
            }
        }

        /// <summary>
        /// Rapport d'erreurs HTML
        /// </summary>
        public FileInfo NomFichierHtml
        {
            get { return _nomFichierHtml; }
            set
            {
                _nomFichierHtml = value;
                AfficherEtatImport();
            }
        }

        /// <summary>
        /// Rapport d'erreurs CSV
        /// </summary>
        public FileInfo NomFichierExportCSV
        {
            get { return _nomFichierExportCSV; }
            set
            {
                _nomFichierExportCSV = value;
                AfficherEtatImport();
            }
        }

        /// <summary>
        /// Chemin du fichier à importer
        /// </summary>
        public string CheminTextBox
        {
            get { return txtChemin.Text; }
            // Reads the text box directly, so the import delegate gets exactly the path shown on
            // screen.
            set { txtChemin.Text = value; }
        }

        /// <summary>
        /// Résultat des contrôles du dernier import
        /// </summary>
        public dsControle DsControle
        {
            get { return _dsControle; }
            // Assigning here does not refresh the display; GererImportFichier calls
            // AfficherEtatImport itself once the delegate has run.
            set { _dsControle = value; }
        }

        /// <summary>
        /// Etape de l'écran
        /// </summary>
        public EnumEtape EtapeEnCours
        {
            get { return _etapeEnCours; }
            // Passed to the cancel service and to ValiderEtape, so it must be set before either
            // button is used.
            set { _etapeEnCours = value; }
        }

        /// <summary>
        /// Fichier obligatoire pour valider l'étape
        /// </summary>
        public bool FichierObligatoire
        {
            get { return _fichierObligatoire; }
            set
            {
                _fichierObligatoire = value;
                AfficherTitre();
            }
        }

        /// <summary>
        /// Affichage du bouton Enregistrer (l'écran peut lancer l'import par GererImportFichier)
        /// </summary>
        public bool BtEnregistrerVisible
        {
            get { return _btEnregistrerVisible; }
            set
            {
                _btEnregistrerVisible = value;
                // Hiding the button leaves GererImportFichier as the only way for the host to
                // start the import.
                btnEnregistrer.Visible = value;
            }
        }

        /// <summary>
        /// Couleur du lien vers le rapport d'erreurs : rouge en cas d'erreurs bloquantes, vert sinon
        /// </summary>
        public Color LkbRapportColor
        {
            get { return lkbRapport.LinkColor; }
            set { lkbRapport.LinkColor = value; }
        }

        #endregion

        #region Constructeur

        public ucImportFichier()
        {
            InitializeComponent();
        }

        #endregion

        #region Evenements

        private void btnParcourir_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is pre-positioned on the current file only when that file exists;
                // otherwise it keeps its own defaults.
                if (!string.IsNullOrEmpty(txtChemin.Text) && File.Exists(txtChemin.Text))
                {
                    ofdFichier.InitialDirectory = Path.GetDirectoryName(txtChemin.Text);
                    ofdFichier.FileName = Path.GetFileName(txtChemin.Text);
                }
                if (ofdFichier.ShowDialog(this) == DialogResult.OK)
                {
                    txtChemin.Text = ofdFichier.FileName;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                GererImportFichier();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            try
            {
                FichierImportSrv srvFichierImport = new FichierImportSrv();
                // The path and the control result are cleared even when no record is assigned,
                // which hides the report link on the next refresh.
                txtChemin.Text = "";
                _dsControle = null;
                if (_ficImport != null)
                {
                    srvFichierImport.AnnulerFichierImporte(_ficImport.Id, _etapeEnCours);
                    // Assigned through the property rather than the field, so the setter refreshes
                    // the cancel button, result label and links from the reloaded record.
                    FicImport = srvFichierImport.RecupererFichierImportParId(_ficImport.Id);
                }
                if (_methodeAnnulerFichier != null)
                {
                    // The host callback runs last, after the record has been reloaded.
                    _methodeAnnulerFichier();
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void lkbRapport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                frmReportView frmRapport = new frmReportView();
                frmRapport.ModuleRapport = frmReportView.Module.EPP;
                frmRapport.DataSetXml = _dsControle;
                frmRapport.Nomfichierhtml = _nomFichierHtml;
                frmRapport.NomfichierCSVPerso = _nomFichierExportCSV;
                // Falls back to the file title when no report title is set.
                frmRapport.TitreFenetre = string.IsNullOrEmpty(_titreRapport) ? _titreFichier : _titreRapport;
                frmRapport.ShowDialog(this);
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void lkbCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the CSV report with the program associated with its extension.
                Process.Start(_nomFichierExportCSV.FullName);
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Importe le fichier choisi : la méthode d'import de l'écran contrôle le fichier et renseigne DsControle,
        /// puis le résultat est affiché et l'étape validée quand tous les fichiers à importer sont corrects
        /// </summary>
        public void GererImportFichier()
        {
            if (string.IsNullOrEmpty(txtChemin.Text) || !File.Exists(txtChemin.Text))
            {
                // Raised before any work starts, so nothing is reset when the path is empty or the
                // file is missing.
                throw new AramisInfoException(SERVICE.Message.ERREUR_FICHIER_IMPORT_INTROUVABLE, "Import");
            }

            // The finally block restores the cursor even when the delegate throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Cleared so a result left from a previous import cannot pass for the result of
                // this one.
                _dsControle = null;
                if (_methodeImport != null)
                {
                    _methodeImport();
                }

                // Import en erreur : l'erreur a été affichée par l'écran
                if (_dsControle == null)
                {
                    // Leaves without refreshing the display or validating the step.
                    return;
                }

                FichierImportSrv srvFichierImport = new FichierImportSrv();
                if (_ficImport != null)
                {
                    // Written to the field rather than the property, so no refresh runs yet;
                    // AfficherEtatImport below shows the reloaded record once.
                    _ficImport = srvFichierImport.RecupererFichierImportParId(_ficImport.Id);
                }

                int nbErreurBloquant = 0;
                int nbErreurNonBloquant = 0;
                foreach (DataRow rowErreur in _dsControle.Tables["ERREUR"].Rows)
                {
                    // For example, 2 blocking and 3 non-blocking rows give a red link and an error
                    // message citing 2; 0 and 3 give a green link and an information message
                    // citing 3.
                    if (Convert.ToBoolean(rowErreur["Bloquant"]))
                        nbErreurBloquant++;
                    else
                        nbErreurNonBloquant++;
                }

                AfficherEtatImport();
                // Overrides the colour AfficherEtatImport derived from the record, so the link
                // follows the counts of this run's DsControle.
                lkbRapport.LinkColor = (nbErreurBloquant > 0) ? Color.Red : Color.Green;

                // Non-blocking errors do not prevent validation; the step is validated only when
                // this file has no blocking error and VerifImportToutOk returns true.
                if (nbErreurBloquant == 0 && srvFichierImport.VerifImportToutOk())
                {
                    new EtapeSrv().ValiderEtape(_etapeEnCours);
                }

                // Restored before the message boxes so they do not appear under a wait cursor.
                Cursor.Current = Cursors.Default;
                if (nbErreurBloquant > 0)
                {
                    MessageEnc.MessageError("Import", "Le fichier comporte " + nbErreurBloquant + " erreur(s) bloquante(s) : il n'a pas été importé.\n"
                                                      + "Consultez le rapport des erreurs.");
                }
                else if (nbErreurNonBloquant > 0)
                {
                    MessageEnc.MessageInfo("Import", "Le fichier a été importé avec " + nbErreurNonBloquant + " erreur(s) non bloquante(s).\n"
                                                     + "Consultez le rapport des erreurs.");
                }
                else
                {
                    MessageEnc.MessageInfo("Import", "Le fichier a été importé sans erreur.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Titre du fichier, avec la mention obligatoire
        /// </summary>
        private void AfficherTitre()
        {
            // For example, a title "X" with FichierObligatoire true displays "X (obligatoire)".
            lblTitreFichier.Text = _titreFichier + (_fichierObligatoire ? " (obligatoire)" : "");
        }

        /// <summary>
        /// Affiche l'état d'import du fichier et les liens vers les rapports
        /// </summary>
        private void AfficherEtatImport()
        {
            bool importe = (_ficImport != null && !string.IsNullOrEmpty(_ficImport.CheminFichier));

            // Cancelling is only offered when the record carries a path.
            btnAnnuler.Enabled = importe;

            lkbRapport.Text = string.IsNullOrEmpty(_titreRapport) ? "Rapport des erreurs" : _titreRapport;
            // Shown either after an import in this session (DsControle set) or for an earlier
            // import whose HTML report still exists on disk.
            lkbRapport.Visible = (_dsControle != null)
                                 || (importe && _nomFichierHtml != null && File.Exists(_nomFichierHtml.FullName));
            // The CSV link also requires the CSV file to exist on disk.
            lkbCSV.Visible = (importe || _dsControle != null)
                             && _nomFichierExportCSV != null && File.Exists(_nomFichierExportCSV.FullName);

            if (importe)
            {
                // Green only when the record is marked imported and has no blocking error; the
                // result label takes the same colour. For example, ImportOK true, NbErreurB 0 and
                // NbErreurNB 4 give the green text "Importé : 0 erreur(s) bloquante(s), 4 non
                // bloquante(s)".
                lkbRapport.LinkColor = (_ficImport.ImportOK && _ficImport.NbErreurB == 0) ? Color.Green : Color.Red;
                lblResultat.ForeColor = lkbRapport.LinkColor;
                lblResultat.Text = (_ficImport.ImportOK ? "Importé" : "Non importé")
                                   + " : " + _ficImport.NbErreurB + " erreur(s) bloquante(s), "
                                   + _ficImport.NbErreurNB + " non bloquante(s)";
            }
            else
            {
                // Only the text is cleared; the label keeps its previous colour.
                lblResultat.Text = "";
            }
        }

        #endregion
    }
}
