/*
 * Lets the user set how each UM of the current establishment maps to a SAC, either by picking a
 * SAC per row in a grid or by importing a correspondence file through the ifUmSac import control.
 * On load, and again each time the control is entered, the stored import type decides which radio
 * button is checked, and the radio handlers then show either the grid with its save button or the
 * import control. A manual save runs the rows through ControleListSA and, if any error is
 * blocking, shows an XSLT-rendered error report; otherwise it saves the mapping with MAJUmSAC. A
 * file import goes through ImporterFichierUMSAC, which ifUmSac calls. Both paths end in
 * GererEtapeApresControles, which either validates the E_UMSAC step or clears the stored import
 * type and resets the step.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using System.Xml.Xsl;
using System.Xml.Linq;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.Aramis.DOMAINE;

namespace Quatevia.ENCC.Aramis
{
    public partial class ucCorrespondanceUMSAC : Quatevia.ENCC.AramisBase.IHM.ucBase
    {
        #region Variables
        /// <summary>
        /// Shared by the file import path: ImporterFichierUMSAC sets Idfichier and Nomfichier, runs
        /// ControleFichierUMSAC, then reads ListSA from it to save the mapping.
        /// </summary>
        F01_CorrespUMSACSrv _srvCorrespondanceumsac = new F01_CorrespUMSACSrv();
        F01_ParcoursPatientSrv _srvParcoursPatient = new F01_ParcoursPatientSrv();
        FichierImportSrv _srvFicImport = new FichierImportSrv();
        FichierEntreeSSRSrv _srvFicEntree = new FichierEntreeSSRSrv();
        VerPMSISRV _srvverpmsi = new VerPMSISRV();
        EtapeSrv _srvEtape = new EtapeSrv();
        /// <summary>
        /// Step driven by this screen, used for the access check, for validation and for resetting.
        /// </summary>
        EnumEtape _etapeEnCours = EnumEtape.E_UMSAC;
        SaSrv _srvSa = new SaSrv();
        RHSSrv _srvRhs = new RHSSrv();
        /// <summary>
        /// Holds the latest control results; btnImprimer_Click reuses it, clearing its RAPPORTS and
        /// DATA_RAPPORT tables before adding its own report, so it must always contain those
        /// tables.
        /// </summary>
        private dsControle _dsControl = new dsControle();

        /// <summary>
        /// Report paths are built by appending app setting names straight onto this folder path.
        /// </summary>
        string _repTrav;
        int _nbErreurnonBloquant;
        int _nbErreurBloquant;
        int _nbligne;
        #endregion

        public ucCorrespondanceUMSAC()
        {
            InitializeComponent();
            // Read once at construction, so an establishment must be selected in Etat before this
            // control is created.
            _repTrav = Etat.EtabEnCours.CheminFichiers;
            FichierImportSrv srvFichierImport = new FichierImportSrv();
            ifUmSac.TitreFichier = "Fichier 1 : Correspondance UM-SAC";
            ifUmSac.FicImport = srvFichierImport.RecupererFichierImportParId(1);//1 -l'id de fichier correspond a umsac
            // Cancelling the chosen file resets the step just as a failed import does.
            ifUmSac.MethodeAnnulerFichier = () => GererEtapeApresControles(false);
            // ifUmSac calls ImporterFichierUMSAC when the user launches the import.
            ifUmSac.MethodeImport = ImporterFichierUMSAC;
            ifUmSac.EtapeEnCours = _etapeEnCours;
            ifUmSac.NomFichierHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_ERREUR_UMSAC"] + ".html");
            ifUmSac.TitreRapport = Message.TITRE_ERREUR_UMSAC;
            // Moves the import control up to the grid's top edge, since only one of the two is
            // shown at a time.
            ifUmSac.Location = new System.Drawing.Point(ifUmSac.Location.X, 130);
        }

        #region Evenements
        private void ucCorrespondanceUMSAC_Load(object sender, EventArgs e)
        {
            try
            {
                // Only FichierCorresp selects file mode; any other stored type, including
                // ValeurNull after a reset, falls back to manual entry.
                VerPMSISRV.TypeImportUMSAC typeUmSac = _srvverpmsi.ObtenirTypeUmSac();

                rdbFichierParcours.Visible = false;//on cache l'option import du parcours des patietns dans les sa tant que l'QUATEVIA ne nous a pas formé
                if (typeUmSac == VerPMSISRV.TypeImportUMSAC.FichierCorresp)
                {//Cas ou un import fichier umsac a deja ete effectué                   
                    // Checking this raises rdbFichierCorresp_CheckedChanged, which shows ifUmSac
                    // and hides the save button.
                    rdbFichierCorresp.Checked = true;
                    rdbFichierParcours.Checked = false;
                    ifParcoursPatient.Enabled = false;

                    rdbSaisieManuel.Enabled = true;
                    ifUmSac.CheminTextBox = ifUmSac.FicImport.CheminFichier;
                    dataGridView1.Visible = false;
                    ifUmSac.Enabled = true;
                }
                else
                {
                    //Cas ou l'import se fait via une saisie manuelle
                    rdbSaisieManuel.Checked = true;
                    // Loading the grid and showing the save button here, not only in
                    // rdbSaisieManuel_CheckedChanged, keeps the screen right when the radio was
                    // already checked, because CheckedChanged fires only when the value changes.
                    rdbFichierCorresp.Checked = false;
                    rdbFichierParcours.Checked = false;
                    ChargerGrilleUMSA();
                    btnEnregistrer.Enabled = true;
                    btnEnregistrer.Visible = true;

                    rdbSaisieManuel.Checked = true;
                    rdbFichierParcours.Checked = false;
                    rdbFichierCorresp.Checked = false;
                    // The import control stays disabled while manual entry is chosen.
                    ifUmSac.Enabled = false;
                }

            }
            catch (Exception ex) { AfficherErreur(ex); }
        }

        private void ucCorrespondanceUMSAC_Enter(object sender, EventArgs e)
        {
            string strMessageEtapePrecedente = string.Empty;
            String strMessage;
            strMessage = "Pour activer l'étape Correspondance UM-SAC";
            strMessage += ", les étapes suivantes doivent être réalisées :\n";
            // An empty string means every prerequisite step is done; otherwise it lists the
            // missing steps, which are appended to the warning.
            strMessageEtapePrecedente = _srvEtape.GererMessageEtape(_etapeEnCours);

            if (strMessageEtapePrecedente != string.Empty)
            {
                Quatevia.ENCC.AramisBase.COMMON.MessageEnc.MessageError("Etape indisponible", (strMessage + strMessageEtapePrecedente));
                
            }
            // The screen reloads even after the warning; ChargerGrilleUMSA itself leaves the grid
            // empty while the step is inaccessible.
            ucCorrespondanceUMSAC_Load(this, new EventArgs());
        }

        /// <summary>
        /// Fires once ChargerGrilleUMSA binds the list. Cell 2 is the unbound NumSAC combo, cell 1
        /// the hidden Numero column and cell 3 the hidden Nom column.
        /// </summary>
        private void grdCorrespondanceUmSac_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                
                SaSrv srvsa = new SaSrv();
                foreach (DataGridViewRow ligne in dataGridView1.Rows)
                {
                    ((DataGridViewComboBoxCell)ligne.Cells[2]).DataSource = srvsa.RecupererSAParType(TypeSA.SAC_SSR);
                    ((DataGridViewComboBoxCell)ligne.Cells[2]).DisplayMember = "CodeNomSA";
                    
                    // The preset text joins number and name with "  -  ", the same separator
                    // btnEnregistrer_Click later splits on, e.g. number "S12" and name
                    // "Rééducation" give "S12  -  Rééducation".
                    if (ligne.Cells[1].Value != null)
                        ((DataGridViewComboBoxCell)ligne.Cells[2]).Value = ligne.Cells[1].Value + "  -  " + ligne.Cells[3].Value;

                }
                
            }
            catch (Exception ex) { AfficherErreur(ex); }
        }

        /// <summary>
        /// Acts only in manual mode. Each row's bound SA object is changed in place, so the grid's
        /// list and lstsasSSR share the same objects.
        /// </summary>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                List<SA> lstsasSSR = new List<SA>();
                
                if (rdbSaisieManuel.Checked)
                {
                    //Lire la grille et lancer les controles
                    foreach (DataGridViewRow ligne in dataGridView1.Rows)
                    {
                        _nbligne++;
                        
                        SA olocalsa = (SA)ligne.DataBoundItem;
                        if (ligne.Cells[2].Value != null)
                        {
                            String strValue = ligne.Cells[2].Value.ToString();
                            // Keeps the text before the separator, e.g. "S12  -  Rééducation"
                            // gives "S12". A value without the separator makes IndexOf return -1,
                            // Substring throws, and the outer catch resets the step.
                            olocalsa.Numero = strValue.Substring(0, strValue.IndexOf("  -  "));
                        }

                        // A row with no combo selection keeps the Numero it was loaded with, which
                        // may be null.
                        lstsasSSR.Add(olocalsa);
                    }

                    F01_CorrespUMSACSrv srvCorrespondanceumsac = new F01_CorrespUMSACSrv();
                    // Id 1 is the same file id the constructor uses for ifUmSac.FicImport.
                    srvCorrespondanceumsac.Idfichier = 1;
                    srvCorrespondanceumsac.Nomfichier = "SAISIE MANUELLE DES UM-SA";
                    _dsControl = new dsControle();

                    _dsControl = srvCorrespondanceumsac.ControleListSA(lstsasSSR);


                    FileInfo fiRapportHtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_UMSAC"] + ".html");
                    // The summary CSV sits beside the HTML report, its name made by replacing
                    // ".html" with "_SYNTH.csv", and it is written whether or not errors were
                    // found.
                    FileInfo fiCSVStandard = new FileInfo(fiRapportHtml.FullName.Replace(".html", "_SYNTH.csv"));
                    srvCorrespondanceumsac.GenererCSVStandard(_dsControl, fiCSVStandard.FullName);

                    _nbErreurBloquant = 0;
                    _nbErreurnonBloquant = 0;
                    // Only the blocking count decides the outcome; non-blocking errors alone still
                    // let the mapping be saved.
                    foreach (dsControle.ERREURRow rowErreur in _dsControl.Tables["ERREUR"].Rows)
                    {
                        if (rowErreur.Bloquant)
                            _nbErreurBloquant++;
                        else
                            _nbErreurnonBloquant++;
                    }

                    if (_nbErreurBloquant > 0)
                    {
                        //Afficher les erreurs
                        //Dessinchronisation de l etape
                        GererEtapeApresControles(false);
                        // Shows the report link on the import control in red.
                        ifUmSac.LkbRapportColor = System.Drawing.Color.Red;
                        Quatevia.ENCC.AramisBase.COMMON.MessageEnc.MessageError("Import", Message.ERREUR_BLOQUANTE);


                        try
                        {

                            // The ERREUR dataset is saved as XML beside the report, then
                            // Erreur.xslt from the application folder turns it into the HTML
                            // report. A failure here is only displayed, since the step was already
                            // reset above.
                            string strCheminFichErr = new FileInfo(fiRapportHtml.FullName.Replace(".html", ".xml")).FullName;
                            _dsControl.WriteXml(strCheminFichErr);

                            //Ajout des balises HTML+CSS pour affichage
                            XslCompiledTransform xslt = new XslCompiledTransform();
                            xslt.Load(Application.StartupPath + "\\IHM\\Erreur.xslt");
                            xslt.Transform(strCheminFichErr, fiRapportHtml.FullName);
                            //Ouverture du rapport
                            frmReportView ofrm = new frmReportView();
                            ofrm.ModuleRapport = frmReportView.Module.EPP;
                            ofrm.DataSetXml = _dsControl;
                            ofrm.Nomfichierhtml = fiRapportHtml;
                            ofrm.NomfichierCSVPerso = fiCSVStandard;
                            ofrm.NomDataTable = "ERREUR";
                            ofrm.TitreFenetre = "Rapport correspondance manuelle um-sac";

                            ofrm.ShowDialog();
                        }
                        catch (Exception ex)
                        {
                            AfficherErreur(ex);
                        }
                    }
                    else
                    {
                        // With no blocking error the mapping is saved, then file entry 1 of the
                        // initial list is marked as handled by manual entry: no path, nothing left
                        // to import, import OK and all counts at zero.
                        _srvSa.MAJUmSAC(lstsasSSR);

                        FichierImport ficUMSAC = _srvFicImport.ListeFichierImportInitial()[1];
                        ficUMSAC.CheminFichier = "";
                        ficUMSAC.AImporter = false;
                        ficUMSAC.ImportOK = true;
                        ficUMSAC.NbLignes = 0;
                        ficUMSAC.NbErreurB = 0;
                        ficUMSAC.NbErreurNB = 0;
                        _srvFicImport.EnregistrerFichierImporter(ficUMSAC);
                        // Stores Manuel so that the next load opens in manual mode.
                        _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.Manuel);
                        MessageEnc.MessageInfo("Information", Message.UM_SAC_OK);
                        GererEtapeApresControles(true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a bad combo value, leaves the step unvalidated.
                GererEtapeApresControles(false);
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Clearing the other two radios fires their handlers, which hide the import controls.
        /// Unchecking this one hides the grid and both buttons.
        /// </summary>
        private void rdbSaisieManuel_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbSaisieManuel.Checked)
                {
                    // If the step is inaccessible, this returns without binding or showing the
                    // grid.
                    ChargerGrilleUMSA();
                    btnEnregistrer.Enabled = true;
                    btnEnregistrer.Visible = true;

                    rdbSaisieManuel.Checked = true;
                    rdbFichierParcours.Checked = false;
                    rdbFichierCorresp.Checked = false;

                }
                else
                {
                    if (!rdbSaisieManuel.Checked)
                    {
                        dataGridView1.Visible = false;
                        btnImprimer.Visible = false;
                        btnEnregistrer.Visible = false;

                    }
                }

            }
            catch (Exception ex) { AfficherErreur(ex); }
        }




        /// <summary>
        /// The grid is hidden by rdbSaisieManuel_CheckedChanged when that radio is cleared here.
        /// </summary>
        private void rdbFichierCorresp_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbFichierCorresp.Checked)
                {
                    rdbFichierParcours.Checked = false;
                    rdbSaisieManuel.Checked = false;
                    ifUmSac.Visible = true;
                    btnEnregistrer.Visible = false;
                    ifUmSac.Enabled = true;
                }
                else
                {
                    ifUmSac.Visible = false;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Load hides this radio, so this handler runs only if the radio is made visible. It
        /// disables the save button in addition to hiding it.
        /// </summary>
        private void rdbFichierParcours_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdbFichierParcours.Checked)
                {
                    rdbFichierCorresp.Checked = false;
                    rdbSaisieManuel.Checked = false;
                    ifParcoursPatient.Visible = true;
                    ifParcoursPatient.Enabled = true;

                    ifUmSac.Visible = false;
                    dataGridView1.Visible = false;
                    btnEnregistrer.Enabled = false;
                }
                else
                {
                    ifParcoursPatient.Visible = false;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        #endregion

        #region Méthodes

        /// <summary>
        /// Builds one row per UM from RecupererUm: the SA already linked to that UM under the
        /// current FINESS, or a blank SA when there is none, with FINESS and UM number set on both.
        /// Binding the list raises DataBindingComplete, which fills the combo cells.
        /// </summary>
        private void ChargerGrilleUMSA()
        {
            try
            {
                //Recuperation de l'etape active de l'IHM
                if (!_srvEtape.RecupererEtape(_etapeEnCours).Accessible)
                {
                    //on ne charge pas la grille si l'etape est inaccessible
                    return;
                }

                List<RHS> lstum = _srvRhs.RecupererUm();
                List<SA> lstsasSSR = new List<SA>();

                foreach (RHS orhs in lstum)
                {
                    SA olocalsa = new SA();
                    // The SA created just above is replaced by the lookup result; a null result is
                    // handled in the else branch.
                    olocalsa = _srvSa.RecupererSAParUM(Etat.EtabEnCours.FINESS, orhs.NumUm, true);
                    if (olocalsa != null)
                    {
                        olocalsa.Finess_UM = Etat.EtabEnCours.FINESS;
                        olocalsa.NumUm = orhs.NumUm;
                        lstsasSSR.Add(olocalsa);
                    }
                    else
                    {
                        olocalsa = new SA();
                        olocalsa.Finess_UM = Etat.EtabEnCours.FINESS;
                        olocalsa.NumUm = orhs.NumUm;
                        lstsasSSR.Add(olocalsa);
                    }
                }

                // With AutoGenerateColumns off, only the designer columns appear, bound through
                // their DataPropertyName.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = lstsasSSR;
                dataGridView1.Visible = true;
                dataGridView1.Enabled = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The FichierCorresp type is stored before the checks run; if they fail,
        /// GererEtapeApresControles(false) sets it back to ValeurNull.
        /// </summary>
        private void ImporterFichierUMSAC()
        {
            try
            {
                _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.FichierCorresp);
                _srvCorrespondanceumsac.Idfichier = 1;
                _srvCorrespondanceumsac.Nomfichier = ifUmSac.CheminTextBox;
                // The result is stored on ifUmSac so the import control can show its own error
                // report.
                ifUmSac.DsControle = _srvCorrespondanceumsac.ControleFichierUMSAC(ifUmSac.CheminTextBox);

                // For a report named X.html, the summary goes to X_SYNTH.csv.
                string nomFichierStd = ifUmSac.NomFichierHtml.FullName.Replace(".html", "_SYNTH.csv");
                _srvCorrespondanceumsac.GenererCSVStandard(ifUmSac.DsControle, nomFichierStd);
                ifUmSac.NomFichierExportCSV = new FileInfo(nomFichierStd);
                //si il y'a des erreurs bloquante, je dessynchronise les etapes suivantes
                if (ifUmSac.DsControle.FichierEnControl.NbErreurB > 0)
                    GererEtapeApresControles(false);
                else
                {
                    //si tout est bon je mets a jour la table qui contien les correspondance UM-SAC
                    _srvSa.MAJUmSAC(_srvCorrespondanceumsac.ListSA);
                    // ListSA is filled by ControleFichierUMSAC during the check above.
                    GererEtapeApresControles(true);
                }
            }
            catch (Exception erreur)
            {
                GererEtapeApresControles(false);
                TraiterErreur(erreur);
            }
        }

        /// <summary>
        /// True validates E_UMSAC. False stores ValeurNull as the import type, so the next load
        /// falls back to manual mode, clears the stay identification type, saves E_UMSAC as a new
        /// Etape with flags true and false, and validates C_PARAM. Errors go to TraiterErreur and
        /// are not rethrown, so callers can safely call this from their own catch blocks.
        /// </summary>
        private void GererEtapeApresControles(bool EtapeValide)
        {
            try
            {
                if (EtapeValide)
                {
                    _srvEtape.ValiderEtape(_etapeEnCours);
                }
                else
                {
                    _srvverpmsi.EnregistrerTypeUmSac(VerPMSISRV.TypeImportUMSAC.ValeurNull);
                    Quatevia.ENCC.AramisBase.SERVICE.Etat.EtabEnCours.IdentSej = TypeIdentSejour.NULL;
                    _srvEtape.MAJEtape(new Etape(_etapeEnCours, true, false));
                    _srvEtape.ValiderEtape(EnumEtape.C_PARAM);
                }
            }
            catch (Exception erreur)
            {
                TraiterErreur(erreur);
            }
        }
        #endregion

        /// <summary>
        /// Builds report R001 from the grid's bound SA rows and also writes one "NumUm;Numero" line
        /// per row to a CSV, e.g. "1001;S12".
        /// </summary>
        private void btnImprimer_Click(object sender, EventArgs e)
        {

            Rapport rapportSAC = new Rapport();
            rapportSAC.NumRapport = "R001";
            rapportSAC.Description = "Correspondance UM-SAC dans le cas d'une affectation manuelle";

            DataTable dt = new DataTable();
            dt.Columns.Add("UM");
            dt.Columns.Add("SAC");
            
            //Création du fichier csv
            FileInfo fiChemUMSAC = new FileInfo(_repTrav + "\\" + ConfigurationManager.AppSettings["RAPPORT_UMSAC"] + ".csv");
            StreamWriter swUMSAC = new StreamWriter(fiChemUMSAC.FullName);
            try
            {
                foreach (DataGridViewRow drv in dataGridView1.Rows)
                {
                    SA localsa = (SA)drv.DataBoundItem;
                    dt.Rows.Add(localsa.NumUm, localsa.Numero);
                    swUMSAC.WriteLine(localsa.NumUm + ";" + localsa.Numero);

                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
                return;
            }
            finally
            {
                // The writer is flushed and closed even when the loop fails; in that case the
                // return in the catch block skips the report.
                swUMSAC.Flush();
                swUMSAC.Close();
            }
            rapportSAC.DonneesRapport = dt;

            ControlerSrv ctrlSrv = new ControlerSrv();
            // Both tables are cleared so the viewer shows only this report.
            _dsControl.Tables["RAPPORTS"].Clear();
            _dsControl.Tables["DATA_RAPPORT"].Clear();
            ctrlSrv.AjouterRapportDsControl(ref _dsControl, rapportSAC);

            //Ouverture du rapport

            frmReportView ofrm = new frmReportView();
            ofrm.ModuleRapport = frmReportView.Module.EPP;
            ofrm.DataSetXml = _dsControl;
            ofrm.Nomfichierhtml = new FileInfo(_repTrav + ConfigurationManager.AppSettings["RAPPORT_UMSAC"] + ".html");
            ofrm.NomfichierCSVPerso = fiChemUMSAC;
            ofrm.NomDataTable = "DATA_RAPPORT";
            ofrm.TitreFenetre = "Correspondance UM-SAC dans le cas d'une affectation manuelle";

            // Opens the viewer without blocking (Show, not ShowDialog), owned by this control.
            ofrm.Show(this);
        
        }


    }
}
