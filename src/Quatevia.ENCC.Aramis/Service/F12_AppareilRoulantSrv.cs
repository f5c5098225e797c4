/*
 * Reads a file of stay identifiers, one field per line, and checks each line in order: field
 * count, non-empty value, a matching RHS record, no duplicate, and the presence of SA 936612 among
 * the specific SAs. Lines that pass become AppareilRoulant objects. Only when no line fails are
 * they written through Enregistrer, which recreates the table, and an R014 count report is
 * attached. In every case the finally block writes the control results and calls
 * ValiderEtapFichier. RecupererTous reads the saved table back, so it reflects the last successful
 * import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using System.Data;

namespace Quatevia.ENCC.Aramis.Service
{
    public class F12_AppareilRoulantSrv : FichierEntreeSSRSrv
    {
        #region Propriétés

        /// <summary>
        /// Replaced at the start of each ControleFichier call. It holds every line that passed its
        /// own checks, even when other lines failed and nothing was saved.
        /// </summary>
        private List<DOMAINE.AppareilRoulant> _lstAppareilRoulant = new List<DOMAINE.AppareilRoulant>();

        /// <summary>
        /// Récupère la liste des appareils roulants du fichier
        /// </summary>
        public List<DOMAINE.AppareilRoulant> ListAppareilRoulant
        {
            get { return _lstAppareilRoulant; }
        }
        #endregion

        #region Contrôle

        /// <summary>
        /// Returns the control dataset with one entry per rejected line. When every non-blank line
        /// passes, it also carries the R014 report and the rows have been saved.
        /// </summary>
        public dsControle ControleFichier(string nomfichier)
        {
            StreamReader strfic = null;
            bool boolControleErreur = false;
            _dsControl = new dsControle();
            // 12 is passed to FichierImport as this file's number.
            _dsControl.FichierEnControl = new FichierImport(12, nomfichier);

            _lstAppareilRoulant = new List<DOMAINE.AppareilRoulant>();
            string strNomFichierSortie = ConfigurationManager.AppSettings["RAPPORT_APPAREILROULANT"] + ".csv";
            // The report path is checked before any line is read; EnregistrerDsControl later
            // receives the same file name.
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + strNomFichierSortie);

            try
            {
                // Ouverture du fichier

                string strLigneEnCours = null;
                // Incremented alongside Nbligne for every line, blank ones included, so error line
                // numbers match the physical file lines.
                int nbLigne = 0;
                bool boolEnErreur = false;

                strfic = new StreamReader(nomfichier);

                // Counts accepted lines; its final value is the single figure in the R014 report.
                int cpt = 0;

                // Identifiers already seen in this file, used for the duplicate check.
                List<string> listVerif = new List<string>();
                RHSSrv rhsSrv = new RHSSrv();
                Nbligne = 0;

                //on recupère les lignes une par une
                while ((strLigneEnCours = strfic.ReadLine()) != null)
                {
                    Nbligne += 1;
                    nbLigne++;
                    boolEnErreur = false;

                    // Blank or whitespace-only lines are skipped but still counted, keeping later
                    // line numbers aligned.
                    if (!string.IsNullOrEmpty(strLigneEnCours.Trim()))
                    {
                        #region Contrôle ligne
                        DOMAINE.AppareilRoulant AppareilRoulant = new DOMAINE.AppareilRoulant();

                        //Contrôle de voir si la ligne à bien 1 champs
                        if (!controleNombreChamp(strLigneEnCours, 1))
                        {
                            // A line with a field count other than one is reported as CG002 and
                            // skips all content checks.
                            AjouterErreurDsControl(ref _dsControl, "CG002", AramisBase.SERVICE.Controle.LIB_CG002, strLigneEnCours, true, nbLigne);
                            boolEnErreur = true;
                        }
                        #endregion

                        #region Transformation lignefichier dans Objet Métier

                        if (!boolEnErreur)
                        {
                            // Only param[0] is used afterwards.
                            string[] param = strLigneEnCours.Split(';');
                            Utils.TransformationParametre(ref param, ref strLigneEnCours);

                            // Controle du contenu du fichier
                            #region CG006 Champs obligatoire non vide
                            if (!controlChampNonNull(param[0]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG006", AramisBase.SERVICE.Controle.LIB_CG006, strLigneEnCours, true, nbLigne);
                                boolEnErreur = true;
                            }
                            else
                            {
                                // The lookup uses the establishment's configured identifier type.
                                // If it returns no RHS, the line is rejected as CG007.
                                List<DOMAINE.RHS> listRHS = rhsSrv.RecupererRHS(Etat.EtabEnCours.IdentSej, param[0]);
                                if (listRHS.Count <= 0)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG007", AramisBase.SERVICE.Controle.LIB_CG007, strLigneEnCours, true, nbLigne);
                                    boolEnErreur = true;
                                }
                                else
                                {
                                    AppareilRoulant.Identifiantsejour = param[0];
                                    // When several RHS match, the Id of the first one returned is
                                    // kept.
                                    AppareilRoulant.IdRHSCorresp = listRHS[0].Id;
                                }
                            }
                            #endregion

                            #region F12-C01 Contrôle d'unicité : "Doublon identifiant séjour"
                            if (!boolEnErreur)
                            {
                                // The first occurrence of an identifier is accepted and later ones
                                // are flagged. For example, lines A, B, A make only the third line
                                // an F12-C01 error.
                                if (listVerif.Contains(param[0]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F12-C01", Controle.LIB_F12_C01, strLigneEnCours, true, nbLigne);
                                    boolEnErreur = true;
                                }
                                listVerif.Add(param[0]);
                            }
                            #endregion

                            #region F12-C02 Contrôle d'appartenance : "Activité facturable exceptionnelle – 6.6.44 : Prestation supplémentaire : médicaments facturables en sus - 1. L – Appareil roulant individuel au-delà de 2 ans - 936612"
                            if (!boolEnErreur)
                            {
                                // The SA list is fetched again for each line. The test does not
                                // depend on the line's content, so either every line reaching it
                                // fails F12-C02 or none does.
                                SaSrv saSrv = new SaSrv();
                                List<SA> listSA = saSrv.RecupererSAParType(Quatevia.ENCC.AramisBase.DOMAINE.TypeSA.SA_SPECIFIQUE);
                                bool bFound = false;
                                foreach(SA sa in listSA)
                                {
                                    if(sa.Numero == "936612")
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }

                                if(!bFound)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F12-C02", Controle.LIB_F12_C02, strLigneEnCours, true, nbLigne);
                                    boolEnErreur = true;
                                }
                            }
                            #endregion
                        }
                        #endregion

                        // Only lines with no error reach the list and the counter.
                        if (!boolEnErreur)
                        {
                            _lstAppareilRoulant.Add(AppareilRoulant);
                            cpt++;
                        }
                        // Accumulates across lines, so a single failing line marks the whole file
                        // as rejected.
                        boolControleErreur = boolControleErreur || boolEnErreur;
                    }
                }
                // Saving and the R014 report both require every line to have passed.
                if (!boolControleErreur)
                {
                    Enregistrer(_lstAppareilRoulant);

                    Rapport Rapport = new Rapport();
                    Rapport.NumRapport = "R014";
                    Rapport.Description = "Nombre de séjours ayant bénéficié d'un appareil roulant";
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Nombre de séjours");
                    // One row holding the accepted count; for example, three accepted lines give a
                    // single row "3".
                    dt.Rows.Add(cpt);
                    Rapport.DonneesRapport = dt;
                    AjouterRapportDsControl(ref _dsControl, Rapport);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // Cancellation is not rethrown. The method returns the dataset, and the finally
                // block records it as rejected.
                boolControleErreur = true;
            }
            catch (Exception err)
            {
                // Any other failure is wrapped and rethrown after the finally block has recorded
                // the results and closed the reader.
                boolControleErreur = true;
                throw new AramisException(err, "ControleFichier");
            }
            finally
            {
                // On regarde si le controle comporte des erreurs et si il comporte des avertissements
                EnregistrerDsControl(_dsControl, boolControleErreur, Nbligne, strNomFichierSortie);
                if (strfic != null)
                {
                    strfic.Close();
                }
                // Called whether the control passed, was cancelled or threw.
                ValiderEtapFichier();
            }

            return _dsControl;
        }
        #endregion


        #region Import

        /// <summary>
        /// Recreates the table, then inserts one row per object, with the stay identifier and the
        /// matched RHS Id. Any failure is wrapped as an AramisException.
        /// </summary>
        public void Enregistrer(List<DOMAINE.AppareilRoulant> lstAppareilRoulant)
        {
            try
            {
                // Dropping the existing table first means it only ever holds the latest import.
                this.CreationTableAppareilRoulant();

                List<Format> listFormat = new List<Format>();
                foreach (DOMAINE.AppareilRoulant appareilroulant in lstAppareilRoulant)
                {
                    Format form = new Format();
                    form.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, System.Data.DbType.String, appareilroulant.Identifiantsejour));
                    // Stored as Int32, matching the Convert.ToInt32 read in
                    // TransformeEnListeAppareilRoulant.
                    form.ChampFormat.Add(new ChampFormat("IdRHS", 0, 0, System.Data.DbType.Int32,appareilroulant.IdRHSCorresp));
                    listFormat.Add(form);
                }

                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_APPAREIL_ROULANT, listFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_APPAREIL_ROULANT));
                }
            }
            catch (Exception err)
            {
                throw new AramisException(err, "Enregistrer");
            }
        }

        /// <summary>
        /// Drops the table if present, then creates it. Only a creation failure raises an error.
        /// </summary>
        private void CreationTableAppareilRoulant()
        {
            try
            {
                // Si existe supprimer
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_APPAREILROULANT))
                {
                    // The result of the drop is not checked; only the creation below can raise an
                    // error.
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_APPAREILROULANT));
                }

                // Créer
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_APPAREILROULANT))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_APPAREILROULANT));
                }
            }
            catch (Exception err)
            {
                throw new AramisException(err, "CreationTableAppareilRoulant");
            }
        }

        #endregion

        #region Sélection
        /// <summary>
        /// sélection des appareils roulants
        /// </summary>
        /// <returns></returns>
        public List<DOMAINE.AppareilRoulant> RecupererTous()
        {
            try
            {
                // A missing table yields an empty list rather than a query error, for example
                // before any file has been imported.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_APPAREILROULANT))
                {
                    return TransformeEnListeAppareilRoulant(Etat.BaseEtab.Selection(RequeteSSR.SELECT_APPAREILROULANT));
                }
                else
                {
                    return new List<DOMAINE.AppareilRoulant>();
                }
            }
            catch (Exception err)
            {
                throw new AramisException(err, "RecupererTous");
            }
        }
        /// <summary>
        /// Transforme en liste de appareils roulants
        /// </summary>
        /// <param name="list">liste venant de la requete</param>
        /// <returns></returns>
        private List<DOMAINE.AppareilRoulant> TransformeEnListeAppareilRoulant(List<List<object>> list)
        {
            List<DOMAINE.AppareilRoulant> listAppareilRoulant = new List<DOMAINE.AppareilRoulant>();
            try
            {
                // Columns are read by position: 0 is the row Id, 1 the stay identifier and 2 the
                // RHS Id. The select query must return them in that order.
                foreach (List<object> table in list)
                {
                    DOMAINE.AppareilRoulant APBD = new DOMAINE.AppareilRoulant();
                    APBD.Id = Convert.ToInt32(table[0]);
                    APBD.Identifiantsejour = table[1].ToString();
                    APBD.IdRHSCorresp = Convert.ToInt32(table[2]);
                    listAppareilRoulant.Add(APBD);
                }
                return listAppareilRoulant;
            }
            catch (Exception err)
            {
                throw new AramisException(err, "TransformeEnListeAppareilRoulant");
            }
        }
        #endregion
    }
}
