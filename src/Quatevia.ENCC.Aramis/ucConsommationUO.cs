/*
 * Hosts three file-import panels for one processing step, one each for files 9, 10 and 11. The
 * constructor wires each ucImportFichier panel with its titles, import and cancel callbacks, the
 * import-file record fetched by id, and report and CSV paths under the current establishment's
 * working folder. Each import method checks the file path typed in its panel through a dedicated
 * service, hands the resulting dsControle back to the panel, and writes a synthesis CSV next to
 * the HTML report. Cancelling any file re-evaluates the step state, and entering the control warns
 * when earlier steps are missing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.Aramis.Service;
using System.Configuration;

namespace Quatevia.ENCC.Aramis
{
    public class ucConsommationUO : ucBase
    {
        ////Attributs////
        private string _repTrav = Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.CheminFichiers;
        /// <summary>
        /// Each service handles one file; its ControleFichier result is kept in the matching
        /// dsControle field below and its GenererCSVStandard writes that file's export.
        /// </summary>
        private F09_ConsoSIIPSSACSrv srvConsosiips = new F09_ConsoSIIPSSACSrv();
        private F10_ConsoUOSAMTPSrv srvConsoUOSAMTP = new F10_ConsoUOSAMTPSrv();
        private F11_ConsoMSAMTPMetierSrv srvConsoMinute = new F11_ConsoMSAMTPMetierSrv();
        private EtapeSrv _srvEtape = new EtapeSrv();

        //Domaines
        private dsControle _dsControleSIIPS;
        private dsControle _dsControleUOSAMTP;
        private dsControle _dsControleConsoMinute;
        /// <summary>
        /// Step passed to the step service on Enter and on cancel; it matches the EtapeEnCours
        /// given to every panel in InitializeComponent.
        /// </summary>
        private EnumEtape _etapeEnCours = EnumEtape.F_FICHIER;
        private FichierImportSrv _srvfiimport = new FichierImportSrv();

        //Contrôles
        private System.ComponentModel.IContainer components = null;
        private ucImportFichier ifConsoSIIPS;
        private ucImportFichier ifConsoUo;
        private ucImportFichier ifConsoMinute;
        private System.Windows.Forms.Label lblTitre;

        public ucConsommationUO()
        {
            // Must run first because the panels are created there; the assignments below would
            // otherwise hit null fields.
            InitializeComponent();
            try
            {
                ifConsoSIIPS.TitreFichier = "Fichier 9 : Consommation de SIIPS par séjour et par SAC";
                ifConsoSIIPS.TitreRapport = "Résultat de l'import du fichier 9";
                ifConsoSIIPS.MethodeImport = ImporterFichier9;
                ifConsoSIIPS.MethodeAnnulerFichier = AnnulerImportFichier;
                // Ids 9, 10 and 11 follow the file numbers shown in each panel title.
                ifConsoSIIPS.FicImport = this._srvfiimport.RecupererFichierImportParId(9);
                ifConsoSIIPS.FichierObligatoire = true;
                // The folder and setting value are joined with no separator, so CheminFichiers
                // must already end with one for the report to land inside that folder.
                ifConsoSIIPS.NomFichierHtml = new System.IO.FileInfo(_repTrav + System.Configuration.ConfigurationManager.AppSettings["RAPPORT_CONSO_SIIPS"] + ".html");
                // Derived from the HTML name, e.g. report.html gives report_SYNTH.csv in the same
                // folder.
                ifConsoSIIPS.NomFichierExportCSV = new System.IO.FileInfo(ifConsoSIIPS.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));//nom imposé pour aider l'utilisateur

                ifConsoUo.TitreFichier = "Fichier 10 : Consommation d'UO des SAMT Plateaux produisant des actes pour les patients SSR";
                ifConsoUo.TitreRapport = "Résultat de l'import du fichier 10";
                ifConsoUo.MethodeImport = ImporterFichier10;
                ifConsoUo.MethodeAnnulerFichier = AnnulerImportFichier;
                // FichierObligatoire is not set for file 10, so it keeps the false from
                // InitializeComponent, unlike files 9 and 11.
                ifConsoUo.FicImport = this._srvfiimport.RecupererFichierImportParId(10);
                ifConsoUo.NomFichierHtml = new System.IO.FileInfo(_repTrav + System.Configuration.ConfigurationManager.AppSettings["RAPPORT_CONSO_UOSAMTP"] + ".html");
                ifConsoUo.NomFichierExportCSV = new System.IO.FileInfo(ifConsoUo.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));//nom imposé pour aider l'utilisateur

                ifConsoMinute.TitreFichier = "Fichier 11 : Consommation de minutes des SAMT Plateaux SSR et SAMT Métiers de RR";
                ifConsoMinute.TitreRapport = "Résultat de l'import du fichier 11";
                ifConsoMinute.MethodeImport = ImporterFichier11;
                ifConsoMinute.MethodeAnnulerFichier = AnnulerImportFichier;
                ifConsoMinute.FicImport = this._srvfiimport.RecupererFichierImportParId(11);
                ifConsoMinute.FichierObligatoire = true;
                ifConsoMinute.NomFichierHtml = new System.IO.FileInfo(_repTrav + System.Configuration.ConfigurationManager.AppSettings["RAPPORT_CONSO_MIN"] + ".html");
                ifConsoMinute.NomFichierExportCSV = new System.IO.FileInfo(ifConsoMinute.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));//nom imposé pour aider l'utilisateur
            }
            catch (Exception ex)
            {
                // One try covers all three panels, so an error stops configuration at the failing
                // line and leaves later panels partly set.
                TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Empty; the Enter handler also calls it directly.
        /// </summary>
        private void ucConsommationUO_Load(Object sender, EventArgs e)
        {

        }

        void ucConsommationUO_Enter(object sender, EventArgs e)
        {
            string strMessErreBarette = "";
            string strMessage = "Pour activer l'étape Consommation d'UO des SAC et des SAMT, les étapes suivantes doivent être réalisées :\n";
            // A non-empty result is appended after the header as the list of missing steps; the
            // panels are enabled below regardless, so this is only a warning.
            strMessErreBarette = _srvEtape.GererMessageEtape(_etapeEnCours);
            if (strMessErreBarette != string.Empty)
            {
                MessageEnc.MessageError("Etape indisponible", strMessage + strMessErreBarette);
            }
            // Only the file 9 and file 10 panels are enabled here; ifConsoMinute's Enabled is left
            // untouched.
            ifConsoSIIPS.Enabled = true;
            ifConsoUo.Enabled = true;
            ucConsommationUO_Load(this, new System.EventArgs());
        }

        private void AnnulerImportFichier()
        {
            try
            {
                // When all imports check out the current step is validated; otherwise the
                // G_TRANSMISSION step is saved as not done.
                if (new FichierImportSrv().VerifImportToutOk())
                {
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
                else
                {
                    _srvEtape.MAJEtape(new Etape(EnumEtape.G_TRANSMISSION, false));
                }
            }
            catch (Exception ex)
            {
                TraiterErreur(ex);
            }
        }

        private void ImporterFichier9()
        {
            try
            {
                // Reads the path from the panel's text box; the result is stored and shown through
                // the panel.
                _dsControleSIIPS = srvConsosiips.ControleFichier(ifConsoSIIPS.CheminTextBox);
                ifConsoSIIPS.DsControle = _dsControleSIIPS;
                // Rebuilt on every import with the constructor's rule, so it follows any change
                // made to NomFichierHtml since construction.
                ifConsoSIIPS.NomFichierExportCSV = new System.IO.FileInfo(ifConsoSIIPS.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
                srvConsosiips.GenererCSVStandard(_dsControleSIIPS, ifConsoSIIPS.NomFichierExportCSV.FullName);
            }
            catch (Exception ex)
            {
                // Errors are not rethrown, so the panel sees a normal return; if ControleFichier
                // threw, DsControle keeps its previous value.
                TraiterErreur(ex);
            }
        }

        private void ImporterFichier10()
        {
            try
            {
                // Same sequence as file 9, using the file 10 service and fields.
                _dsControleUOSAMTP = srvConsoUOSAMTP.ControleFichier(ifConsoUo.CheminTextBox);
                ifConsoUo.DsControle = _dsControleUOSAMTP;
                ifConsoUo.NomFichierExportCSV = new System.IO.FileInfo(ifConsoUo.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
                srvConsoUOSAMTP.GenererCSVStandard(_dsControleUOSAMTP, ifConsoUo.NomFichierExportCSV.FullName);               
            }
            catch (Exception ex)
            {
                TraiterErreur(ex);
            }
        }

        private void ImporterFichier11()
        {
            try
            {
                // Same sequence as file 9, using the file 11 service and fields.
                _dsControleConsoMinute = srvConsoMinute.ControleFichier(ifConsoMinute.CheminTextBox);
                ifConsoMinute.DsControle = _dsControleConsoMinute;
                ifConsoMinute.NomFichierExportCSV = new System.IO.FileInfo(ifConsoMinute.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
                srvConsoMinute.GenererCSVStandard(_dsControleConsoMinute, ifConsoMinute.NomFichierExportCSV.FullName);               
            }
            catch (Exception ex)
            {
                TraiterErreur(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the three panels under the title at y 35, 133 and 231, each 92 high with a
        /// 6-pixel gap, and hooks the Load and Enter handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucConsommationUO));
            this.ifConsoSIIPS = new ucImportFichier();
            this.ifConsoUo = new ucImportFichier();
            this.ifConsoMinute = new ucImportFichier();
            this.lblTitre = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ifConsoSIIPS
            // 
            this.ifConsoSIIPS.CheminTextBox = "";
            this.ifConsoSIIPS.EtapeEnCours = EnumEtape.F_FICHIER;
            this.ifConsoSIIPS.FichierObligatoire = true;
            this.ifConsoSIIPS.Location = new System.Drawing.Point(0, 35);
            this.ifConsoSIIPS.MethodeImport = null;
            this.ifConsoSIIPS.Name = "ifConsoSIIPS";
            this.ifConsoSIIPS.NomFichierHtml = null;
            this.ifConsoSIIPS.Size = new System.Drawing.Size(780, 92);
            this.ifConsoSIIPS.TabIndex = 0;
            this.ifConsoSIIPS.TitreRapport = null;
            // 
            // ifConsoUo
            // 
            this.ifConsoUo.CheminTextBox = "";
            this.ifConsoUo.EtapeEnCours = EnumEtape.F_FICHIER;
            this.ifConsoUo.FichierObligatoire = false;
            this.ifConsoUo.Location = new System.Drawing.Point(0, 133);
            this.ifConsoUo.MethodeImport = null;
            this.ifConsoUo.Name = "ifConsoUo";
            this.ifConsoUo.NomFichierHtml = null;
            this.ifConsoUo.Size = new System.Drawing.Size(783, 92);
            this.ifConsoUo.TabIndex = 1;
            this.ifConsoUo.TitreRapport = null;
            // 
            // ifConsoMinute
            // 
            this.ifConsoMinute.CheminTextBox = "";
            this.ifConsoMinute.EtapeEnCours = EnumEtape.F_FICHIER;
            this.ifConsoMinute.FichierObligatoire = true;
            this.ifConsoMinute.Location = new System.Drawing.Point(0, 231);
            this.ifConsoMinute.MethodeImport = null;
            this.ifConsoMinute.Name = "ifConsoMinute";
            this.ifConsoMinute.NomFichierHtml = null;
            this.ifConsoMinute.Size = new System.Drawing.Size(783, 92);
            this.ifConsoMinute.TabIndex = 2;
            this.ifConsoMinute.TitreRapport = null;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(356, 20);
            this.lblTitre.TabIndex = 54;
            this.lblTitre.Text = "Consommation d'UO des SAC et des SAMT";
            // 
            // ucConsommationUO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.ifConsoMinute);
            this.Controls.Add(this.ifConsoUo);
            this.Controls.Add(this.ifConsoSIIPS);
            this.Name = "ConsommationUO";
            this.Size = new System.Drawing.Size(729, 325);
            this.Load += new System.EventHandler(this.ucConsommationUO_Load);
            this.Enter += new System.EventHandler(this.ucConsommationUO_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
