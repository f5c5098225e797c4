/*
 * Prepares the monthly output files and either sends them to the platform or exports them as an
 * archive. On Load it computes the two signatures and builds the transmission service from the
 * application signature. On each Enter it checks prerequisite steps and import files, reports what
 * is missing, clears the cached file list and refills the list view. Both buttons run
 * ControlesFichiersObligatoires, then build the file list once with GenererFichiersSortie, cache
 * it in _listeFichiersEpop and hand it to the transmission service. The link shows or hides the
 * embedded connection-settings control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Configuration;

using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using System.Diagnostics;


namespace Quatevia.ENCC.Aramis
{
    public partial class ucTransmissionEPop : ucBase
    {
        /// <summary>
        /// Created in TransmissionEPop_Load from the application signature, and used by both
        /// buttons to send or export the generated files; it stays null if Load failed before that
        /// step.
        /// </summary>
        private TransmissionBaseSrv _transSrv = null;
        private EtapeSrv _srvEtape = new EtapeSrv();
        /// <summary>
        /// Paths or results returned by the FichierSortieSSRSrv generators, filled only by
        /// GenererFichiersSortie. Null means the files still have to be generated. It is reset on
        /// Load, on every Enter and when generation fails, so the next send or export rebuilds it
        /// from the current data.
        /// </summary>
        private ArrayList _listeFichiersEpop;

        public ucTransmissionEPop()
        {
            // Builds the designer controls, wires the Load and Enter handlers and the button and
            // link events.
            InitializeComponent();
        }

        //Initialisations de l'écran
        private void TransmissionEPop_Load( object sender, EventArgs e )
        {
            // Any failure is shown through AfficherErreur, and the fields after the failing line
            // keep their previous values, including a null _transSrv.
            try
            {
                this.edSignatureEPOP.Text = Quatevia.ePOP3.Basket.CalculateEpopSigning();
                // The application signature depends on the current PMSI environment and is
                // computed by the parent form, so this control must be hosted in an Aramis form.
                this.edSignatureApp.Text = ( ( Aramis ) this.ParentForm ).CalcCtlVersion( new ParamSrv().ObtenirEnvironnementPMSI() );
                // The service is keyed by the signature text computed just above, so the signature
                // has to be filled in before this line runs.
                this._transSrv = new TransmissionBaseSrv( this.edSignatureApp.Text );
                this.lnkParamEpop.Text = "Modifier les paramètres de connexion à la plateforme...";
                // The settings panel starts hidden, which matches the "Modifier..." link text set
                // just above; lnkParamEpop_LinkClicked keeps the two in step afterwards.
                this.ucParamEpop.Visible = false;
                this._listeFichiersEpop = null;
            }
            catch ( Exception exp )
            {
                AfficherErreur( exp );
            }
        }

        /// <summary>
        /// Runs each time the control receives focus. It collects missing steps or file problems
        /// into one informative message, then reloads the list of imported files. It never disables
        /// the buttons, so the later checks in the click handlers still apply.
        /// </summary>
        private void TransmissionEPop_Enter( object sender, EventArgs e )
        {
            string msg = string.Empty;
            string msgBlocNonObli = string.Empty;
            string libFic = string.Empty;
            string libFicNonObli = string.Empty;

            this.lvFicTrans.Items.Clear();
            string envCourant = new ParamSrv().ObtenirEnvironnementPMSI();
            // With environment "VALID" the title becomes "Transmission vers la plateforme -
            // VALID"; an empty environment leaves the base title alone.
            this.lblTitre.Text = "Transmission vers la plateforme" + ( string.IsNullOrEmpty( envCourant ) ? string.Empty : " - " + envCourant );

            string infoManquante = string.Empty;

            // An empty result means every prerequisite step of the transmission stage is done;
            // otherwise it lists the missing steps and the file checks below are skipped.
            infoManquante = _srvEtape.GererMessageEtape( EnumEtape.G_TRANSMISSION );
            if ( infoManquante != string.Empty )
            {
                infoManquante = "Pour activer l'étape Transmission vers la plateforme, les étapes suivantes doivent être réalisées :\n" + infoManquante;
            }
            else
            {
                infoManquante = string.Empty;
                // The per-file checks only run once the steps are complete, so the user sees
                // either missing steps or file problems, never both.
                FichierImportSrv fis = new FichierImportSrv();
                List<FichierImport> lst = fis.RecupererListeFichierAImporter();
                foreach ( FichierImport fi in lst )
                {
                    // A file that is not imported and has blocking errors goes to the
                    // blocking-error section, whether or not it is flagged to be imported.
                    if ( !fi.ImportOK && fi.NbErreurB > 0 )
                    {
                        msgBlocNonObli = "Les fichiers suivants ne doivent comporter aucune erreur bloquante :\n";
                        libFicNonObli = libFicNonObli + "- " + fi.TitreFichier + "\n";
                    }

                    // A file flagged for import, not yet imported and with no errors at all is
                    // listed as still to import. A file with only non-blocking errors matches
                    // neither test and is not reported.
                    if ( fi.AImporter && !fi.ImportOK && fi.NbErreurB == 0 && fi.NbErreurNB == 0 )
                    {
                        msg = "Les fichiers suivants doivent être importés :\n";
                        libFic = libFic + "- " + fi.TitreFichier + "\n";
                    }
                }
                // The headers are only set inside the loop, so each section is added only when it
                // has entries. Two missing files A and B give "Les fichiers suivants doivent être
                // importés :\n- A\n- B\n".
                if ( libFic != string.Empty )
                {
                    infoManquante = infoManquante + msg + libFic;
                }

                // The blocking-error section is separated from the import section by a blank line.
                if ( libFicNonObli != string.Empty )
                {
                    infoManquante = infoManquante + "\n" + msgBlocNonObli + libFicNonObli;
                }
            }

            if( infoManquante != string.Empty )
            {
                // The message is informative only: the screen still loads and the buttons remain
                // usable.
                MessageEnc.MessageInfo( "Transmission plateforme indisponible", infoManquante );
            }

            //cas où on viendrait de l'écran Aide à l'analyse des erreurs
            this._listeFichiersEpop = null;

            // The list view is refreshed on every entry so it reflects imports done on other
            // screens.
            ChargerListeFichier();
        }

        /// <summary>
        /// Returns true when transmission or export may go ahead. A blocking condition shows a
        /// message and returns false; non-blocking alerts ask the user to confirm, and a refusal
        /// returns false; an exception is shown and also returns false.
        /// </summary>
        private bool ControlesFichiersObligatoires()
        {
            string msg = string.Empty;
            
            string libFic = string.Empty;
            string libFicPassager = string.Empty;
            string msgFic = string.Empty;
            string msgFicPassager = string.Empty;
            bool retour;

            try
            {
                SaSrv saSrv = new SaSrv();
                List<SA> lstSaAppareil = new List<SA>();
                // Specific SAs are checked below by their number to decide which optional files
                // are required.
                lstSaAppareil = saSrv.RecupererSAParType( TypeSA.SA_SPECIFIQUE );

                List<SA> lstSaSAMT =  new List<SA>();
                lstSaSAMT = saSrv.RecupererSAParType( TypeSA.SAMT_SSR );
                // pas de controle particulier pour le fichier 03 MTD + 06 rs opération
                string msgBloquant = "", msgNonBloquant = "";
                // When at least one SAMT SSR SA exists, a missing file 10 only adds a non-blocking
                // alert.
                if ( lstSaSAMT.Count > 0 )
                {
                    bool fichOK = new FichierImportSrv().RecupererFichierImportParId( 10 ).ImportOK;
                    if ( !fichOK )
                        msgNonBloquant += "Fichier 10 : il existe au moins une SAMT dans ARCANH, il est préconisé d'importer le fichier 10 Consommation d'UO des SAMT Plateaux produisant des actes pour les patients SSR";
                }

                // Each declared SA 936612 without file 12 imported blocks the transmission; each
                // SA 936611 without file 13 only adds an alert. The same SA listed twice would
                // repeat its line in the message.
                foreach( SA sa in lstSaAppareil )
                {
                    if ( sa.Numero == "936612" )
                    {
                        bool fichOK = new FichierImportSrv().RecupererFichierImportParId( 12 ).ImportOK;
                        if ( !fichOK )
                            msgBloquant += "Fichier 12 : Liste des séjours ayant bénéficiés d'un appareil roulant, alors que la SA 936612 a été déclarée dans ARCANH\n";
                    }

                    if( sa.Numero == "936611" )
                    {
                        if( !new FichierImportSrv().RecupererFichierImportParId( 13 ).ImportOK )
                            msgNonBloquant += "\nFichier 13 : Vous avez paramétré la SA SPE SSR Atelier d’appareillage et de confection mais vous n’avez pas transmis le fichier 13 de recueil des minutes d’atelier hors actes CSARR";
                    }
                }

                // When something blocks, the non-blocking alerts are shown in the same message
                // under their own header, and no confirmation is asked.
                if ( msgBloquant != string.Empty )
                {
                    msgBloquant = "La transmission est bloquée car le fichier suivant doit être importé : \n" + msgBloquant;
                    if ( msgNonBloquant != string.Empty )
                        msgNonBloquant = "\nAutres alertes mais non bloquantes :\n" + msgNonBloquant;
                    MessageEnc.MessageInfo( "Transmission plateforme bloquée", msgBloquant + msgNonBloquant );
                }
                else
                {
                    // Only non-blocking alerts: the user must confirm, and declining stops here
                    // before the return value is computed.
                    if ( msgNonBloquant != string.Empty )
                    {
                        msgNonBloquant = msgNonBloquant + "\n\nConfirmez-vous que c'est correct afin d'effectuer la transmission ?";
                        if ( !MessageEnc.MessageAsk( "Transmission plateforme - demande de confirmation", msgNonBloquant ) )
                        {
                            return false;
                        }
                    }
                }
                
                // Reached after a confirmation or with no alerts; the result is true only when no
                // blocking message was built.
                retour = ( msgBloquant == "" );
            }
            catch( Exception exp ) 
            {
                AfficherErreur( exp );
                retour = false;
            }
            return retour;
        }

        /// <summary>
        /// Order of the send: refuse test periods, load the platform information, compare the PMSI
        /// signatures, run the mandatory-file checks, generate the files if not cached, confirm the
        /// environment, then send.
        /// </summary>
        private void btnTransmissionEPmsi_Click( object sender, EventArgs e )
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //importer
                ImporterSrv importSrv = new ImporterSrv();
                string msg = string.Empty;
                try
                {
                    // In a test period nothing is generated or sent; only a message is shown.
                    if ( Etat.EtabEnCours.PeriodeModeTest == true )
                    {
                        msg = "Vous avez choisi Période de test " + Etat.ANNEE_EN_COURS + ", la transmission sur la plateforme n'est pas autorisée sur cette période de traitement.";
                        MessageEnc.MessageInfo( "Transmission plateforme indisponible", msg );
                    }
                    else
                    {
                        // The period sent to the platform is built from the establishment's
                        // current month and year.
                        Periode per = new Periode( string.Empty, Etat.EtabEnCours.PeriodeMois, Etat.EtabEnCours.PeriodeAnnee, Etat.EtabEnCours.PeriodeModeTest.Value );
                        // A false result is turned into an informative exception, which the outer
                        // handler shows through AfficherErreur.
                        if( !importSrv.ChargerInfoPMSI(per) )
                            throw new AramisBase.Common.AramisInfoException( "Problème de connexion à la plateforme, veuillez réessayer plus tard" );
                        String env = new ParamSrv().ObtenirEnvironnementPMSI();

                        // The signature of the PMSI data imported into the software is compared
                        // with the one of the last archive on the platform, loaded by
                        // ChargerInfoPMSI. On DEVEL or VALID the user may continue anyway; on any
                        // other environment the send stops and the user must reimport.
                        if( Etat.EtabEnCours.SignaturePmsi != importSrv.SignatureArchivePMSI )
                        {
                            if( env == "DEVEL" || env == "VALID" )
                            {
                                msg = "Les données PMSI importées dans le logiciel ne correspondent pas à la dernière transmission sur l'environnement " + env;
                                msg += "\nVoulez vous continuer la transmission malgré tout?";
                                if ( ! MessageEnc.MessageAsk( "Incohérences données PMSI", msg ) )
                                    return;
                            }
                            else
                            {
                                msg = "Veuillez réimporter vos archives PMSI à l'étape « Import des données PMSI » car celles importées dans le logiciel ne correspondent plus à celles transmises sur la plateforme."; 
                                MessageEnc.MessageInfo( "Transmission plateforme indisponible", msg );
                                return;
                            }
                        }

                        // The mandatory-file checks run only after the signature matched or the
                        // mismatch was accepted; they show their own message when they refuse.
                        if ( ControlesFichiersObligatoires() == false )
                        {
                            //Message affiché dans ControlesFichiersObligatoires
                        }
                        else
                        {
                            // Files are generated only once per visit of the screen; a second send
                            // or an export after a send reuses the cached list.
                            if ( this._listeFichiersEpop == null )
                            {
                                GenererFichiersSortie();
                            }
                            if( !string.IsNullOrEmpty( env ) )
                            {
                                // The extra confirmation appears only when an environment name is
                                // set; Cancel stops before anything is sent.
                                if( MessageBox.Show( "Continuez ?", "Transmission sur " + env.ToUpper(), MessageBoxButtons.OKCancel ) == DialogResult.Cancel )
                                    return;
                            }
                            // The success message is shown only when the service reports a
                            // successful send.
                            if ( this._transSrv.EnvoyerEPMSI( this._listeFichiersEpop,env.ToUpper() ) )
                            {
                                MessageEnc.MessageInfo( "Information", "Vous venez de transmettre vos données sur la plateforme.\nL'étape suivante consistera à commander un traitement sur la plateforme.\nPour cela, les données ARCANH doivent également avoir été transmises." );
                            }
                        }
                    }
                }
                catch ( Exception ex )
                {
                    // Passes the error to the outer handler, which shows it; the finally block
                    // below runs first.
                    throw ex;
                }
                finally
                {
                    // Runs on every exit of the inner block, including the early returns, so the
                    // control is re-enabled and brought back to the front.
                    this.Enabled = true;
                    this.Focus();
                    this.BringToFront();
                }
            }
            catch ( Exception ex )
            {
                AfficherErreur( ex );
            }
            finally
            {
                // Restores the normal cursor after the wait cursor set at the start, whatever the
                // outcome.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike the send, a test period only triggers a warning and the archive is still built.
        /// The order is: mandatory-file checks, folder choice, generation if not cached, archive
        /// creation, opening the folder, then saving the establishment.
        /// </summary>
        private void btnExporter_Click( object sender, EventArgs e )
        {
            try
            {
                string msg = string.Empty;
                if ( ControlesFichiersObligatoires() == false )
                {
                    //Message affiché dans ControlesFichiersObligatoires
                }
                else
                {
                    if ( Etat.EtabEnCours.PeriodeModeTest == true )
                    {
                        msg = "Vous avez choisi Période de test " + Etat.EtabEnCours.PeriodeAnnee + ", votre archive sera générée mais ne pourra pas être transmise sur la plateforme e-PMSI.";
                        MessageEnc.MessageInfo( "Export des données", msg );
                    }

                    FolderBrowserDialog fbdExport = new FolderBrowserDialog();
                    // The dialog opens on the last backup folder; the chosen folder is stored back
                    // and persisted by the save at the end. Cancelling the dialog generates
                    // nothing and saves nothing.
                    fbdExport.SelectedPath = Etat.EtabEnCours.RepSauvegarde;
                    if ( fbdExport.ShowDialog() == DialogResult.OK )
                    {
                        Etat.EtabEnCours.RepSauvegarde = fbdExport.SelectedPath;
                        Cursor.Current = Cursors.WaitCursor;
                        if ( this._listeFichiersEpop == null )
                        {
                            GenererFichiersSortie();
                        }
                        // The service builds the zip from the cached list; FichierExportZip
                        // provides the name and folder quoted in the success message.
                        if ( this._transSrv.ExporterArchiveEpop( this._listeFichiersEpop ) )
                        {
                            MessageEnc.MessageInfo( "Information", string.Format(Message.EXPORT_OK, this._transSrv.FichierExportZip.Name, "\n" + this._transSrv.FichierExportZip.DirectoryName ));
                        }
                        // The folder of the zip is opened in the system file browser whenever it
                        // exists, even if the export reported a failure.
                        if ( Directory.Exists( this._transSrv.FichierExportZip.DirectoryName ) )
                            Process.Start( this._transSrv.FichierExportZip.DirectoryName );

                        // Saves the establishment so that the chosen backup folder is kept for the
                        // next export.
                        EtablissementSrv etaSrv = new EtablissementSrv();
                        etaSrv.Enregistrer( Etat.EtabEnCours );
                    }
                }
            }
            catch ( Exception ex )
            {
                AfficherErreur( ex );
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows or hides the connection-settings control and switches the link text to match its
        /// new state.
        /// </summary>
        private void lnkParamEpop_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            this.ucParamEpop.Visible = !this.ucParamEpop.Visible;
            if ( this.ucParamEpop.Visible )
            {
                this.lnkParamEpop.Text = "Masquer les paramètres de connexion à la plateforme...";
            }
            else
            {
                this.lnkParamEpop.Text = "Modifier les paramètres de connexion à la plateforme...";
            }
        }

        /// <summary>
        /// Lists each imported file with its title and line count. File 1 is left out because it is
        /// imported manually.
        /// </summary>
        private void ChargerListeFichier()
        {
            this.lvFicTrans.Items.Clear();
            FichierImportSrv srvFic = new FichierImportSrv();
            List<FichierImport> lst = srvFic.RecupererFichierImporter();

            int i = 0;

            foreach ( FichierImport fi in lst )
            {
                if ( fi.ImportOK && fi.Id > 1 ) //le fichier 1 à importer manuellement n'est pas dans la liste
                {                    
                    //nom fichier
                    ListViewItem li = new ListViewItem( fi.TitreFichier );
                    li.SubItems.Add( fi.NbLignes.ToString() );
                    //On colore un ligne sur 2 pour faciliter la lecture
                    i++;
                    // The counter only counts added rows, so the 2nd, 4th and every further even
                    // row is shaded, whatever files were skipped.
                    if ( i % 2 == 0 )
                        li.BackColor = System.Drawing.Color.LightBlue;

                    this.lvFicTrans.Items.Add( li );
                }
            }
        }

        /// <summary>
        /// Builds the expected file names, looks them up in the output folder, then generates every
        /// output file in a fixed order and adds each result to _listeFichiersEpop. On failure the
        /// list is reset to null and the error rethrown, so the next click starts again.
        /// </summary>
        private void GenererFichiersSortie()
        {
            try
            {
                FichierSortieSSRSrv ficSrv = new FichierSortieSSRSrv();
                string fic_RHA;
                string fic_SHA, fic_RSFA, fic_MED, ano, leg;

                string fic_SEJMAT;
                string fic_SEJDAT;
                string fic_SEJNODAT;
                string fic_SEJHONOQN;
                string fic_SEJHONODG;
                string fic_SEJSIIPS;
                string fic_SEJUOMT;
                string fic_SEJMIN;
                string fic_SEJROULANT;
                string fic_SEJCONF;

                // Period file names follow FINESS.year.month.extension: with FINESS F, year Y and
                // month M the RHA name is "F.Y.M.rha".
                fic_RHA = Etat.EtabEnCours.FINESS + "." + Etat.EtabEnCours.PeriodeAnnee + "." + Etat.EtabEnCours.PeriodeMois + ".rha";
                fic_SHA = Etat.EtabEnCours.FINESS + "." + Etat.EtabEnCours.PeriodeAnnee + "." + Etat.EtabEnCours.PeriodeMois + ".sha";
                fic_RSFA = Etat.EtabEnCours.FINESS + "." + Etat.EtabEnCours.PeriodeAnnee + "." + Etat.EtabEnCours.PeriodeMois + ".rsfa";                
                ano = Etat.EtabEnCours.FINESS + "." + Etat.EtabEnCours.PeriodeAnnee + "." + Etat.EtabEnCours.PeriodeMois + ".ano";
                leg = Etat.EtabEnCours.FINESS + "." + Etat.EtabEnCours.PeriodeAnnee + "." + Etat.EtabEnCours.PeriodeMois + ".leg";
                fic_MED = Etat.EtabEnCours.FINESS + "." + Etat.EtabEnCours.PeriodeAnnee + "." + Etat.EtabEnCours.PeriodeMois + ".med";

                this._listeFichiersEpop = new ArrayList();

                // The setting value is appended directly to the establishment path, so it must
                // carry its own separator.
                string cheminFichierSortie = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings[ "REP_PMSI" ];

                // Récupération des fichiers sélectionnés
                //si non existant
                if ( !Directory.Exists( cheminFichierSortie ) )
                {
                    // The folder is created when missing so that listing its files below cannot
                    // fail on a first run.
                    Directory.CreateDirectory( cheminFichierSortie );
                }
                //Pour chaque fichier contenu dans le dossier résultats
                string[] fichiers = System.IO.Directory.GetFiles( cheminFichierSortie );
                // Names are compared without case. A file found in the folder replaces the bare
                // name with its full path; a name not found stays a bare name.
                foreach ( string fichier in fichiers )
                {
                    FileInfo fic = new FileInfo( fichier );
                    if ( fic.Name.ToLower() == fic_RHA.ToLower() )
                        fic_RHA = fichier;

                    if ( fic.Name.ToLower() == fic_SHA.ToLower() )
                        fic_SHA = fichier;

                    if ( fic.Name.ToLower() == fic_RSFA.ToLower() )
                        fic_RSFA = fichier;

                    if ( fic.Name.ToLower() == leg.ToLower() )
                        leg = fichier;

                    if ( fic.Name.ToLower() == ano.ToLower() )
                        ano = fichier;

                    if ( fic.Name.ToLower() == fic_MED.ToLower() )
                        fic_MED = fichier;
                }

                {
                    //Création des fichiers de sortie                    
                    RHASrv rhaSrv = new RHASrv();

                    // The RHA data is saved before the RHA output file is generated from it.
                    rhaSrv.Enregistrer( fic_RHA );

                    this._listeFichiersEpop.Add( ficSrv.GenererFichierRHA( fic_RHA ) );
                    this._listeFichiersEpop.Add( ficSrv.GenererFichierSSRHA( fic_SHA ) );
                    {
                        {
                            {
                                // OQN establishments get their RSFA generated from the resolved
                                // name and their MED file first emptied at its full path. Other
                                // statuses get the RSFA emptied instead, and the MED generated
                                // from the resolved name.
                                if ( Etat.EtabEnCours.Statut == Statut.oqn )
                                {
                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierRSFA( fic_RSFA ) );


                                    // A bare name means the file was not found in the folder, so
                                    // the folder path is added before creating it.
                                    if ( !fic_MED.Contains( cheminFichierSortie ) )
                                        fic_MED = cheminFichierSortie + fic_MED;
                                    // Opening with append set to false creates the file or
                                    // truncates it to empty before the generator runs.
                                    StreamWriter swMedO = new StreamWriter( fic_MED, false, System.Text.Encoding.Default );
                                    swMedO.Close();
                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierMED( fic_MED ) );
                                }
                                else
                                {
                                    if ( !fic_RSFA.Contains( cheminFichierSortie ) )
                                        fic_RSFA = cheminFichierSortie + fic_RSFA;
                                    StreamWriter swRsfaO = new StreamWriter( fic_RSFA, false, System.Text.Encoding.Default );
                                    swRsfaO.Close();
                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierRSFA( fic_RSFA ) );

                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierMED( fic_MED ) );
                                }




                                {
                                    // The remaining files are appended in this fixed order:
                                    // anomalies, legend, the two exports, then the date file.
                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierAno( ano ) );
                                    {
                                        this._listeFichiersEpop.Add( ficSrv.GenererFichierLEG( leg ) );
                                        {
                                            this._listeFichiersEpop.Add( ficSrv.GenererFichierEXPORTPHASE6() );
                                            {
                                                this._listeFichiersEpop.Add( ficSrv.GenererFichierEXPORTRTC() );
                                                {
                                                    // Fichier de date fourni par le PMSI
                                                    string fic_DATERHA = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                        + ConfigurationManager.AppSettings[ "FICHIER_DATERHA" ];
                                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierDateRHA( fic_DATERHA ) );

                                                    //Fichiers de corrections
                                                    {
                                                        // The list returned here is discarded.
                                                        new FichierImportSrv().RecupererFichierImporter();

                                                        {
                                                            //Sejour_MAT
                                                            fic_SEJMAT = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                            + ConfigurationManager.AppSettings[ "FICHIER_SEJMAT" ];
                                                            // Correction files 2 to 13 follow, each named
                                                            // FINESS.current year.setting and added in ascending
                                                            // file order.
                                                            this._listeFichiersEpop.Add( ficSrv.GenererFic2_SejMat( fic_SEJMAT ) );
                                                            {
                                                                //Sejour_DAT
                                                                fic_SEJDAT = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                + ConfigurationManager.AppSettings[ "FICHIER_SEJDAT" ];
                                                                this._listeFichiersEpop.Add( ficSrv.GenererFic3_SejDat( fic_SEJDAT ) );
                                                                {
                                                                    //Sejour_NODATE
                                                                    fic_SEJNODAT = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                    + ConfigurationManager.AppSettings[ "FICHIER_SEJNODAT" ];
                                                                    this._listeFichiersEpop.Add( ficSrv.GenererFic4_SejNoDat( fic_SEJNODAT ) );
                                                                    {
                                                                        //Sejour_HON_ONQN
                                                                        fic_SEJHONOQN = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                        + ConfigurationManager.AppSettings[ "FICHIER_SEJHONOQN" ];
                                                                        this._listeFichiersEpop.Add( ficSrv.GenererFic7_SejHonOqn( fic_SEJHONOQN ) );
                                                                        {
                                                                            //Sejour_HON_ONDG
                                                                            fic_SEJHONODG = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                            + ConfigurationManager.AppSettings[ "FICHIER_SEJHONODG" ];
                                                                            this._listeFichiersEpop.Add( ficSrv.GenererFic8_SejHonoDg( fic_SEJHONODG ) );
                                                                            {
                                                                                //Sejour_SIIPS
                                                                                fic_SEJSIIPS = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                + ConfigurationManager.AppSettings[ "FICHIER_SEJSIIPS" ];
                                                                                this._listeFichiersEpop.Add( ficSrv.GenererFic9_SejSiips( fic_SEJSIIPS ) );
                                                                                {
                                                                                    //Sejour_UOMT
                                                                                    fic_SEJUOMT = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                    + ConfigurationManager.AppSettings[ "FICHIER_SEJUOMT" ];
                                                                                    this._listeFichiersEpop.Add( ficSrv.GenererFic10_SejUoMt( fic_SEJUOMT ) );
                                                                                    {
                                                                                        //Sejour_MINUTE
                                                                                        fic_SEJMIN = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                        + ConfigurationManager.AppSettings[ "FICHIER_SEJMIN" ];
                                                                                        this._listeFichiersEpop.Add( ficSrv.GenererFic11_SejMin( fic_SEJMIN ) );
                                                                                        {
                                                                                            //Sejour_ROULANT
                                                                                            fic_SEJROULANT = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                            + ConfigurationManager.AppSettings[ "FICHIER_SEJROULANT" ];
                                                                                            this._listeFichiersEpop.Add( ficSrv.GenererFic12_SejRoulant( fic_SEJROULANT ) );
                                                                                            {
                                                                                                //Sejour_CONFECTION
                                                                                                fic_SEJCONF = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                                + ConfigurationManager.AppSettings[ "FICHIER_SEJCONF" ];
                                                                                                this._listeFichiersEpop.Add( ficSrv.GenererFic13_SejConf( fic_SEJCONF ) );
                                                                                                {
                                                                                                    //Fichiers de synthèse
                                                                                                    //Fichier d'erreur
                                                                                                    string fic_SEJERR = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                                    + ConfigurationManager.AppSettings[ "RAPPORT_ERREUR_SYNTHESE" ];
                                                                                                    // The summary error report is added after all
                                                                                                    // correction files.
                                                                                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierErreur( fic_SEJERR ) );

                                                                                                    string fic_VERPMSI = Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + "."
                                                                                                    + ConfigurationManager.AppSettings[ "FICHIER_VERPMSI" ];
                                                                                                    // The version file carries the application signature
                                                                                                    // computed on Load, with surrounding spaces removed.
                                                                                                    this._listeFichiersEpop.Add( ficSrv.GenererFichierVerPmsi( fic_VERPMSI, this.edSignatureApp.Text.Trim() ) );
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                // Clearing the partial list forces a full regeneration on the next send or export.
                this._listeFichiersEpop = null;
                throw ex;
            }
            finally
            {
                // Restores the cursor whether generation succeeded or failed.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes every file directly in the folder, leaving subfolders. The first failing delete
        /// stops the loop and is rethrown, and files already deleted stay deleted.
        /// </summary>
        private void Clean_Dossier( string sDir )
        {
            DirectoryInfo d = new DirectoryInfo( sDir );
            FileInfo[] Files = d.GetFiles();
            try
            {
                for ( int n = 0; n < Files.Length; n++ )
                {
                    //supprimer les fichiers
                    Files[ n ].Delete();
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }
    }
}
