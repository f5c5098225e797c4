/*
 * Imports two files for the SSR stay-tracking step, file 12 and file 13, each through its own
 * ucImportFichier control. The constructor gives each control its titles, its import record
 * fetched by id, its HTML report and CSV synthesis paths, and two delegates: a file-specific
 * import method and a shared cancel method. On import, the control calls ImporterFichier12 or
 * ImporterFichier13, which checks the chosen file through the matching service, hands the
 * resulting dsControle back to the control and writes a CSV synthesis. Entering the control warns
 * when prerequisite steps are missing, and the cancel delegate validates the step once every
 * import is correct.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.Service;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// UC étape suivi à séjour
    /// </summary>
    public class ucSuiviSejour : ucBase
    {
        /// <summary>
        /// Résultats des contrôles des fichiers importés, partagés entre les méthodes d'import
        /// </summary>
        dsControle _dsControleConsoMinuProthese, _dsControleAppareilRoulant;
                
        #region Variables globales

        /// <summary>
        /// Both services are created with the control and reused by every import;
        /// srvConsoMinuProthese serves file 13 and srvConsoAppareilRoulant serves file 12.
        /// </summary>
        F13_ConsoProtheseSrv srvConsoMinuProthese = new F13_ConsoProtheseSrv();
        F12_AppareilRoulantSrv srvConsoAppareilRoulant = new F12_AppareilRoulantSrv();

        /// <summary>
        /// Chemin où sont stockés les fichiers
        /// </summary>
        string _repTrav = Etat.EtabEnCours.CheminFichiers;

        /// <summary>
        /// Service étape
        /// </summary>
        EtapeSrv _srvEtape = new EtapeSrv();

        /// <summary>
        /// Etape en cours
        /// </summary>
        EnumEtape _etapeEnCours = EnumEtape.F_FICHIER;

        /// <summary>
        /// Used only by the constructor to load import records 12 and 13; AnnulerImportFichier
        /// creates its own FichierImportSrv.
        /// </summary>
        FichierImportSrv _srvfiimport = new FichierImportSrv();

        #endregion

        public ucSuiviSejour()
        {
            // Must run first: it creates both import controls and sets their MethodeImport and
            // NomFichierHtml to null. The assignments below would hit null controls if placed
            // before it, and would be overwritten by those nulls if placed after it.
            InitializeComponent();
            try
            {
                #region Init ifSejourAppareilRoulant

                this.ifSejourAppareilRoulant.TitreFichier = "Fichier 12 : Liste des séjours ayant bénéficié d'un appareil roulant";
                this.ifSejourAppareilRoulant.TitreRapport = "Résultat de l'import du fichier 12";
                this.ifSejourAppareilRoulant.MethodeImport = ImporterFichier12;
                // Both controls share this delegate, so cancelling either one rechecks all
                // imports.
                this.ifSejourAppareilRoulant.MethodeAnnulerFichier = AnnulerImportFichier;

                this.ifSejourAppareilRoulant.FicImport = _srvfiimport.RecupererFichierImportParId(12);
                // No separator is inserted between the working folder and the setting, so one of
                // the two must supply it. A missing RAPPORT_APPAREILROULANT key leaves just the
                // folder followed by ".html".
                this.ifSejourAppareilRoulant.NomFichierHtml = new System.IO.FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_APPAREILROULANT"] + ".html");
                // The CSV sits beside the report: X.html gives X_SYNTH.csv. Replace acts on every
                // ".html" in the full path, folder names included.
                this.ifSejourAppareilRoulant.NomFichierExportCSV = new System.IO.FileInfo(this.ifSejourAppareilRoulant.NomFichierHtml.FullName.Replace(@".html", @"_SYNTH.csv"));
                #endregion

                #region Init ifConsoMinuProthese

                this.ifConsoMinuProthese.TitreFichier = "Fichier 13 : Consommations de minutes sur l’atelier d’appareillage";
                this.ifConsoMinuProthese.TitreRapport = "Résultat de l'import du fichier 13";
                this.ifConsoMinuProthese.MethodeImport = ImporterFichier13;
                this.ifConsoMinuProthese.MethodeAnnulerFichier = AnnulerImportFichier;

                this.ifConsoMinuProthese.FicImport = _srvfiimport.RecupererFichierImportParId(13);
                // Same naming scheme as file 12, using the RAPPORT_CONSOPROTHESE setting.
                this.ifConsoMinuProthese.NomFichierHtml = new System.IO.FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_CONSOPROTHESE"] + ".html");
                this.ifConsoMinuProthese.NomFichierExportCSV = new System.IO.FileInfo(this.ifConsoMinuProthese.NomFichierHtml.FullName.Replace(@".html", @"_SYNTH.csv"));

                #endregion

            }
            catch (Exception err)
            {
                //On traite tout les exceptions ici
                TraiterErreur(err);
            }

        }
        
        
        #region Méthodes de l'user control

        private void ucSuiviSejour_Load(object sender, EventArgs e)
        {

        }

        private void ucSuiviSejour_Enter(object sender, EventArgs e)
        {
            string msg = string.Empty;
            string msgDebut = "Pour activer l'étape Suivi au séjour des sections spécifiques du SSR, les étapes suivantes doivent être réalisées :\n";

            // Non-empty text from GererMessageEtape is shown as the missing prerequisites, after
            // msgDebut; empty text means nothing is shown.
            msg = this._srvEtape.GererMessageEtape(this._etapeEnCours);
            if (msg != string.Empty)
            {
                // The message is the only effect; the control is not disabled here.
                MessageEnc.MessageError("Etape indisponible", msgDebut + msg);
            }
        }

        /// <summary>
        /// Valide l'étape si tous les imports sont corrects
        /// Méthode "passé" au control ucImportFichier
        /// </summary>
        private void AnnulerImportFichier()
        {
            try
            {
                // The step is validated only when VerifImportToutOk succeeds; otherwise it is left
                // unchanged, not invalidated.
                if (new FichierImportSrv().VerifImportToutOk())
                {
                    this._srvEtape.ValiderEtape(this._etapeEnCours);
                }
            }
            catch (Exception err)
            {
                //On traite tout les exceptions ici
                TraiterErreur(err);
            }
        }

        /// <summary>
        /// Vérifier le fichier des consommations de minutes sur l'atelier d'appareillage
        /// </summary>
        private void ImporterFichier13()
        {
            try
            {
                // Checks the path held in the control's text box; the resulting dsControle is kept
                // in the field and also given to the control for its report.
                this._dsControleConsoMinuProthese = this.srvConsoMinuProthese.ControleFichier(this.ifConsoMinuProthese.CheminTextBox);
                this.ifConsoMinuProthese.DsControle = this._dsControleConsoMinuProthese;
                // The CSV name is rebuilt from NomFichierHtml on each import, matching the
                // constructor's value unless NomFichierHtml has changed since.
                this.ifConsoMinuProthese.NomFichierExportCSV = new System.IO.FileInfo(this.ifConsoMinuProthese.NomFichierHtml.FullName.Replace(@".html", @"_SYNTH.csv"));
                // Writes the synthesis from the same dsControle the control shows. If this throws,
                // the field and control already hold the new result but no CSV is written; if
                // ControleFichier throws, nothing is updated.
                this.srvConsoMinuProthese.GenererCSVStandard(this._dsControleConsoMinuProthese, this.ifConsoMinuProthese.NomFichierExportCSV.FullName);
            }
            catch (Exception err)
            {
                //On traite tout les exceptions ici
                TraiterErreur(err);
            }
        }

        /// <summary>
        /// Vérifier le fichier de sortie sejour appareil roulant
        /// </summary>
        private void ImporterFichier12()
        {
            try
            {
                // Same sequence as ImporterFichier13, using the file 12 service and control.
                this._dsControleAppareilRoulant = this.srvConsoAppareilRoulant.ControleFichier(this.ifSejourAppareilRoulant.CheminTextBox);
                this.ifSejourAppareilRoulant.DsControle = this._dsControleAppareilRoulant;
                this.ifSejourAppareilRoulant.NomFichierExportCSV = new System.IO.FileInfo(this.ifSejourAppareilRoulant.NomFichierHtml.FullName.Replace(@".html", @"_SYNTH.csv"));

                this.srvConsoAppareilRoulant.GenererCSVStandard(this._dsControleAppareilRoulant, this.ifSejourAppareilRoulant.NomFichierExportCSV.FullName);

            }
            catch (Exception err)
            {
                //On traite tout les exceptions ici
                TraiterErreur(err);
            }
        }

        #endregion

        #region Désignated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created in InitializeComponent and placed at fixed offsets of 35 and 133 pixels below
        /// the top, under lblTitre.
        /// </summary>
        private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ifSejourAppareilRoulant;
        private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ifConsoMinuProthese;
        private System.Windows.Forms.Label lblTitre;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists; child controls are disposed by the base
            // call through the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // <summary> 
        // Required method for Designer support - do not modify 
        // the contents of this method with the code editor.
        // </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSuiviSejour));
            this.ifSejourAppareilRoulant = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.ifConsoMinuProthese = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.lblTitre = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ifSejourAppareilRoulant
            // 
            this.ifSejourAppareilRoulant.CheminTextBox = "";
            this.ifSejourAppareilRoulant.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.F_FICHIER;
            this.ifSejourAppareilRoulant.FichierObligatoire = false;
            this.ifSejourAppareilRoulant.Location = new System.Drawing.Point(0, 35);
            this.ifSejourAppareilRoulant.MethodeImport = null;
            this.ifSejourAppareilRoulant.Name = "ifSejourAppareilRoulant";
            this.ifSejourAppareilRoulant.NomFichierHtml = null;
            this.ifSejourAppareilRoulant.Size = new System.Drawing.Size(731, 92);
            this.ifSejourAppareilRoulant.TabIndex = 0;
            this.ifSejourAppareilRoulant.TitreRapport = null;
            // 
            // ifConsoMinuProthese
            // 
            this.ifConsoMinuProthese.CheminTextBox = "";
            this.ifConsoMinuProthese.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.F_FICHIER;
            this.ifConsoMinuProthese.FichierObligatoire = false;
            this.ifConsoMinuProthese.Location = new System.Drawing.Point(0, 133);
            this.ifConsoMinuProthese.MethodeImport = null;
            this.ifConsoMinuProthese.Name = "ifConsoMinuProthese";
            this.ifConsoMinuProthese.NomFichierHtml = null;
            this.ifConsoMinuProthese.Size = new System.Drawing.Size(727, 82);
            this.ifConsoMinuProthese.TabIndex = 1;
            this.ifConsoMinuProthese.TitreRapport = null;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(395, 20);
            this.lblTitre.TabIndex = 53;
            this.lblTitre.Text = "Suivi au séjour des sections spécifiques du SSR";
            // 
            // SuiviSejour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ifConsoMinuProthese);
            this.Controls.Add(this.ifSejourAppareilRoulant);
            this.Name = "SuiviSejour";
            this.Size = new System.Drawing.Size(738, 224);
            this.Enter += new System.EventHandler(this.ucSuiviSejour_Enter);
            this.Load += new System.EventHandler(this.ucSuiviSejour_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
