/*
 * A WinForms user control that gathers five file-import panels for charges tracked per stay: files
 * 2, 3, 4, 7 and 8. The constructor sets up each ucImportFichier panel with its titles, its import
 * delegate, a shared cancel delegate, its import-file record fetched by id, and HTML and CSV
 * report paths. When a panel runs its import, it calls the matching ImporterFichierN. That method
 * has a service check the chosen file, hands the resulting dsControle back to the panel, and
 * writes a synthesis CSV next to the HTML report. On load and on every entry, the establishment
 * status decides which of the two fee panels (7 or 8) is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Configuration;

using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;

namespace Quatevia.ENCC.Aramis
{
   public class ucChargeSej : Quatevia.ENCC.AramisBase.IHM.ucBase
   {
      /// <summary>
      /// Each field holds the last control result for one panel, filled by its ImporterFichierN and
      /// also given to that panel's DsControle.
      /// </summary>
      private dsControle _dsControleChargeMateriel;
      private dsControle _dsControleChargeSpePharma;
      private dsControle _dsControleChargeDispoMed;
      private dsControle _dsControleChargeTransCptTiers;
      private dsControle _dsControleChargeTransCptTiersDispMed;
      private dsControle _dsControleHonoActLibOqn;
      private dsControle _dsControleHonoActLibDG;
            
      //les chemins à récupérer en paramètres généraux dans la base de données
      private string _repTrav; //repertoire de traval, de stockage des fichiers intermediaires, des rapports

      private System.ComponentModel.IContainer components;
      private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ChargeMaterielMedical;
      private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ChargeSpePharma;
      private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ChargeDispoMed;
      private Quatevia.ENCC.AramisBase.IHM.ucImportFichier HonoActLibOqn;
      private Quatevia.ENCC.AramisBase.IHM.ucImportFichier HonoActLibDG;
      private System.Windows.Forms.Label lblTitre;
      private System.Windows.Forms.Button btExportArcanh;
      private System.Windows.Forms.Button button1;

      Service.F02_ChargeMatMedSrv srvChargeMatMed = new Quatevia.ENCC.Aramis.Service.F02_ChargeMatMedSrv();
      Service.F03_ChargeSpePharmaSrv srvChargeSpePharma = new Quatevia.ENCC.Aramis.Service.F03_ChargeSpePharmaSrv();
      Service.F04_ChargeDispoMedSrv srvChargeDispoMed = new Quatevia.ENCC.Aramis.Service.F04_ChargeDispoMedSrv();
      /// <summary>
      /// Files 7 and 8 use two separate instances of the same service class. The variant is picked
      /// by the status passed to ControleFichier (oqn for 7, dgf for 8).
      /// </summary>
      Service.F07_8_ChargeActLibSrv srvChargeHonoActLibOqn = new Quatevia.ENCC.Aramis.Service.F07_8_ChargeActLibSrv();
      Service.F07_8_ChargeActLibSrv srvChargeHonoActLibDG = new Quatevia.ENCC.Aramis.Service.F07_8_ChargeActLibSrv();

      private EtapeSrv _srvEtape = new EtapeSrv();
      /// <summary>
      /// The step identifier used both to ask for the message about unfinished earlier steps and to
      /// validate this step after a cancellation.
      /// </summary>
      private EnumEtape _etapeEnCours = EnumEtape.F_FICHIER;
      private FichierImportSrv _srvfiimport = new FichierImportSrv();
      private string _repExportArcanh = "";

      public ucChargeSej()
      {
         // Must run first: InitializeComponent creates the panels and resets FicImport, the
         // delegates and the report names to null, which the code below then overwrites.
         InitializeComponent();
         // A ce stade : inscrire tous les fichiers a gerer: attention l ordre est le meme que le tableau fichier intrant
         try
         {
            // Report paths below are built by plain string concatenation with no separator added,
            // so this directory value must already end with one.
            _repTrav = Etat.EtabEnCours.CheminFichiers;

            ChargeMaterielMedical.TitreFichier = "Fichier 2 : Charges de matériel médical";
            ChargeMaterielMedical.TitreRapport = "Résultat de l'import du fichier 2";

            ChargeMaterielMedical.MethodeImport = ImporterFichier2;
            ChargeMaterielMedical.MethodeAnnulerFichier = AnnulerImportFichier;

            // The id passed matches the file number shown in the title (2 here, then 3, 4, 7 and
            // 8).
            ChargeMaterielMedical.FicImport = _srvfiimport.RecupererFichierImportParId(2);
            // The path is the working directory, then the app-settings value, then ".html". For
            // example, a setting "RapMat" gives <directory>RapMat.html.
            ChargeMaterielMedical.NomFichierHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_CHARGE_MATMED"] + ".html");
            // The CSV name comes from replacing ".html" in the full path, so RapMat.html becomes
            // RapMat_SYNTH.csv. Replace acts on every occurrence in the path, directory names
            // included.
            ChargeMaterielMedical.NomFichierExportCSV = new FileInfo(ChargeMaterielMedical.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));

            ChargeSpePharma.TitreFichier = "Fichier 3 : Charges de spécialités pharmaceutiques, PSL, et consommables médicaux affectables à une séquence";
            ChargeSpePharma.TitreRapport = "Résultat de l'import du fichier 3";

            ChargeSpePharma.MethodeImport = ImporterFichier3;
            ChargeSpePharma.MethodeAnnulerFichier = AnnulerImportFichier;

            ChargeSpePharma.FicImport = _srvfiimport.RecupererFichierImportParId(3);
            ChargeSpePharma.NomFichierHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_CHARGE_SPEPHARMA"] + ".html");
            ChargeSpePharma.NomFichierExportCSV = new FileInfo(ChargeSpePharma.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));

            ChargeDispoMed.TitreFichier = "Fichier 4 : Charges de dispositifs médicaux, transport et sous-traitances affectables à un séjour";
            ChargeDispoMed.TitreRapport = "Résultat de l'import du fichier 4";

            ChargeDispoMed.MethodeImport = ImporterFichier4;
            ChargeDispoMed.MethodeAnnulerFichier = AnnulerImportFichier;

            ChargeDispoMed.FicImport = _srvfiimport.RecupererFichierImportParId(4);
            ChargeDispoMed.NomFichierHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_CHARGE_DISPOMED"] + ".html");
            ChargeDispoMed.NomFichierExportCSV = new FileInfo(ChargeDispoMed.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));

            //HonoActLibOqn est facultatif en SSR SI : actif en SSR PUBLIC NON PMSI.

            HonoActLibOqn.TitreFichier = "Fichier 7 : Honoraires des médecins libéraux et des intervenants de RR pour les OQN";
            HonoActLibOqn.TitreRapport = "Résultat de l'import du fichier 7";

            HonoActLibOqn.MethodeImport = ImporterFichier7;
            HonoActLibOqn.MethodeAnnulerFichier = AnnulerImportFichier;

            HonoActLibOqn.FicImport = _srvfiimport.RecupererFichierImportParId(7);
						HonoActLibOqn.NomFichierHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_CHARGE_CPTTHONOACTLLIBOQN"] + ".html");
						HonoActLibOqn.NomFichierExportCSV = new FileInfo(HonoActLibOqn.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
   
						// Both fee panels start disabled; ucChargeSej_Load and ucChargeSej_Enter
						// then enable the one that fits the status.
						HonoActLibOqn.Enabled = false;

						//HonoActLibDG est facultatif en SSR SI : actif en SSR PUBLIC hors NON PMSI.

						HonoActLibDG.TitreFichier = "Fichier 8 : Honoraires de l'activité libérale des patients SSR pour les DAF";
						HonoActLibDG.TitreRapport = "Résultat de l'import du fichier 8";

						HonoActLibDG.MethodeImport = ImporterFichier8;
						HonoActLibDG.MethodeAnnulerFichier = AnnulerImportFichier;

						HonoActLibDG.NomFichierHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_CHARGE_CPTTHONOACTLLIBDGF"] + ".html");
						HonoActLibDG.NomFichierExportCSV = new FileInfo(HonoActLibDG.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));

						HonoActLibDG.FicImport = _srvfiimport.RecupererFichierImportParId(8);                        
						HonoActLibDG.Enabled = false;
         }
         catch (Exception exc)
         {
            // Every panel is set up inside this single try, so an exception while configuring one
            // panel leaves all the panels after it unconfigured.
            TraiterErreur(exc);
         }
      }

      /// <summary>
      /// Exactly one fee panel ends up enabled: file 7 when the establishment status is oqn, and
      /// file 8 for any other status.
      /// </summary>
      private void ucChargeSej_Load(object sender, EventArgs e)
      {
         try
         {
            if (Etat.EtabEnCours.Statut == Statut.oqn)
            {
               HonoActLibOqn.Enabled = true; // actif en PUB NON PMSI    
               HonoActLibDG.Enabled = false;
            }
            else
            {
               HonoActLibOqn.Enabled = false;
               HonoActLibDG.Enabled = true; // actif en PUB PMSI
            }
         }
         catch (Exception ex)
         {
            AfficherErreur(ex);
         }
      }

      /// <summary>
      /// Runs each time the control gains focus. The message is only displayed; nothing here
      /// disables the panels when earlier steps are unfinished.
      /// </summary>
      private void ucChargeSej_Enter(object sender, EventArgs e)
      {
         //on verifie l'enabled de l'etape
         string message = string.Empty;
         string debutmessage = "Pour activer l'étape Import des charges directement suivies au séjour, les étapes suivantes doivent être réalisées :\n";

         //on appelle le service pour créer le message si la validation des étapes antérieures n'est pas réalisée
         message = _srvEtape.GererMessageEtape(_etapeEnCours);

         //on affiche le message si il est non vide
         if (message != string.Empty)
         {
            // The service returns an empty string when every earlier step is done, so the dialog
            // appears only when something is missing.
            MessageEnc.MessageError("Etape indisponible", debutmessage + message);
         }

         //on désactive ou active HonoActLibDG/HonoActLibOqn suivant le statut public PMSI ou non.
         ucChargeSej_Load(this, new EventArgs());
      }

      // procedure pour annuler les modifs faites
      private void AnnulerImportFichier()
      {
         // Shared cancel delegate for all five panels. The step is marked validated only when
         // VerifImportToutOk reports true; otherwise nothing changes here.
         try
         {
            FichierImportSrv servFichierImport = new FichierImportSrv();
            // on a fait un liste des fichiers dans une procedure il faut tracer si tous les fichier ont pu etre annulés
            if (servFichierImport.VerifImportToutOk())
            {
               _srvEtape.ValiderEtape(_etapeEnCours);
            }
         }
         catch (Exception e)
         {
            TraiterErreur(e);
         }
      }

      /// <summary>
      /// Order matters: the control result is stored and given to the panel first, and the CSV is
      /// then written from that same dataset. If ControleFichier throws, no CSV is written and the
      /// field keeps its earlier result.
      /// </summary>
      private void ImporterFichier2()
      {
         try
         {
            _dsControleChargeMateriel = srvChargeMatMed.ControleFichier(ChargeMaterielMedical.CheminTextBox);
            ChargeMaterielMedical.DsControle = _dsControleChargeMateriel;

            // The CSV name is rebuilt from the panel's current HTML name, so it still matches if
            // NomFichierHtml was changed after construction.
            ChargeMaterielMedical.NomFichierExportCSV = new FileInfo(ChargeMaterielMedical.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
            srvChargeMatMed.GenererCSVStandard(_dsControleChargeMateriel, ChargeMaterielMedical.NomFichierExportCSV.FullName);
         }
         catch (Exception exc)
         {
            TraiterErreur(exc);
         }
      }

      /// <summary>
      /// Same sequence as ImporterFichier2: check, hand to panel, rebuild CSV name, write CSV,
      /// applied to file 3.
      /// </summary>
      private void ImporterFichier3()
      {
         try
         {
            _dsControleChargeSpePharma = srvChargeSpePharma.ControleFichier(ChargeSpePharma.CheminTextBox);
            ChargeSpePharma.DsControle = _dsControleChargeSpePharma;

            ChargeSpePharma.NomFichierExportCSV = new FileInfo(ChargeSpePharma.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
            srvChargeSpePharma.GenererCSVStandard(_dsControleChargeSpePharma, ChargeSpePharma.NomFichierExportCSV.FullName);
         }
         catch (Exception exc)
         {
            TraiterErreur(exc);
         }
      }

      /// <summary>
      /// Same sequence as ImporterFichier2, applied to file 4.
      /// </summary>
      private void ImporterFichier4()
      {
         try
         {
            _dsControleChargeDispoMed = srvChargeDispoMed.ControleFichier(ChargeDispoMed.CheminTextBox);
            ChargeDispoMed.DsControle = _dsControleChargeDispoMed;

            ChargeDispoMed.NomFichierExportCSV = new FileInfo(ChargeDispoMed.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
            srvChargeDispoMed.GenererCSVStandard(_dsControleChargeDispoMed, ChargeDispoMed.NomFichierExportCSV.FullName);
         }
         catch (Exception exc)
         {
            TraiterErreur(exc);
         }
      }

      /// <summary>
      /// Passes Statut.oqn so the shared F07_8 service checks the file as the file 7 variant.
      /// </summary>
      private void ImporterFichier7()
      {
         try
         {
            _dsControleHonoActLibOqn = srvChargeHonoActLibOqn.ControleFichier(HonoActLibOqn.CheminTextBox, Statut.oqn);
            HonoActLibOqn.DsControle = _dsControleHonoActLibOqn;

            HonoActLibOqn.NomFichierExportCSV = new FileInfo(HonoActLibOqn.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
            srvChargeHonoActLibOqn.GenererCSVStandard(_dsControleHonoActLibOqn, HonoActLibOqn.NomFichierExportCSV.FullName);
         }
         catch (Exception exc)
         {
            TraiterErreur(exc);
         }
      }

      /// <summary>
      /// Passes Statut.dgf so the shared F07_8 service checks the file as the file 8 variant.
      /// </summary>
      private void ImporterFichier8()
      {
         try
         {
            // controle 7_8 se pasera en fonction du type de fichier en entrée
            _dsControleHonoActLibDG = srvChargeHonoActLibDG.ControleFichier(HonoActLibDG.CheminTextBox, Statut.dgf);
            HonoActLibDG.DsControle = _dsControleHonoActLibDG;

            HonoActLibDG.NomFichierExportCSV = new FileInfo(HonoActLibDG.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv"));
            srvChargeHonoActLibDG.GenererCSVStandard(_dsControleHonoActLibDG, HonoActLibDG.NomFichierExportCSV.FullName);
         }
         catch (Exception exc)
         {
            TraiterErreur(exc);
         }
      }

      /// <summary>
      /// Handler for the hidden button1. Unlike the import methods, it has no try/catch, so any
      /// exception from CreerFichiersTEST leaves the handler.
      /// </summary>
      private void button1_Click(object sender, EventArgs e)
      {
          Service.FichierEntreeSSRSrv s = new Quatevia.ENCC.Aramis.Service.FichierEntreeSSRSrv();
          s.CreerFichiersTEST();
      }
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      /// <summary>
      /// Panels are stacked vertically 84 pixels high at y 35, 125, 215, 305 and 397, with file 8
      /// placed above file 7. None is marked FichierObligatoire. The Load and Enter handlers are
      /// attached at the end.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucChargeSej));
         this.HonoActLibDG = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
         this.HonoActLibOqn = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
         this.ChargeDispoMed = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
         this.ChargeSpePharma = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
         this.ChargeMaterielMedical = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
         this.lblTitre = new System.Windows.Forms.Label();
         this.btExportArcanh = new System.Windows.Forms.Button();
         this.button1 = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // HonoActLibDG
         // 
         this.HonoActLibDG.BtEnregistrerVisible = true;
         this.HonoActLibDG.CheminTextBox = "";
         this.HonoActLibDG.EtapeEnCours = EnumEtape.F_FICHIER;
         this.HonoActLibDG.FichierObligatoire = false;
         this.HonoActLibDG.FicImport = null;
         this.HonoActLibDG.Location = new System.Drawing.Point(0, 305);
         this.HonoActLibDG.MethodeAnnulerFichier = null;
         this.HonoActLibDG.MethodeImport = null;
         this.HonoActLibDG.Name = "HonoActLibDG";
         this.HonoActLibDG.NomFichierExportCSV = null;
         this.HonoActLibDG.NomFichierHtml = null;
         this.HonoActLibDG.Size = new System.Drawing.Size(737, 84);
         this.HonoActLibDG.TabIndex = 6;
         this.HonoActLibDG.TitreRapport = null;
         // 
         // HonoActLibOqn
         // 
         this.HonoActLibOqn.BtEnregistrerVisible = true;
         this.HonoActLibOqn.CheminTextBox = "";
         this.HonoActLibOqn.EtapeEnCours = EnumEtape.F_FICHIER;
         this.HonoActLibOqn.FichierObligatoire = false;
         this.HonoActLibOqn.FicImport = null;
         this.HonoActLibOqn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
         this.HonoActLibOqn.Location = new System.Drawing.Point(0, 397);
         this.HonoActLibOqn.MethodeAnnulerFichier = null;
         this.HonoActLibOqn.MethodeImport = null;
         this.HonoActLibOqn.Name = "HonoActLibOqn";
         this.HonoActLibOqn.NomFichierExportCSV = null;
         this.HonoActLibOqn.NomFichierHtml = null;
         this.HonoActLibOqn.Size = new System.Drawing.Size(737, 84);
         this.HonoActLibOqn.TabIndex = 5;
         this.HonoActLibOqn.TitreRapport = null;
         // 
         // ChargeDispoMed
         // 
         this.ChargeDispoMed.BtEnregistrerVisible = true;
         this.ChargeDispoMed.CheminTextBox = "";
         this.ChargeDispoMed.EtapeEnCours = EnumEtape.F_FICHIER;
         this.ChargeDispoMed.FichierObligatoire = false;
         this.ChargeDispoMed.FicImport = null;
         this.ChargeDispoMed.Location = new System.Drawing.Point(0, 215);
         this.ChargeDispoMed.MethodeAnnulerFichier = null;
         this.ChargeDispoMed.MethodeImport = null;
         this.ChargeDispoMed.Name = "ChargeDispoMed";
         this.ChargeDispoMed.NomFichierExportCSV = null;
         this.ChargeDispoMed.NomFichierHtml = null;
         this.ChargeDispoMed.Size = new System.Drawing.Size(737, 84);
         this.ChargeDispoMed.TabIndex = 2;
         this.ChargeDispoMed.TitreRapport = null;
         // 
         // ChargeSpePharma
         // 
         this.ChargeSpePharma.BtEnregistrerVisible = true;
         this.ChargeSpePharma.CheminTextBox = "";
         this.ChargeSpePharma.EtapeEnCours = EnumEtape.F_FICHIER;
         this.ChargeSpePharma.FichierObligatoire = false;
         this.ChargeSpePharma.FicImport = null;
         this.ChargeSpePharma.Location = new System.Drawing.Point(0, 125);
         this.ChargeSpePharma.MethodeAnnulerFichier = null;
         this.ChargeSpePharma.MethodeImport = null;
         this.ChargeSpePharma.Name = "ChargeSpePharma";
         this.ChargeSpePharma.NomFichierExportCSV = null;
         this.ChargeSpePharma.NomFichierHtml = null;
         this.ChargeSpePharma.Size = new System.Drawing.Size(737, 84);
         this.ChargeSpePharma.TabIndex = 1;
         this.ChargeSpePharma.TitreRapport = null;
         // 
         // ChargeMaterielMedical
         // 
         this.ChargeMaterielMedical.BtEnregistrerVisible = true;
         this.ChargeMaterielMedical.CheminTextBox = "";
         this.ChargeMaterielMedical.EtapeEnCours = EnumEtape.F_FICHIER;
         this.ChargeMaterielMedical.FichierObligatoire = false;
         this.ChargeMaterielMedical.FicImport = null;
         this.ChargeMaterielMedical.Location = new System.Drawing.Point(0, 35);
         this.ChargeMaterielMedical.MethodeAnnulerFichier = null;
         this.ChargeMaterielMedical.MethodeImport = null;
         this.ChargeMaterielMedical.Name = "ChargeMaterielMedical";
         this.ChargeMaterielMedical.NomFichierExportCSV = null;
         this.ChargeMaterielMedical.NomFichierHtml = null;
         this.ChargeMaterielMedical.Size = new System.Drawing.Size(737, 84);
         this.ChargeMaterielMedical.TabIndex = 0;
         this.ChargeMaterielMedical.TitreRapport = null;
         // 
         // lblTitre
         // 
         this.lblTitre.AutoSize = true;
         this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
         this.lblTitre.Location = new System.Drawing.Point(0, 0);
         this.lblTitre.Name = "lblTitre";
         this.lblTitre.Size = new System.Drawing.Size(314, 20);
         this.lblTitre.TabIndex = 52;
         this.lblTitre.Text = "Charges directement suivies au séjour";
         // 
         // btExportArcanh
         // 
         this.btExportArcanh.BackColor = System.Drawing.SystemColors.Control;
         this.btExportArcanh.Cursor = System.Windows.Forms.Cursors.Default;
         this.btExportArcanh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
         this.btExportArcanh.ForeColor = System.Drawing.SystemColors.ControlText;
         this.btExportArcanh.Location = new System.Drawing.Point(4, 474);
         this.btExportArcanh.Name = "btExportArcanh";
         this.btExportArcanh.Size = new System.Drawing.Size(277, 23);
         this.btExportArcanh.TabIndex = 53;
         this.btExportArcanh.Text = "Export des données du fichier 3 vers ARCAnH ";
         this.btExportArcanh.UseVisualStyleBackColor = false;
         this.btExportArcanh.Visible = false;
         // 
         // button1
         // 
         this.button1.Location = new System.Drawing.Point(454, 474);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(121, 23);
         this.button1.TabIndex = 54;
         this.button1.Text = "Générer Fichiers Tests";
         this.button1.UseVisualStyleBackColor = true;
         this.button1.Visible = false;
         this.button1.Click += new System.EventHandler(this.button1_Click);
         // 
         // ucChargeSej
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.button1);
         this.Controls.Add(this.btExportArcanh);
         this.Controls.Add(this.lblTitre);
         this.Controls.Add(this.HonoActLibDG);
         this.Controls.Add(this.HonoActLibOqn);
         this.Controls.Add(this.ChargeDispoMed);
         this.Controls.Add(this.ChargeSpePharma);
         this.Controls.Add(this.ChargeMaterielMedical);
         this.Name = "ucChargeSej";
         this.Size = new System.Drawing.Size(740, 681);
         this.Load += new System.EventHandler(this.ucChargeSej_Load);
         this.Enter += new System.EventHandler(this.ucChargeSej_Enter);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
