/*
 * Lets the user choose how stays are identified (SSR stay number, administrative number or
 * internal stay number), shows the current choice of Etat.EtabEnCours and saves it. On Load, any
 * RHS duplicate forces the SSR number and locks the other two choices. Enter checks that earlier
 * steps are done and then reruns Load. Saving with the internal number goes through the embedded
 * import control, which calls back ImporterFichierIdentSej. Both paths then mark the step valid or
 * invalid through GererEtapeApresControles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Quatevia.ENCC.AramisBase;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.IHM;

using Quatevia.ENCC.Aramis.Service;

namespace Quatevia.ENCC.Aramis
{
    public partial class ucIdentificationSejour : ucBase
    {
        EtablissementSrv _srvIdentification = new EtablissementSrv();
        F00_CorrespSejourSrv _srvFichier0 = new F00_CorrespSejourSrv();
        FichierImportSrv _srvFicImport = new FichierImportSrv();
        EtapeSrv _srvEtape = new EtapeSrv();
        /// <summary>
        /// The step this screen validates or invalidates. It is passed to the import control and to
        /// every EtapeSrv call below.
        /// </summary>
        EnumEtape _etapeEnCours = EnumEtape.D_IDENT_SEJ;

        dsControle _dsControle = new dsControle();

        #region Constructeur
        /// <summary>
        /// Initialise les propriétés du contrôle
        /// </summary>
        public ucIdentificationSejour()
        {
            InitializeComponent();

            // Record id 0 is the correspondence file. The same id is reloaded after an import in
            // BtEnregistrer_Click, and is the file id set in ImporterFichierIdentSej.
            FichierImportSrv SrvFicImport = new FichierImportSrv();

            this.ifIdentSej.TitreFichier = "Fichier 0 : correspondance entre le numéro adminstratif et le numéro de séjour interne : ";
            // The import control runs ImporterFichierIdentSej when it imports. Cancelling its file
            // invalidates the step.
            this.ifIdentSej.MethodeImport = new ucImportFichier.DelegImportFichier(ImporterFichierIdentSej);
            this.ifIdentSej.MethodeAnnulerFichier = () => { 
                                                             GererEtapeApresControles(false);
                                                          };
            this.ifIdentSej.EtapeEnCours = this._etapeEnCours;
            this.ifIdentSej.FicImport = SrvFicImport.RecupererFichierImportParId(0);
            // The path is a plain concatenation of the establishment folder, the
            // RAPPORT_ERREUR_IDENTSEJ setting and ".html", so any separator must already be in
            // CheminFichiers or the setting.
            this.ifIdentSej.NomFichierHtml = new FileInfo(Etat.EtabEnCours.CheminFichiers + System.Configuration.ConfigurationManager.AppSettings["RAPPORT_ERREUR_IDENTSEJ"] + ".html");
            this.ifIdentSej.TitreRapport = Message.TITRE_ERREUR_IDENTSEJ;
            // The control's own save button is hidden, so importing is started only from
            // btEnregistrer.
            this.ifIdentSej.BtEnregistrerVisible = false;
        }
        #endregion

        #region Chargement du controle
        /// <summary>
        /// #20700 : PBM : si aucun séjour access en base et que le type est à numérocomplet
        /// le focus reste sur ce type
        /// il faut le forcer à aucun type sélectionné
        /// </summary>
        private void ucIdentificationSejour_Load(object sender, EventArgs e)
        {
            try
            {
                SejourDoublonSrv sds = new SejourDoublonSrv();
                // Any duplicate stay returned here means administrative numbers cannot be told
                // apart from SSR numbers.
                List<SejourDoublon> sejourDoublon = sds.RecupererTousLesDoublonsRHS();

                if (sejourDoublon != null && sejourDoublon.Count > 0)
                {
                    // Checking SSR fires its CheckedChanged, which disables the import control
                    // because the internal choice is then unchecked.
                    this.rdbNumeroSejourSSR.Checked = true;
                    this.rdbNumeroAdministratif.Enabled = false;
                    this.rdbNumeroSejourInterne.Enabled = false;
                    this.panelInfoDoublon.Visible = true;
                    // The frame sits at y=120, below the info panel, which spans y=32 to y=100.
                    this.panelCadre.Location = new System.Drawing.Point(0, 120);
                }
                else
                {
                // With no duplicates, the saved choice is shown. TypeIdentSejour.NULL leaves all
                // three unchecked.
                if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                    {
                        rdbNumeroSejourSSR.Checked = true;
                    }
                    else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumAdminPMSI)
                    {
                        rdbNumeroAdministratif.Checked = true;
                    }
                    else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejInterne)
                    {
                        rdbNumeroSejourInterne.Checked = true;
                    }
                    else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NULL)
                    {
                        rdbNumeroSejourSSR.Checked = false;
                        rdbNumeroAdministratif.Checked = false;
                        rdbNumeroSejourInterne.Checked = false;
                    }

                    // Re-enabled here because an earlier Load, rerun from Enter, may have disabled
                    // them. The frame moves up to y=30 over the hidden info panel.
                    rdbNumeroAdministratif.Enabled = true;
                    rdbNumeroSejourInterne.Enabled = true;
                    this.panelInfoDoublon.Visible = false;
                    this.panelCadre.Location = new System.Drawing.Point(0, 30);
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        #endregion

        #region Etape
        /// <summary>
        /// Evènement : en cas de première arrivée sur l'écran, afficher le message d'erreur suivant si
        /// les étapes précedentes ne sont pas valides.
        /// L'évènement Enter est bien déclenché en cas de focus sur le contrôle (onglets et affichage du contrôle)
        /// </summary>
        private void ucIdentificationSejour_Enter(object sender, EventArgs e)
        {
            try
            {
                string messageEtape = string.Empty;
                string entete = "Pour activer l'étape Identification des séjours, les étapes suivantes doivent être réalisées :\n";

                // An empty string means every prerequisite step is done. The error is only shown,
                // so Load below still runs.
                messageEtape = this._srvEtape.GererMessageEtape(this._etapeEnCours);

                if (messageEtape != string.Empty)
                {
                    MessageEnc.MessageError("Etape indisponible", entete + messageEtape);
                }
                //Forcer le Load car le Load est lancé avant Enter
                //refrecher l'affichage de l'indentification en cas de modificationde l'étape en cours
                ucIdentificationSejour_Load(this, new EventArgs());
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        #endregion

        #region Gestion des controles
        /// <summary>
        /// Enregistrer le choix effectué pour l'indentification du séjour.
        /// </summary>
        private void BtEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                // The default cursor is set both at the end and in finally, so it comes back on
                // success and on error.
                Cursor.Current = Cursors.WaitCursor;

                if (rdbNumeroSejourSSR.Checked)
                {
                    // IdentSej changes in memory before the path check. If that check throws,
                    // Etat.EtabEnCours already holds NumSejInterne although nothing has been
                    // saved.
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejourPMSI;
                }
                else if (rdbNumeroAdministratif.Checked)
                {
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumAdminPMSI;
                }
                else if (rdbNumeroSejourInterne.Checked)
                {
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne;

                    if (string.IsNullOrEmpty(ifIdentSej.CheminTextBox))
                    {
                        throw new AramisInfoException(Message.REMPLIR_FICHIER_CORRESPONDANCE, "Information");
                    }

                    // Imports the file through the control. Record id 0 is then reloaded, so the
                    // control shows the counts that ImporterFichierIdentSej saved.
                    ifIdentSej.GererImportFichier();
                    ifIdentSej.FicImport = _srvFicImport.RecupererFichierImportParId(0);
                }
                else
                {
                    // No choice selected. The exception is shown by AfficherErreur in the catch
                    // below, and nothing is saved.
                    throw new AramisInfoException(Message.CHOISIR_IDENTIFICATION_SEJOUR, "Information");
                }

                _srvIdentification.Enregistrer(Etat.EtabEnCours);

                // SSR and administrative numbers need no correspondence file. The first initial
                // import record is reset to an empty path with zero counts and ImportOK true, and
                // the step is validated here. With the internal number, ImporterFichierIdentSej
                // decides validity instead. An empty list makes the [0] index throw, which the
                // catch reports.
                if (!rdbNumeroSejourInterne.Checked)
                {
                    FichierImport fiFicImport = _srvFicImport.ListeFichierImportInitial()[0];

                    fiFicImport.CheminFichier = "";
                    fiFicImport.ImportOK = true;
                    fiFicImport.NbLignes = 0;
                    fiFicImport.NbErreurB = 0;
                    fiFicImport.NbErreurNB = 0;

                    _srvFicImport.EnregistrerFichierImporter(fiFicImport);

                    GererEtapeApresControles(true);

                    MessageEnc.MessageInfo("Information", Message.IMPORT_OK);
                }

                Cursor.Current = Cursors.Default;

            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// On met à jour l'étape en cours en fonction du résultat du contrôle.
        /// </summary>
        /// <param name="EtapeValide">Etape en cours valide ?</param>
        private void GererEtapeApresControles(bool EtapeValide)
        {
            try
            {
                // Exceptions are handled inside this method, so the import and cancel callbacks
                // that call it carry on.
                if (EtapeValide)
                {
                    _srvEtape.ValiderEtape(this._etapeEnCours);
                }
                else
                {
                    // With the internal choice still checked, the choice is saved even though the
                    // step becomes invalid. A failed or cancelled file does not lose the
                    // selection.
                    if (rdbNumeroSejourInterne.Checked)
                    {
                        Etat.EtabEnCours.IdentSej = TypeIdentSejour.NumSejInterne;
                        _srvIdentification.Enregistrer(Etat.EtabEnCours);
                    }

                    // The two flags are passed to EtapeSrv unchanged from the current step.
                    _srvEtape.MAJEtape(new Etape(this._etapeEnCours, true, false));

                    /*#36343: Forcer Save etape à INVALIDE pour les ETAPES à venir*/
                    _srvEtape.ValiderEtape(EnumEtape.C_PARAM);
                }
            }
            catch (Exception ex)
            {
                TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Import du fichier d'identification des séjours.
        /// </summary>
        private void ImporterFichierIdentSej()
        {

            try
            {
                int nbLignes = 0;

                FichierImport fiFicImport = _srvFicImport.ListeFichierImportInitial()[0];

                // Id and name are set on the service before the control runs. NbLigne is read only
                // after ControleFichierIdentificationSejour has filled it.
                _srvFichier0.Idfichier = 0;
                _srvFichier0.Nomfichier = ifIdentSej.CheminTextBox;

                ifIdentSej.DsControle = _srvFichier0.ControleFichierIdentificationSejour(ifIdentSej.CheminTextBox);

                nbLignes = _srvFichier0.NbLigne;

                // Only blocking errors (NbErreurB) fail the import. Example: 2 blocking and 5
                // non-blocking errors give ImportOK false, the step is invalidated, and 2 and 5
                // are recorded. With 0 blocking errors, the step is validated and the internal
                // stay numbers are updated from the file.
                if (ifIdentSej.DsControle.FichierEnControl.NbErreurB > 0)
                {
                    GererEtapeApresControles(false);
                    fiFicImport.ImportOK = false;
                }
                else
                {
                    // The step is validated before the RHS update. If
                    // MiseAjourNumSejourInterneAramis throws, the step stays valid and the import
                    // record below is not saved.
                    GererEtapeApresControles(true);

                    fiFicImport.ImportOK = true;
                    RHSSrv srvRhs = new RHSSrv();
                    srvRhs.MiseAjourNumSejourInterneAramis(ifIdentSej.CheminTextBox);
                }

                // The record is saved on both branches, so the control can show the last attempt
                // with its path, line count and error counts.
                fiFicImport.CheminFichier = ifIdentSej.CheminTextBox;
                fiFicImport.NbLignes = nbLignes;
                fiFicImport.NbErreurB = ifIdentSej.DsControle.FichierEnControl.NbErreurB;
                fiFicImport.NbErreurNB = ifIdentSej.DsControle.FichierEnControl.NbErreurNB;

                _srvFicImport.EnregistrerFichierImporter(fiFicImport);
            }
            catch (Exception ex)
            {
                TraiterErreur(ex);
            }
        }

        #endregion

        #region Gestion du controle FileUpload
        /// <summary>
        /// Only enabling happens here. The two other handlers disable the import control when
        /// another choice is checked, since the three radio buttons share panelCadre and are
        /// mutually exclusive.
        /// </summary>
        private void rdbNumeroSejourInterne_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbNumeroSejourInterne.Checked)
                {
                    ifIdentSej.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        private void rdbNumeroAdministratif_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Fires both when this choice is checked and when it is unchecked. The import
                // control is disabled unless the internal choice is the one now checked.
                if (!rdbNumeroSejourInterne.Checked)
                {
                    ifIdentSej.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        private void rdbNumeroSejourSSR_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as for the administrative choice. Load also reaches this handler when
                // it forces SSR for duplicate stays.
                if (!rdbNumeroSejourInterne.Checked)
                {
                    ifIdentSej.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        #endregion
    }
}
