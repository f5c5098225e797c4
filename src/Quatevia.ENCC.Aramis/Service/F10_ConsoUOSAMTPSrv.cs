/*
 * Checks a three-field, semicolon-delimited file of UO consumption per stay and per SAMT, and
 * keeps the lines that pass every check. ControleFichier reads the file line by line and records
 * each error in the shared _dsControl. After the read it flags every SAMT_SSR that no line
 * mentions. If no line failed, it passes the kept lines to Enregistrer, which drops and recreates
 * the table before one bulk insert, and it attaches a per-SAMT totals report. RecupererTous reads
 * the rows back, and its finally block always saves the control result and calls
 * ValiderEtapFichier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using System.Data;
using System.Configuration;
using Quatevia.ENCC.Aramis.DOMAINE;



namespace Quatevia.ENCC.Aramis.Service
{
    public class F10_ConsoUOSAMTPSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// Holds only the lines from the latest ControleFichier call that passed every check; that
        /// call replaces the list at its start.
        /// </summary>
        private List<ConsoUOSAMTP> _lstConsoUOSAMTP = new List<ConsoUOSAMTP>();
        public List<ConsoUOSAMTP> ListConsoUOSAMTP { get { return _lstConsoUOSAMTP; } }

        /// <summary>
        /// Returns the control dataset. The overall flag erreur becomes true as soon as one
        /// non-blank line fails, and then nothing is saved and no report is built.
        /// </summary>
        public dsControle ControleFichier(String nomfichier)
        {
            bool erreur = false;
            StreamReader myFile = null;

            _dsControl = new Quatevia.ENCC.AramisBase.SERVICE.dsControle();

            _dsControl.FichierEnControl = new Quatevia.ENCC.AramisBase.DOMAINE.FichierImport(Quatevia.ENCC.AramisBase.SERVICE.TypeFichier.F10_CONSO_UO_MT_P, nomfichier);
            _lstConsoUOSAMTP = new List<ConsoUOSAMTP>();
            // The report name comes from an app setting plus ".csv", and it lives under
            // _nomRepFichiers, as the next call's path shows.
            String nomRapport = ConfigurationManager.AppSettings["RAPPORT_CONSO_UOSAMTP"] + ".csv";

            base.VerifierFichierDetailErreurOuvert(_nomRepFichiers + nomRapport);

            try
            {
                String ligneFile = null;
                Int32 numligne = 0;
                bool erreurLigne = false;
                myFile = new StreamReader(nomfichier);
                SaSrv saSrv = new SaSrv();
                RHSSrv rhsSrv = new RHSSrv();
                // récupérer liste des SA métier

                List<SA> lstSAMetier = saSrv.RecupererSAParType(TypeSA.SAMT_SSR);
                List<String> lstSAMetUtil = new List<string>();

                // Facturation UO SAMT par SAMT
                Dictionary<String, Int32> diFacuoParSAMT = new Dictionary<String, Int32>();
                // Seeds a zero total for every SAMT number, added once even if duplicated. The
                // report can then list SAMT with no consumption, and the sum at the end of the
                // loop always finds its key.
                foreach (SA saMetier in lstSAMetier)
                {
                    if (!diFacuoParSAMT.ContainsKey(saMetier.Numero))
                        diFacuoParSAMT.Add(saMetier.Numero, 0);
                }

                // Field positions are: stay identifier, number of UO consumed, SAMT number.
                const Int32 CHAMP1 = 0;
                const Int32 CHAMP2 = 1;
                const Int32 CHAMP3 = 2;

                base.Nbligne = 0;

                while ((ligneFile = myFile.ReadLine()) != null)
                {
                    // Nbligne and numligne both count every line read, blank ones included, so
                    // error line numbers match the file. A whitespace-only line skips all checks
                    // and leaves erreur unchanged.
                    base.Nbligne++;
                    numligne++;
                    erreurLigne = false;

                    if (!string.IsNullOrEmpty(ligneFile.Trim()))
                    {
                        ConsoUOSAMTP consoUOSAMTP = new ConsoUOSAMTP();

                        // The field count is checked only when the delimiter check passes, and the
                        // field checks below run only when both pass.
                        if (!base.controledelimiteur(ligneFile))
                        {
                            base.AjouterErreurDsControl(ref _dsControl, Libelle.CG001, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, ligneFile, true, numligne);
                            erreurLigne = true;
                        }
                        else
                        {
                            if (!base.controleNombreChamp(ligneFile, 3))
                            {
                                base.AjouterErreurDsControl(ref _dsControl, Libelle.CG002, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, ligneFile, true, numligne);
                                erreurLigne = true;
                            }
                        }

                        if (!erreurLigne)
                        {

                            String[] tabchamps = ligneFile.Split(';');

                            // Runs before any field check, so the checks and the error text both
                            // see its output.
                            Utils.TransformationParametre(ref tabchamps, ref ligneFile);

                            // controle champ ident sejour
                            if (!(base.controlChampNonNull(tabchamps[CHAMP1])))
                            {
                                base.AjouterErreurDsControl(ref _dsControl, Libelle.CG006, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, ligneFile, true, numligne);
                                erreurLigne = true;
                            }
                            else
                            {
                                // The stay identifier must match at least one RHS of the current
                                // establishment. Only the first match's Id is kept.
                                List<RHS> lstRHS = rhsSrv.RecupererRHS(Etat.EtabEnCours.IdentSej, tabchamps[CHAMP1]);
                                if (lstRHS.Count <= 0)
                                {
                                    base.AjouterErreurDsControl(ref _dsControl, Libelle.CG007, Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG007, ligneFile, true, numligne);
                                    erreurLigne = true;
                                }
                                else
                                {
                                    consoUOSAMTP.IdentifiantSejour = tabchamps[CHAMP1];
                                    consoUOSAMTP.IdRHSCorresp = lstRHS[0].Id;
                                }
                            }

                            // controle champ nbre UO conso
                            if (!(base.controlChampNonNull(tabchamps[CHAMP2])))
                            {
                                base.AjouterErreurDsControl(ref _dsControl, Libelle.F10_C08, Controle.LIB_F10_C08, ligneFile, true, numligne);
                                erreurLigne = true;
                            }
                            else
                            {
                                if (!base.controlInteger(tabchamps[CHAMP2]))
                                {
                                    base.AjouterErreurDsControl(ref _dsControl, Libelle.F10_C08, Controle.LIB_F10_C08, ligneFile, true, numligne);
                                    erreurLigne = true;
                                }
                                else
                                {
                                    // Zero and negative counts are rejected: for example, "0" or
                                    // "-3" gives F10_C08, the same code as an empty or non-integer
                                    // value. The value is still stored on the object, but the line
                                    // is not kept.
                                    if (System.Convert.ToInt32(tabchamps[CHAMP2]) == 0 || System.Convert.ToInt32(tabchamps[CHAMP2]) < 0)
                                    {
                                        base.AjouterErreurDsControl(ref _dsControl, Libelle.F10_C08, Controle.LIB_F10_C08, ligneFile, true, numligne);
                                        erreurLigne = true;
                                    }
                                    consoUOSAMTP.NombreUOConso = System.Convert.ToInt32(tabchamps[CHAMP2]);
                                }
                            }

                            // controle champ num SAMT
                            if (base.controlChampNonNull(tabchamps[CHAMP3]))
                            {
                                // contrôler dans la liste des SAMT
                                Boolean trouve = false;
                                // This is an exact, case-sensitive string comparison against the
                                // SAMT_SSR numbers.
                                foreach (SA saMetier in lstSAMetier)
                                {
                                    if (saMetier.Numero == tabchamps[CHAMP3])
                                        trouve = true;
                                }
                                if (!trouve)
                                {
                                    base.AjouterErreurDsControl(ref _dsControl, Libelle.F10_C05, Controle.LIB_F10_C05, ligneFile, true, numligne);
                                    erreurLigne = true;
                                }
                                else
                                    consoUOSAMTP.NumeroSAMT = tabchamps[CHAMP3];

                                // The number is recorded as used even when it is unknown or
                                // another field of the line failed, so the coverage check after
                                // the loop counts it as present.
                                lstSAMetUtil.Add(tabchamps[CHAMP3]);
                            }
                            else
                            {
                                base.AjouterErreurDsControl(ref _dsControl, Libelle.F10_C07, Controle.LIB_F10_C07, ligneFile, true, numligne);
                                erreurLigne = true;
                            }

                            if (!erreurLigne)
                            {
                                _lstConsoUOSAMTP.Add(consoUOSAMTP);

                                // With no error on the line, NumeroSAMT was found in lstSAMetier,
                                // so its key exists. For example, two lines for the same SAMT with
                                // 3 and 5 UO give a total of 8.
                                diFacuoParSAMT[consoUOSAMTP.NumeroSAMT] = diFacuoParSAMT[consoUOSAMTP.NumeroSAMT] + consoUOSAMTP.NombreUOConso;
                            }


                        }
                        // Once true, erreur stays true for the rest of the file.
                        erreur = erreur ? true : erreurLigne;
                    }
                }
                //vérifier qu'on a bien les SAMT
                foreach (SA saMetier in lstSAMetier)
                {
                    // Each SAMT_SSR that no non-blank line mentions gets F10_C06, with the SAMT
                    // number as text and the last line number. erreur is not set here, so missing
                    // SAMT do not block saving.
                    Boolean trouve = false;
                    foreach (String samtUtilisee in lstSAMetUtil)
                    {
                        if (saMetier.Numero == samtUtilisee)
                            trouve = true;
                    }
                    if (!trouve)
                    {
                        base.AjouterErreurDsControl(ref _dsControl, Libelle.F10_C06, Controle.LIB_F10_C06, saMetier.Numero, false, numligne);
                    }
                }


                // Saving and the report happen only when every non-blank line passed.
                if (!erreur)
                {
                    // Enregistrement des données
                    Enregistrer(_lstConsoUOSAMTP);

                    // Elaboration du rapport associé
                    Rapport rap = new Rapport();
                    rap.NumRapport = "R010";
                    rap.Description = "Nombre d'UO par SA métier";

                    DataTable dtRapport = new DataTable();
                    dtRapport.Columns.Add("SA métier");
                    dtRapport.Columns.Add("Libellé SA");
                    dtRapport.Columns.Add("nombre d'UO");
                    // Builds one row per seeded SAMT, zero totals included. The name is looked up
                    // by number, and if numbers repeat, the last matching name wins.
                    foreach (String numSA in diFacuoParSAMT.Keys)
                    {
                        String libelle = "";
                        foreach (SA saMetier in lstSAMetier)
                        {
                            if (saMetier.Numero == numSA)
                                libelle = saMetier.Nom;
                        }

                        dtRapport.Rows.Add(new Object[] { numSA, libelle, diFacuoParSAMT[numSA] });
                    }

                    rap.DonneesRapport = dtRapport;

                    base.AjouterRapportDsControl(ref _dsControl, rap);


                }


            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is swallowed after marking erreur, so the method still
                // returns _dsControl.
                erreur = true;
            }
            catch (Exception ex)
            {
                erreur = true;
                // Any other failure, including one from Enregistrer, is wrapped and rethrown after
                // erreur is set, and the finally block still runs.
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Runs on success, cancel and failure alike. It saves the control result with the
                // final erreur and line count, closes the reader, and then validates the file
                // step.
                base.EnregistrerDsControl(_dsControl, erreur, base.Nbligne, nomRapport);
                if (myFile != null) myFile.Close();

                ValiderEtapFichier();
            }

            return _dsControl;
        }

        /// <summary>
        /// Replaces the whole table content: the table is dropped and recreated, and each item is
        /// mapped to a four-column Format row. Every failure, including a false return from the
        /// insert, reaches the caller as an AramisException.
        /// </summary>
        public void Enregistrer(List<ConsoUOSAMTP> lstConsoUOSAMTP)
        {
            try
            {
                CreationTableConsoUOSAMTP();
                List<Format> lstLignesAInserer = new List<Format>();

                foreach (ConsoUOSAMTP consouosamtp in lstConsoUOSAMTP)
                {
                    Format ligneInserer = new Format();

                    ligneInserer.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, System.Data.DbType.String, consouosamtp.IdentifiantSejour, null));
                    ligneInserer.ChampFormat.Add(new ChampFormat("NombreUO", 0, 0, System.Data.DbType.Int32, consouosamtp.NombreUOConso, null));
                    ligneInserer.ChampFormat.Add(new ChampFormat("NumeroSAMTP", 0, 0, System.Data.DbType.String, consouosamtp.NumeroSAMT, null));
                    ligneInserer.ChampFormat.Add(new ChampFormat("IdRHS", 0, 0, System.Data.DbType.Int32, consouosamtp.IdRHSCorresp, null));
                    lstLignesAInserer.Add(ligneInserer);
                }

                // A single Insertion call covers all rows. A false result becomes an exception
                // that the catch below wraps.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CONSOSAMTP, lstLignesAInserer))
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CONSOSAMTP));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrer");
            }
        }

        /// <summary>
        /// Drops the table if it exists, so each save starts from an empty table. A false return
        /// from creation is turned into a wrapped exception.
        /// </summary>
        private void CreationTableConsoUOSAMTP()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSAMTP))
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOSAMTP));

                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CONSOSAMTP))
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CONSOSAMTP));
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableConsoUOSAMTP");
            }
        }

        /// <summary>
        /// Returns an empty list when the table does not exist, for example before any successful
        /// save.
        /// </summary>
        public List<ConsoUOSAMTP> RecupererTous()
        {

            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSAMTP))
                    return TransformeEnListConsouosamtp(Etat.BaseEtab.Selection(RequeteSSR.SELECT_CONSOSAMTP));
                else
                    return new List<ConsoUOSAMTP>();
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTous");
            }
        }

        /// <summary>
        /// Reads the columns by position as Id, stay identifier, UO count, SAMT number and RHS id,
        /// so the order of SELECT_CONSOSAMTP must match. Any conversion failure is wrapped in an
        /// AramisException.
        /// </summary>
        private List<ConsoUOSAMTP> TransformeEnListConsouosamtp(List<List<object>> list)
        {
            List<ConsoUOSAMTP> lstConsouosamtp = new List<ConsoUOSAMTP>();
            try
            {
                foreach (List<object> lstRubrique in list)
                {
                    ConsoUOSAMTP consouosamtp = new ConsoUOSAMTP();

                    consouosamtp.Id = System.Convert.ToInt32(lstRubrique[0]);
                    consouosamtp.IdentifiantSejour = System.Convert.ToString(lstRubrique[1]);
                    consouosamtp.NombreUOConso = System.Convert.ToInt32(lstRubrique[2]);
                    consouosamtp.NumeroSAMT = System.Convert.ToString(lstRubrique[3]);
                    consouosamtp.IdRHSCorresp = System.Convert.ToInt32(lstRubrique[4]);
                    lstConsouosamtp.Add(consouosamtp);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformeEnListConsouosamtp");
            }

            return lstConsouosamtp;
        }

    }
}
