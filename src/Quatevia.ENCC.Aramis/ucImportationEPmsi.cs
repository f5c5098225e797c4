/*
 * Imports the PMSI data of one period into the current establishment from a user-chosen folder,
 * and validates or invalidates the PMSI import step depending on the outcome. Loading fills the
 * period list and reselects the last imported period, and changing the period shows the
 * access-code field and the last archive name. Clicking Enregistrer runs the whole chain: it
 * queries the ePMSI server for non-test periods, checks the M00 code, fetches and unzips the
 * archives, locates the RHS and LEG files, records the RHS, checks for duplicate stays and builds
 * the LEG report. All handlers share the period and import state held in Etat.EtabEnCours. The LEG
 * dataset built by an import is kept in a field so the report link can show it afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using System.IO;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.COMMON;
using System.Collections.Generic;

using Quatevia.ENCC.Aramis.Service;

using Quatevia.Outils.ZipLib;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.Common;

using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Interface d'importation de fichiers EPmsi
    /// </summary>
    public partial class ucImportationEPmsi : Quatevia.ENCC.AramisBase.IHM.ucBase
    {
        #region variables privées

        /// <summary>
        /// Service des RHS
        /// </summary>
        private RHSSrv _RHSSrv = new RHSSrv();

        /// <summary>
        /// Reads whether the B_IMPORT step is valid, builds the prerequisite message for it, and
        /// validates or invalidates it once the controls have run.
        /// </summary>
        private EtapeSrv _srvEtape = new EtapeSrv();

        /// <summary>
        /// Service sejour doublon
        /// </summary>
        SejourDoublonSrv _srvSejDoublon = new SejourDoublonSrv();

        /// <summary>
        /// Répertoire de travail
        /// </summary>
        private string _repTrav;

        /// <summary>
        /// Nom du fichier d'entrée
        /// </summary>
        private string _nomfichierrhs;

        /// <summary>
        /// Nom du fichier de CTRL
        /// </summary>
        private string _nomfichierLEG;

        /// <summary>
        /// Shared by the period-change handler and the import: a successful ChargerInfoPMSI call
        /// fills NomArchivePMSI, SignatureArchivePMSI and InfoPMSI, which are read afterwards.
        /// </summary>
        private ImporterSrv _srvImporter = new ImporterSrv();
        /// <summary>
        /// Holds the LEG error dataset from the last import run in this instance and is passed to
        /// the report viewer; until an import has built it, it stays null.
        /// </summary>
        private dsLEG _ctrlLEG;
        /// <summary>
        /// Replaced with a new instance for the selected period at each import and each time the
        /// report is displayed.
        /// </summary>
        private LEGSrv _legSrv;
        #endregion

        /// <summary>
        /// Initialisation de l'interface
        /// </summary>
        public ucImportationEPmsi()
        {
            InitializeComponent();
            // The working folder is read once, when the control is built; a later change to the
            // establishment's path is not seen by this instance.
            this._repTrav = Etat.EtabEnCours.CheminEtablissement;
        }

        /// <summary>
        /// Chargement de l'interface de l'importation des fichiers EPmsi
        /// </summary>
        private void ucImportationEPmsi_Load(object sender, EventArgs e)
        {
            string environnementPMSI = new ParamSrv().ObtenirEnvironnementPMSI();
            // The environment suffix " - <env>" is added only when ObtenirEnvironnementPMSI
            // returns a non-empty value; otherwise the title ends right after the year.
            this.lblTitre.Text = "Import des données PMSI " + Etat.EtabEnCours.Annee + (string.IsNullOrEmpty(environnementPMSI) ? "" : " - " + environnementPMSI);
            Cursor.Current = Cursors.WaitCursor;

            try
            {

                // With no stored import folder, the default goes under the user's ApplicationData
                // folder: the GENRHA subfolder for the dgf status and the AGRAF_SSR subfolder for
                // every other status.
                if (string.IsNullOrEmpty(Etat.EtabEnCours.RepImportPMSI))
                {
                    string repApplication = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    if (Etat.EtabEnCours.Statut == Statut.dgf)
                    {
                        txtEmplacementSauvegarde.Text = repApplication + "\\QUATEVIA\\GENRHA\\sauvegarde";
                    }
                    else
                    {
                        txtEmplacementSauvegarde.Text = repApplication + "\\QUATEVIA\\AGRAF_SSR\\sauvegarde";
                    }
                }
                else
                {
                    txtEmplacementSauvegarde.Text = Etat.EtabEnCours.RepImportPMSI;
                }


                // Load also runs from the Enter handler, so the list is cleared first; without
                // this, every visit would add the periods again.
                cbxPeriode.Items.Clear();

                // Annee is a string, so the current year is converted before comparing. For the
                // current year N there are three choices (M12 validated, M00, test N); for any
                // other year there is only the test period of N+1.
                if (Etat.EtabEnCours.Annee == Convert.ToString(Etat.ANNEE_EN_COURS))
                {
                    cbxPeriode.Items.Add(new Periode("M12 " + Etat.ANNEE_EN_COURS + " validé ARS ", 12, Etat.ANNEE_EN_COURS, false));
                    cbxPeriode.Items.Add(new Periode("M00 " + Etat.ANNEE_EN_COURS, 0, Etat.ANNEE_EN_COURS, false));
                    cbxPeriode.Items.Add(new Periode("Période de test " + Etat.ANNEE_EN_COURS, 0, Etat.ANNEE_EN_COURS, true));
                }
                else
                {
                    cbxPeriode.Items.Add(new Periode("Période de test " + (Etat.ANNEE_EN_COURS + 1), 0, Etat.ANNEE_EN_COURS + 1, true));
                }

                // Reselects the last imported period, first match wins. In test mode only the year
                // and the test flag must match and the month is ignored; otherwise the year and
                // the month must match and the test flag must be false.
                for (int i = 0; i < cbxPeriode.Items.Count; i++)
                {
                    Periode p = (Periode)cbxPeriode.Items[i];
                    //Sélectionner la derniere période importée
                    if (Etat.EtabEnCours.PeriodeModeTest == true)
                    {
                        if (p.Annee == Etat.EtabEnCours.PeriodeAnnee && p.ModeTest)
                        {
                            cbxPeriode.SelectedItem = cbxPeriode.Items[i];
                            break;
                        }
                    }
                    else
                    {
                        if (p.Annee == Etat.EtabEnCours.PeriodeAnnee && p.Mois == Etat.EtabEnCours.PeriodeMois && p.ModeTest == false)
                        {
                            cbxPeriode.SelectedItem = cbxPeriode.Items[i];
                            break;
                        }
                    }
                }

                // If no period matched, the first item is used. Setting the selection here raises
                // SelectedIndexChanged, which copies that period's month and year into Etat.
                if (cbxPeriode.SelectedIndex == -1)
                {
                    cbxPeriode.SelectedIndex = 0;
                }

                // The report links appear only when their files already exist on disk from an
                // earlier import.
                lnkRapportUnicite.Visible = File.Exists(_srvSejDoublon.CheminFichierCSV);

                lnkRapportUMVide.Visible = _RHSSrv.FichierRHSAvecErreur.Exists;

                //Si l'étape Import PMSI est validée, on affiche la zone d'emplacement en vert
                if (_srvEtape.RecupererEtape(EnumEtape.B_IMPORT).Valide == true)
                {
                    // A light green background means the import step is already validated.
                    txtEmplacementSauvegarde.BackColor = Color.FromArgb(192, 255, 192);
                }
                else
                {
                    txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                }
            }
            catch (Exception ex)
            {
                this.AfficherErreur(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the missing prerequisites whenever GererMessageEtape returns a non-empty text, but
        /// reloads the screen anyway. The reload also resets the folder box from the stored state.
        /// </summary>
        private void ucImportationEPmsi_Enter(object sender, EventArgs e)
        {
            //on verifie si import PMSI est valide avant d'afficher ecran
            try
            {
                string mess_tmp = string.Empty;
                string mess = "Pour activer l'étape Import PMSI, l'étape suivante doit être réalisée :\n";
                mess_tmp = _srvEtape.GererMessageEtape(EnumEtape.B_IMPORT);
                if (mess_tmp != string.Empty)
                {
                    MessageEnc.MessageError("Etape indisponible", mess + mess_tmp);
                }
                this.ucImportationEPmsi_Load(this, new EventArgs());
            }
            catch (Exception ex)
            {
                this.AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Evênement click sur le bouton Enregistrer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImporter_Click(object sender, System.EventArgs e)
        {
            StreamReader r = null;

            VerPMSISRV verSrv = new VerPMSISRV();

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                cbxPeriode.SelectedItem = cbxPeriode.Items[cbxPeriode.SelectedIndex];
                // Load always selects an item when the list is not empty, so the index is valid
                // here.
                Periode p = (Periode)cbxPeriode.Items[cbxPeriode.SelectedIndex];

                // Only real periods contact the ePMSI server; a failure returns before anything on
                // disk or in the database changes.
                if (p.ModeTest == false)
                {
                    if (! _srvImporter.ChargerInfoPMSI(p) )
                    {
                        MessageEnc.MessageError("Connexion impossible au serveur ePMSI",
                            "Impossible de se connecter au serveur ePMSI.\n" + 
                            "Veuillez vérifier les paramétres de connexion à la plateforme via le menu Paramètres.");
                        return;

                    }
                }

                // The access code is checked only for M00 (month 0, not a test), and the check is
                // skipped when a debugger is attached or when the server signature is "KO".
                if (p.Mois == 0 && p.ModeTest == false && ! Debugger.IsAttached && _srvImporter.SignatureArchivePMSI != "KO" )
                {
                    bool verification = EtablissementSrv.VerifierCodeM0(this.txtCodeAcces.Text, _srvImporter.SignatureArchivePMSI);
                    if (verification == false)
                    {
                        MessageEnc.MessageError("Code M0 erroné", Message.ERREUR_CODE_ACCES_M0);
                        return;
                    }
                }
                
                //On récupère les fichiers
                string nomRacineFichier = "";
                // The period is passed by reference, so the service may change it; the returned
                // root name is the common prefix of the "in.zip" and "out.zip" archives.
                nomRacineFichier = _srvImporter.RecupereFichierValiderEPmsi(Etat.EtabEnCours.FINESS,  ref p, txtEmplacementSauvegarde.Text);

                // on met a jour l'état en cours
                Etat.EtabEnCours.PeriodeMois = p.Mois;
                // The period is copied into Etat before unzipping, so if a later step fails the
                // catch block invalidates the step and saves the establishment with this new
                // period.
                Etat.EtabEnCours.PeriodeAnnee = p.Annee;
                Etat.EtabEnCours.PeriodeModeTest = p.ModeTest;

                // Crée le dossier temporaire de dézippage
                string repTempDezip = this._repTrav.TrimEnd('\\') + "\\" + ConfigurationManager.AppSettings["REP_PMSI"].TrimStart('\\');
                // Old contents are removed so that files from a previous import can never be
                // matched below. A locked folder raises an IOException, which is rethrown with a
                // request to close it.
                if (Directory.Exists(repTempDezip))
                {
                    try { Directory.Delete(repTempDezip, true); }
                    catch (IOException err)
                    {
                        // si le répertoire est vérrouillé par le système, on surcharge l'exception
                        throw new Exception(err.Message + "\n\nVeuillez le fermer et relancer l'import.");
                    }
                }
                Directory.CreateDirectory(repTempDezip);
                // on dezippe dans le bon dossier temporaire
                QuateviaZipNetLib ZippeIn = new QuateviaZipNetLib(); ;
                // Both archives are unzipped into the same temporary folder, where the scan below
                // looks for the files.
                ZippeIn.OutputFolder = repTempDezip;
                ZippeIn.ZipFileName = nomRacineFichier + "in.zip";
                ZippeIn.Unzip();

                QuateviaZipNetLib ZippeOut = new QuateviaZipNetLib();
                ZippeOut.OutputFolder = repTempDezip;
                ZippeOut.ZipFileName = nomRacineFichier + "out.zip";
                ZippeOut.Unzip();

                // Nom des fichiers datés par la période
                var nomRHS = Etat.EtabEnCours.FINESS + "." + p.Annee + "." + p.Mois + ".rhs.rtt.txt";
                // The month is not padded: for FINESS F, year Y and month 12 the names are
                // "F.Y.12.rhs.rtt.txt" and "F.Y.12.leg", and M00 gives "F.Y.0.…".
                var nomLEG = Etat.EtabEnCours.FINESS + "." + p.Annee + "." + p.Mois + ".leg";

                // on récupère les bons fichiers dans le répertoire temporaire créé
                _nomfichierrhs = null;
                _nomfichierLEG = null;
                // Only top-level files are scanned, and names must match exactly, including case.
                foreach (var item in Directory.GetFiles(repTempDezip))
                {
                    FileInfo fichier = new FileInfo(item);
                    if (fichier.Name == nomRHS) _nomfichierrhs = item;
                    if (fichier.Name == nomLEG) _nomfichierLEG = item;
                }

                // A missing file ends up in the outer catch, which invalidates the step and shows
                // the message.
                if (_nomfichierrhs == null)
                    throw new AramisInfoException(Message.INTROUVABLE_RHS);

                if (_nomfichierLEG == null)
                    throw new AramisInfoException(Message.INTROUVABLE_CTL);

                // Mise a jour unites medicales
                //--------------------------------------------------------------------

                try
                {
                    // The error detail file must not be open before the RHS data is replaced. On
                    // failure the method returns directly and leaves the step state unchanged,
                    // unlike the outer catch.
                    _srvImporter.VerifierFichierDetailErreurOuvert(_RHSSrv.FichierRHSAvecErreur.FullName);
                }
                catch (Exception ex)
                {
                    AfficherErreur(ex);
                    return;
                }

                // suppression et creation de table VUM_RHS

                _RHSSrv.SupprimerRHS();

                // The previous RHS records were removed just before, so only this import's stays
                // remain afterwards.
                _RHSSrv.Enregistrer(_nomfichierrhs);

                lnkRapportUMVide.Visible = _RHSSrv.FichierRHSAvecErreur.Exists;

                // Empty medical unit numbers or presence-day errors are blocking: the step is
                // invalidated and the method returns before the folder and the signature are
                // saved.
                if (_RHSSrv.ErreurUMVide || _RHSSrv.ErreurJourPresence)
                {
                    txtEmplacementSauvegarde.BackColor = Color.White;
                    GererEtapeApresControles(false);
                    msgErreurRHS msg = new msgErreurRHS();
                    msg.FichierErreurRHS = _RHSSrv.FichierRHSAvecErreur;
                    msg.ErreurUMVide = _RHSSrv.ErreurUMVide;
                    msg.ErreurJourPresence = _RHSSrv.ErreurJourPresence;
                    // The cursor is reset before the modal dialog, since the finally block only
                    // runs after it closes.
                    Cursor.Current = Cursors.Default;

                    msg.ShowDialog();
                    return;
                }

                // --------------------------------------------------------------------
                //ok controle à partir LEG
                Etat.EtabEnCours.RepImportPMSI = txtEmplacementSauvegarde.Text;

                // A test period stores an empty signature; a real period stores the signature
                // returned by the server.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    //En cas de période de test pas de signature de la période pour uniformisé le KO
                    Etat.EtabEnCours.SignaturePmsi = string.Empty;
                }
                else
                {
                    Etat.EtabEnCours.SignaturePmsi = _srvImporter.SignatureArchivePMSI;
                }
                // The signature is saved, then the establishment is persisted together with the
                // RepImportPMSI just assigned.
                verSrv.EnregistrerSignatureArchive(Etat.EtabEnCours.SignaturePmsi);
                new EtablissementSrv().Enregistrer(Etat.EtabEnCours);

                // on créé les tables UM et SA pour les Adh Hors ARS
                new SaSrv().CreationTableUmSA();

                // Sauvegarde du nombre de fichiers RHS rejetés
                int NbRHSErrTotal = 0;
                // The counter adds up, so the out-of-period value saved is the sum of both keys:
                // with ERRFORMAT 3 and HORSPERIODE 2, 3 is saved for format and 5 for
                // out-of-period. A non-numeric value makes Convert.ToInt32 throw.
                if (_srvImporter.InfoPMSI != null)
                {
                    if (_srvImporter.InfoPMSI.Contains("NB_RHS_ERRFORMAT"))
                    {
                        NbRHSErrTotal = NbRHSErrTotal + Convert.ToInt32(_srvImporter.InfoPMSI["NB_RHS_ERRFORMAT"]);
                        verSrv.EnregistrerNbRhsErrFormat(NbRHSErrTotal);
                    }

                    if (_srvImporter.InfoPMSI.Contains("NB_RHS_HORSPERIODE"))
                    {
                        NbRHSErrTotal = NbRHSErrTotal + Convert.ToInt32(_srvImporter.InfoPMSI["NB_RHS_HORSPERIODE"]);
                        verSrv.EnregistrerNbRhsHorsPeriode(NbRHSErrTotal);
                    }
                }

                // Traitement de Recherche des numéros de sejours en DOUBLON dans le TAMPON
                dsControle ctrlRHS = _srvSejDoublon.ControleDoublonSejour(_nomfichierrhs);

                // Shows the duplicates link only when the duplicate check has produced its CSV
                // file.
                lnkRapportUnicite.Visible = File.Exists(_srvSejDoublon.CheminFichierCSV);
                //-------------------------------------------------------------------------
                //si il y a des sejours en double, on affiche le rapport des sejours en double

                if (_srvSejDoublon.ListeSejDoublon.Count > 0)
                {
                    // The duplicates dialog only informs: once it closes, the import continues.
                    msgDoublonSejour fenetreDoublon = new msgDoublonSejour();
                    fenetreDoublon.CtrlRHS = ctrlRHS;
                    fenetreDoublon.ListFichierImpact = new List<string>();
                    Cursor.Current = Cursors.Default;
                    fenetreDoublon.ShowDialog();
                    // The wait cursor comes back for the LEG steps that follow.
                    Cursor.Current = Cursors.WaitCursor;
                }

                // LEG anomalies never block: the step is validated below whether or not
                // ErreurExiste is true.
                _legSrv = new LEGSrv(p);
                _ctrlLEG = _legSrv.GenererRapportErreurLEG(_nomfichierLEG);

                if (_legSrv.ErreurExiste==true)
                {
                    MessageEnc.MessageInfo("Import des données PMSI", Message.IMPORT_OK + "\n\nDes anomalies non bloquantes ont été détectées");
                    AfficherAnomaliesLEG();
                }
                else
                {
                    MessageEnc.MessageInfo("Import des données PMSI", Message.IMPORT_OK);
                }

                GererEtapeApresControles(true);

                //Si l'étape Import PMSI est validée, on affiche la zone d'emplacement en vert
                if (_srvEtape.RecupererEtape(EnumEtape.B_IMPORT).Valide == true)
                {
                    txtEmplacementSauvegarde.BackColor = Color.FromArgb(192, 255, 192);
                }
                else
                {
                    txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                }

            }
            catch (Exception ex)
            {
                // Any failure in the chain resets the background, invalidates the step (which
                // clears and saves the folder) and shows the error.
                txtEmplacementSauvegarde.BackColor = Color.White;
                GererEtapeApresControles(false);
                this.AfficherErreur(ex);
            }
            finally
            {
                if (r != null)
                    r.Close();

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The report file is looked up through a new LEGSrv for the selected period, but the
        /// dataset comes from the field set by the last import of this instance; with no report
        /// file, an information message is shown.
        /// </summary>
        private void AfficherAnomaliesLEG()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Periode p = (Periode)cbxPeriode.Items[cbxPeriode.SelectedIndex];
                _legSrv = new LEGSrv(p);

                FileInfo nomfichierhtml = _legSrv.NomFichierRapport;

                if (nomfichierhtml != null && nomfichierhtml.Exists)
                {
                    frmReportView frmReport = new frmReportView();
                    frmReport.ModuleRapport = frmReportView.Module.ImportPMSI;
                    frmReport.Nomfichierhtml = nomfichierhtml;
                    frmReport.DataSetXml = _ctrlLEG;
                    frmReport.NomDataTable = "ERREUR_LEG";
                    frmReport.TitreFenetre = Message.TITRE_ERREUR_LEG;
                    frmReport.ShowDialog();
                }
                else
                {
                    MessageEnc.MessageInfo("Information", "Pas de « Synthèse des erreurs » à afficher pour la période sélectionée.");
                }
            }
            catch (Exception ex)
            {
                this.TraiterErreur(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Evênement click sur le lien Mise à jour du répertoiure sauvegarde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheminSauvegarde_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog opens at the current path; cancelling keeps the text as it was.
                fbdSauvegarde.SelectedPath = txtEmplacementSauvegarde.Text;

                if (fbdSauvegarde.ShowDialog(this) == DialogResult.OK)
                {
                    txtEmplacementSauvegarde.Text = fbdSauvegarde.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                this.AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Copies only the month and year into Etat; the test flag is written only by an import.
        /// </summary>
        private void cbxPeriode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                cbxPeriode.SelectedItem = cbxPeriode.Items[cbxPeriode.SelectedIndex];
                Periode p = (Periode)cbxPeriode.Items[cbxPeriode.SelectedIndex];

                Etat.EtabEnCours.PeriodeMois = p.Mois;
                Etat.EtabEnCours.PeriodeAnnee = p.Annee;

                // The access code is needed only for M00. Hiding the field clears it, so a code
                // typed earlier cannot be sent with another period.
                if (p.Mois == 0 && p.ModeTest == false)
                {
                    lblCodeAcces.Visible = true;
                    txtCodeAcces.Visible = true;
                }
                else
                {
                    lblCodeAcces.Visible = false;
                    txtCodeAcces.Text = "";
                    txtCodeAcces.Visible = false;
                }

                // The archive information is refreshed only when the import step is valid;
                // otherwise the labels keep their previous text.
                if (_srvEtape.RecupererEtape(EnumEtape.B_IMPORT).Valide == true)
                {
                    if (p.ModeTest == false) //Recupere le nom de l'archive si ce n'est pas la periode test
                    {
                        if (!_srvImporter.ChargerInfoPMSI(p) )
                        {
                            lblNomArchivePMSI.Text =
                                "Nom de la dernière archive PMSI transmise pour la période : " + Environment.NewLine +
                                "Problème de connexion à la plate-forme e-PMSI, veuillez réessayer plus tard";
                        }
                        else
                        {
                            string nomRacineArchive = _srvImporter.NomArchivePMSI;

                            // "KO" from the service means no archive has been transmitted for this
                            // period, shown as "Aucune".
                            if (nomRacineArchive != "KO")
                            {
                                lblNomArchivePMSI.Text =
                                    "Nom de la dernière archive PMSI transmise pour la période : « " +
                                    nomRacineArchive + ".*.zip »";
                            }
                            else
                            {
                                lblNomArchivePMSI.Text = "Nom de la dernière archive PMSI transmise pour la période : Aucune";
                            }
                        }

                        lblNomArchivePMSI.Visible = true;
                        lblPeriodeTest.Visible = false;
                    }
                    else
                    {
                        lblNomArchivePMSI.Visible = false;
                        lblPeriodeTest.Visible = true;

                        lblPeriodeTest.Text =
                            "La période de test permet d'importer une archive PMSI sans l'avoir transmise sur la plateforme.\r\n" +
                            "Les fichiers constituant l'archive doivent être isolés dans un répertoire avant d'être importés.\r\r\n" +
                            "Vous avez choisi une période de test, vous ne pourrez pas transmettre vos données sur la plateforme.";
                    }
                }
            }
            catch (Exception ex)
            {
                this.AfficherErreur(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        //Affiche le rapport de synthèse des erreurs LEG
        private void lkbRapport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.AfficherAnomaliesLEG();
        }

        private void lnkRapportUnicite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (File.Exists(_srvSejDoublon.CheminFichierCSV))
            {
                // Opens the CSV with the program associated with its file type.
                Process.Start(_srvSejDoublon.CheminFichierCSV);
            }
        }

        private void lnkRapportUMVide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_RHSSrv.FichierRHSAvecErreur.Exists)
            {
                // Opens the RHS error file with the program associated with its file type, if the
                // file still exists.
                Process.Start(_RHSSrv.FichierRHSAvecErreur.FullName);
            }
        }
        /// <summary>
        /// Assumes the control is hosted in an Aramis form; any other parent makes the cast throw.
        /// </summary>
        private void lnkParamEpop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((Aramis)this.ParentForm).OuvrirParametrage();
        }

        /// <summary>
        /// Clears the folder, invalidates the import and its dependent steps, then refreshes the
        /// menu tree so the steps' new state shows.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                txtEmplacementSauvegarde.BackColor = System.Drawing.Color.White;
                txtEmplacementSauvegarde.Text = string.Empty;
                GererEtapeApresControles(false);
                TreeViewMenu arbreMenu = TreeViewMenu.GetInstance();
                arbreMenu.GererAffichageMenu();
            }
            catch (Exception ex)
            {
                this.AfficherErreur(ex);
            }
        }

        /// <summary>
        /// True validates B_IMPORT. False clears the stored folder, invalidates the steps that
        /// depend on the import, and saves the establishment. Errors are handled here, so callers,
        /// including catch blocks, do not receive a second exception.
        /// </summary>
        private void GererEtapeApresControles(bool EtapeValide)
        {
            try
            {
                if (EtapeValide)
                {
                    _srvEtape.ValiderEtape(EnumEtape.B_IMPORT);
                }
                else
                {
                    Etat.EtabEnCours.RepImportPMSI = string.Empty;
                    // devalidation des etapes dependanrte de l'import PMSI
                    _srvEtape.DevaliderEtapeImportPMSIOUArcanh(EnumEtape.B_IMPORT);
                    EtablissementSrv etablSrv = new EtablissementSrv();
                    etablSrv.Enregistrer(Etat.EtabEnCours);
                }
            }
            catch (Exception ex)
            {
                this.TraiterErreur(ex);
            }
        }

    }
}
