/*
 * Imports a weekly SIIPS consumption file for the establishment and checks each line against the
 * SA and RHS data already in the base. The accepted lines are written to a table that is rebuilt
 * on each import. ControleFichier reads the file line by line, records every failed check in a
 * dsControle, collects valid lines in _lstConsoSIIPSSAC, and builds a set of keys that a final
 * pass compares with every RHS of the establishment. Only when no line and no RHS raised an error
 * does it call Enregistrer, which recreates the table through CreationTableConsoSIIPS and inserts
 * the rows. RecupererTous and TransformeEnListConsoSIIPSSAC read the table back by column
 * position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Configuration;

using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using System.Data;



namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Couche service Fichier 9 Conso SIIPS SAC
    /// </summary>
    public class F09_ConsoSIIPSSACSrv : FichierEntreeSSRSrv
    {
        # region Test attributs et prop
        /// <summary>
        /// Replaced by a new list at the start of each ControleFichier call. After a run it holds
        /// only the lines that passed every blocking check, even when the import as a whole was
        /// refused.
        /// </summary>
        private List<ConsoSIIPSSAC> _lstConsoSIIPSSAC = new List<ConsoSIIPSSAC>();
        /// <summary>
        /// Returns the field itself, not a copy, so a caller sees the list rebuilt by the latest
        /// ControleFichier call.
        /// </summary>
        public List<ConsoSIIPSSAC> ListConsoSIIPSSAC { get { return _lstConsoSIIPSSAC; } }

        #endregion

        #region Methode

        /// <summary>
        /// Permet de contrôler le fichier
        /// </summary>
        /// <param name="nomfichier"></param>
        /// <returns></returns>
        public dsControle ControleFichier(string nomfichier)
        {
            StreamReader fichierEntree = null;
            // erreurLigne flags the current line and is reset at the bottom of the loop. hasError
            // accumulates over the whole file and the final RHS pass, and decides both whether
            // rows are inserted and the status given to the report.
            bool erreurLigne = false;
            bool hasError = false;

            // A fresh control set and file descriptor are made on each call, so errors from an
            // earlier file never reach this report.
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(9, nomfichier);

            _lstConsoSIIPSSAC = new List<ConsoSIIPSSAC>();
            // The report name is the RAPPORT_CONSO_SIIPS app setting with ".csv" appended; if the
            // setting is missing, the null concatenates to just ".csv".
            string pathRapport = ConfigurationManager.AppSettings["RAPPORT_CONSO_SIIPS"] + ".csv";

            // Called before the try block, so anything it throws skips the finally: no report is
            // written and no input is opened.
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + pathRapport);
            try
            {
                String ligneCourante = null;
                int numLigne = 0;

                fichierEntree = new StreamReader(nomfichier);

                SaSrv saSrv = new SaSrv();
                RHSSrv rhsSrv = new RHSSrv();
                // Every RHS of the establishment, loaded once for the coverage pass after the
                // loop. lstRHsConso below only ever holds the RHS of the current stay.
                List<RHS> lstRhsEtab = rhsSrv.RecupererTousRHS();
                List<RHS> lstRHsConso = new List<RHS>();
                List<string> lstcleRhsSac = new List<string>();
                // Holds the last uppercased stay identifier so RecupererRHS runs only when it
                // changes. Lines for stays A, A, B, A cause three lookups, not four.
                string identsejbefore = "";

                // Positions in a ';'-separated line: 0 stay, 1 UM, 2 date, 3 presence pattern, 4
                // to 6 the three point values. The checks below run in a different order: stay,
                // UM, presence, date, then points.
                int numChpIdentSejDansFichier = 0;
                int numChpDatePrestDansFichier = 2;
                int numChpNumUMDansFichier = 1;
                int numChpPresHWEDansFichier = 3;
                int numChpptBaseDansFichier = 4;
                int numChpptTechniqueDansFichier = 5;
                int numChpptRelationelDansFichier = 6;



                // Nbligne counts every line read, blank ones included, and goes to the report in
                // the finally; numLigne carries the same value into each error entry.
                base.Nbligne = 0;
                while ((ligneCourante = fichierEntree.ReadLine()) != null)
                {
                    base.Nbligne += 1;
                    numLigne += 1;

                    ConsoSIIPSSAC conso = new ConsoSIIPSSAC();

                    // Blank or whitespace-only lines are skipped without an error and add nothing
                    // to the list or the key set.
                    if (!string.IsNullOrEmpty(ligneCourante.Trim()))
                    {
                        // The structural checks come first. The line is split and indexed at fixed
                        // positions 0 to 6 only after it passed the delimiter check and the field
                        // count of 7.
                        if (!base.controledelimiteur(ligneCourante))
                        {
                            base.AjouterErreurDsControl(ref _dsControl,
                                "CG001",
                                AramisBase.SERVICE.Controle.LIB_CG001, ligneCourante, true, numLigne);
                            erreurLigne = true;
                        }
                        else if (!base.controleNombreChamp(ligneCourante, 7))
                        {
                            base.AjouterErreurDsControl(ref _dsControl,
                                "CG002",
                                AramisBase.SERVICE.Controle.LIB_CG002,
                                ligneCourante, true, numLigne);
                            erreurLigne = true;
                        }

                        //>> Si erreur on arrete les controles si besoin
                        if (erreurLigne)
                        {
                            // Ne rien faire
                        }
                        else
                        {
                            // TransformationParametre receives both the split fields and the raw
                            // line by ref, so every later check and every error text uses whatever
                            // it leaves behind.
                            string[] valeursChamps = ligneCourante.Split(';');
                            Utils.TransformationParametre(ref valeursChamps, ref ligneCourante);

                            #region Controle Identifiant séjour
                            //C1 champ non null
                            if (!base.controlChampNonNull(valeursChamps[numChpIdentSejDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                           "CG006",
                                           AramisBase.SERVICE.Controle.LIB_CG006,
                                           ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                // Identifiers are compared and looked up uppercased, so "ab1"
                                // followed by "AB1" reuses the same RHS list.
                                if (identsejbefore != valeursChamps[numChpIdentSejDansFichier].ToUpper())
                                {
                                    lstRHsConso = rhsSrv.RecupererRHS(Etat.EtabEnCours.IdentSej, valeursChamps[numChpIdentSejDansFichier].ToUpper());
                                    identsejbefore = valeursChamps[numChpIdentSejDansFichier].ToUpper();
                                }

                                // A stay with no RHS is a blocking error. IdentifiantSejour is
                                // then left unset, which also keeps the key check further down
                                // from running for this line.
                                if (lstRHsConso.Count <= 0)
                                {
                                    base.AjouterErreurDsControl(ref _dsControl,
                                              "CG007",
                                              AramisBase.SERVICE.Controle.LIB_CG007,
                                              ligneCourante, true, numLigne);
                                    erreurLigne = true;
                                }
                                else
                                {
                                    conso.IdentifiantSejour = valeursChamps[numChpIdentSejDansFichier].ToUpper();
                                }
                            }

                            // The UM is checked whatever the stay result was, so one line can
                            // collect several errors in the report.
                            if (!base.controlChampNonNull(valeursChamps[numChpNumUMDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                          "F9-C01",
                                          Controle.LIB_F9_C01,
                                          ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                string numsac = string.Empty;
                                // The UM is resolved to an SA of the current FINESS. A null SA and
                                // an SA with an empty Numero both end as F9-C02 and leave NumeroUM
                                // unset.
                                SA sa = saSrv.RecupererSAParUM(Etat.EtabEnCours.FINESS, valeursChamps[numChpNumUMDansFichier], false);

                                if (sa != null)
                                {
                                    numsac = sa.Numero;
                                }
                                if (!string.IsNullOrEmpty(numsac))
                                {
                                    conso.NumeroUM = valeursChamps[numChpNumUMDansFichier];
                                    conso.NumSACCorresp = numsac;
                                }
                                else
                                {
                                    base.AjouterErreurDsControl(ref _dsControl,
                                         "F9-C02",
                                         Controle.LIB_F9_C02,
                                         ligneCourante, true, numLigne);
                                    erreurLigne = true;
                                }

                            }
                            #endregion

                            #region Controle sur present en USM
                            // The pattern accepts exactly seven characters, each 0 or 1, such as
                            // 1111100. This is the only error passed false instead of true, and
                            // erreurLigne is not set, so a bad pattern does not keep the line out.
                            // The value is still stored just below.
                            if (!System.Text.RegularExpressions.Regex.IsMatch(valeursChamps[numChpPresHWEDansFichier], "^([01]{7})$"))
                                base.AjouterErreurDsControl(ref _dsControl,
                                      "F9-C14",
                                      Controle.LIB_F9_C14,
                                      ligneCourante, false, numLigne);



                            conso.JoursPresences = valeursChamps[numChpPresHWEDansFichier];
                            #endregion

                            #region Controle sur socle
                            //C1 champ non null
                            if (!base.controlChampNonNull(valeursChamps[numChpDatePrestDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                      "F9-C03",
                                      Controle.LIB_F9_C03,
                                      ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else if (!base.controlDate(valeursChamps[numChpDatePrestDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                         "CG003",
                                         AramisBase.SERVICE.Controle.LIB_CG003,
                                         ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                // The date field, already accepted by controlDate, is cut as two,
                                // two and four characters and rebuilt with slashes as dd/MM/yyyy
                                // before Convert.ToDateTime.
                                conso.Date = Convert.ToDateTime(valeursChamps[numChpDatePrestDansFichier].Substring(0, 2) + "/" + valeursChamps[numChpDatePrestDansFichier].Substring(2, 2) + "/" + valeursChamps[numChpDatePrestDansFichier].Substring(4, 4));
                                // Only lines dated on a Monday are accepted. A non-Monday line
                                // still goes through the key check below, because setting the flag
                                // does not skip it.
                                if (conso.Date.DayOfWeek != DayOfWeek.Monday)
                                {
                                    base.AjouterErreurDsControl(ref _dsControl,
                                      "F9-C10",
                                      Controle.LIB_F9_C10,
                                      ligneCourante, true, numLigne);
                                    erreurLigne = true;
                                }
                                // Controle la cle unique
                                // Ident Sejour / NumUM / PrestationWE / PrestationHWE
                                if (base.controlChampNonNull(conso.IdentifiantSejour) && base.controlChampNonNull(conso.NumeroUM)
                                     && base.controlChampNonNull(conso.JoursPresences))
                                {
                                    conso.NumeroSemaine = Utils.CalculNumSem(valeursChamps[numChpDatePrestDansFichier]);
                                    bool isNotIdenticalSemaine = false;
                                    RHS rhsIdentique = null;
                                    // Scans the RHS of the current stay for the same UM and for a
                                    // NumeroSemaine starting with the week padded to two digits
                                    // (week 5 gives "05"). A mismatch sets the flag but keeps
                                    // scanning; a later exact match clears it and stops. F9-C11
                                    // therefore fires only when no RHS of that UM and week
                                    // matches.
                                    foreach (RHS rhs in lstRHsConso)
                                    {
                                        if (rhs.NumUm == conso.NumeroUM)
                                        {
                                            if (rhs.NumeroSemaine.StartsWith(conso.NumeroSemaine.ToString().PadLeft(2, '0')))
                                            {
                                                // The presence field must equal JourneeHWE followed
                                                // by JourneeWE. For example, "1111100" matches an
                                                // RHS with JourneeHWE "11111" and JourneeWE "00".
                                                if (rhs.JourneeHWE + rhs.JourneeWE != valeursChamps[numChpPresHWEDansFichier])
                                                { isNotIdenticalSemaine = true; }
                                                else { isNotIdenticalSemaine = false; rhsIdentique = rhs; break; }
                                            }
                                        }
                                    }
                                    if (isNotIdenticalSemaine || rhsIdentique == null)
                                    {
                                        base.AjouterErreurDsControl(ref _dsControl,
                                          "F9-C11",
                                          Controle.LIB_F9_C11,
                                          ligneCourante, true, numLigne);
                                        erreurLigne = true;
                                    }
                                    else
                                    {
                                        // The matched RHS id is kept so the row can be tied back
                                        // to its RHS in the table.
                                        conso.IdRhsCorresp = rhsIdentique.Id;
                                        // The key stay|UM|week|presence must be unique within the
                                        // file, and a repeat is F9-C12. The coverage pass after
                                        // the loop builds the same format from each RHS.
                                        string cleRhsSac = conso.IdentifiantSejour + "|" + conso.NumeroUM + "|" + conso.NumeroSemaine + "|" + conso.JoursPresences; ;
                                        if (!lstcleRhsSac.Contains(cleRhsSac))
                                        {
                                            lstcleRhsSac.Add(cleRhsSac);
                                        }
                                        else
                                        {
                                            base.AjouterErreurDsControl(ref _dsControl,
                                              "F9-C12",
                                              Controle.LIB_F9_C12,
                                              ligneCourante, true, numLigne);
                                            erreurLigne = true;
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Points
                            //C1 champ non null
                            if (!base.controlChampNonNull(valeursChamps[numChpptBaseDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                       "F9-C04",
                                       Controle.LIB_F9_C04,
                                       ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else if (!base.controlechamp(new ChampFormat("", 0, 0, DbType.Int32, valeursChamps[numChpptBaseDansFichier], @"^(1|4|10|20)$")))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                           "F9-C05",
                                           Controle.LIB_F9_C05,
                                           ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                conso.PointSIIPSBase = Convert.ToInt32(valeursChamps[numChpptBaseDansFichier]);
                            }

                            //C1 champ non null
                            if (!base.controlChampNonNull(valeursChamps[numChpptTechniqueDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                       "F9-C06",
                                       Controle.LIB_F9_C06,
                                       ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else if (!base.controlechamp(new ChampFormat("", 0, 0, DbType.Int32, valeursChamps[numChpptTechniqueDansFichier], @"^(1|4|10|20)$")))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                           "F9-C07",
                                           Controle.LIB_F9_C07,
                                           ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                conso.PointSIIPSTechnique = Convert.ToInt32(valeursChamps[numChpptTechniqueDansFichier]);
                            }

                            //C1 champ non null
                            if (!base.controlChampNonNull(valeursChamps[numChpptRelationelDansFichier]))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                       "F9-C08",
                                       Controle.LIB_F9_C08,
                                       ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else if (!base.controlechamp(new ChampFormat("", 0, 0, DbType.Int32, valeursChamps[numChpptRelationelDansFichier], @"^(1|4|10|20)$")))
                            {
                                base.AjouterErreurDsControl(ref _dsControl,
                                           "F9-C09",
                                           Controle.LIB_F9_C09,
                                           ligneCourante, true, numLigne);
                                erreurLigne = true;
                            }
                            else
                            {
                                conso.PointSIIPSRelationel = Convert.ToInt32(valeursChamps[numChpptRelationelDansFichier]);
                            }
                            #endregion
                        }

                        //>> Ajout si OK
                        if (erreurLigne)
                        {
                            // si il existe pas on va pas plus loin
                        }
                        else
                        {
                            // A line is kept only when every blocking check passed; an F9-C14
                            // alone does not block it.
                            _lstConsoSIIPSSAC.Add(conso);
                        }

                    }
                    // One failed line is enough to mark the whole file as failed, which later
                    // stops the insert.
                    if (erreurLigne == true)
                    { hasError = true; }
                    erreurLigne = false;
                }

                // i counts down from 0, so each F9-C13 gets a negative position (-1, -2, ...) that
                // cannot collide with a real file line number.
                int i = 0;
                // Coverage pass: each RHS of the establishment must be matched by an accepted
                // consumption line. Any RHS whose key is missing from lstcleRhsSac is F9-C13 and
                // fails the import.
                foreach (RHS rhs in lstRhsEtab)
                {
                    // The identifier chosen depends on the establishment's identifier type:
                    // NumSejourPMSI takes NumsejourSSR, NumSejInterne takes
                    // NumsejourInterneAramis, and any other type keeps NumAdministratif.
                    string identsej = rhs.NumAdministratif;

                    if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejourPMSI)
                    {
                        identsej = rhs.NumsejourSSR;
                    }
                    else if (Etat.EtabEnCours.IdentSej == TypeIdentSejour.NumSejInterne)
                    {
                        identsej = rhs.NumsejourInterneAramis;
                    }
                    // Only the first two characters of NumeroSemaine are converted to an int, so
                    // "05" gives 5 in the key. The key built in the loop must print its week the
                    // same way for the two keys to meet.
                    int numsem = Convert.ToInt32(rhs.NumeroSemaine.Substring(0, 2));

                    // The error text built below replaces a file line in the report, since there
                    // is no line to quote for a missing RHS.
                    string cle = identsej + "|" + rhs.NumUm + "|" + numsem + "|" + rhs.JourneeHWE + rhs.JourneeWE;
                    if (!lstcleRhsSac.Contains(cle))
                    {
                        i--;
                        base.AjouterErreurDsControl(ref _dsControl,
                            "F9-C13",
                            Controle.LIB_F9_C13,
                            "Ident. séjour : " + identsej + ", UM : " + rhs.NumUm + ", N° semaine : " + numsem + ", journées de présence : " + rhs.JourneeHWE + rhs.JourneeWE, true, i);
                        hasError = true;
                    }
                }

                // The base is written only when no line and no RHS raised an error, so one bad
                // line rejects the whole file.
                if (hasError == false)
                {
                    DsControl.FichierEnControl.ImportOK = true;
                    Enregistrer(_lstConsoSIIPSSAC);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancellation from the control service ends the run quietly. hasError is set,
                // nothing is inserted, and the control set built so far is still reported and
                // returned.
                hasError = true;
            }
            catch (Exception ex)
            {
                // Any other error, including one thrown by Enregistrer, marks the run as failed
                // and is rethrown wrapped. The finally still writes the report before the
                // exception leaves.
                hasError = true;
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Runs on success, on cancellation and before a rethrow, so every run that got
                // past the report path check leaves a report.
                base.EnregistrerDsControl(_dsControl, hasError, base.Nbligne, pathRapport);

                if (fichierEntree != null)
                {
                    fichierEntree.Close();
                }
                // Called last on every path, after the reader is closed.
                this.ValiderEtapFichier();
            }

            return _dsControl;
        }

        /// <summary>
        /// Permet d'enregistrer la liste des conso SIIPS SAC dans la base
        /// </summary>
        /// <param name="lstConsoSIIPSSAC"></param>
        public void Enregistrer(List<ConsoSIIPSSAC> lstConsoSIIPSSAC)
        {
            try
            {
                // The table is dropped and recreated before any insert, so each call replaces
                // earlier content, and an empty list leaves an empty table. The table is recreated
                // even if the insert below then fails.
                CreationTableConsoSIIPS();

                List<Format> lstFormatTupleConsoSIIPSSAC = new List<Format>();

                foreach (ConsoSIIPSSAC consoSIIPS in lstConsoSIIPSSAC)
                {
                    // One Format per row, whose column names and DbTypes describe the insert
                    // parameters. NumeroUM and NumeroSemaine are not written, only the SAC number
                    // and the RHS id.
                    Format tupleFormat = new Format();
                    tupleFormat.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, DbType.String, consoSIIPS.IdentifiantSejour, null));
                    // NumSACCorresp is passed as the value for an Int64 column, as set by the
                    // DbType here.
                    tupleFormat.ChampFormat.Add(new ChampFormat("NumeroSAC", 0, 0, DbType.Int64, consoSIIPS.NumSACCorresp, null));
                    tupleFormat.ChampFormat.Add(new ChampFormat("Date", 0, 0, DbType.DateTime, consoSIIPS.Date, null));
                    tupleFormat.ChampFormat.Add(new ChampFormat("JoursPresences", 0, 0, DbType.String, consoSIIPS.JoursPresences, null));
                    // The three point values are declared as Decimal parameters.
                    tupleFormat.ChampFormat.Add(new ChampFormat("PointSIIPSBase", 0, 0, DbType.Decimal, consoSIIPS.PointSIIPSBase, null));
                    tupleFormat.ChampFormat.Add(new ChampFormat("PointSIIPSTech", 0, 0, DbType.Decimal, consoSIIPS.PointSIIPSTechnique, null));
                    tupleFormat.ChampFormat.Add(new ChampFormat("PointSIIPSRel", 0, 0, DbType.Decimal, consoSIIPS.PointSIIPSRelationel, null));
                    tupleFormat.ChampFormat.Add(new ChampFormat("IdRhs", 0, 0, DbType.Int32, consoSIIPS.IdRhsCorresp, null));

                    lstFormatTupleConsoSIIPSSAC.Add(tupleFormat);
                }

                // Insertion reports failure by returning false. That result is turned into an
                // exception naming the query, then wrapped like any other error by the catch
                // below.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CONSOSIIPSSAC, lstFormatTupleConsoSIIPSSAC))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CONSOSIIPSSAC));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Enregistrer");
            }
        }

        /// <summary>
        /// Permet de créer la table Consommation SIIPS dans la base SSR
        /// </summary>
        private void CreationTableConsoSIIPS()
        {
            try
            {
                // An existing table is dropped first, so creation always starts from an empty
                // structure.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSIIPSSAC))
                {
                    Etat.BaseEtab.DropTable(string.Format(AramisBase.SERVICE.Requete.DROP_TABLE, RequeteSSR.TABLE_CONSOSIIPSSAC));
                }

                // A false result from the creation call becomes an exception naming the table.
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CONSOSIIPSSAC))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CONSOSIIPSSAC));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableConsoSIIPS");
            }
        }

        /// <summary>
        /// Permet de récupérer toutes les consommation SIIPS
        /// </summary>
        /// <returns></returns>
        public List<ConsoSIIPSSAC> RecupererTous()
        {
            try
            {
                // A missing table gives an empty list instead of a query error.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CONSOSIIPSSAC))
                {
                    return TransformeEnListConsoSIIPSSAC(Etat.BaseEtab.Selection(RequeteSSR.SELECT_CONSOSIIPS));
                }
                else
                {
                    return new List<ConsoSIIPSSAC>();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTous");
            }
        }

        /// <summary>
        /// Permet de transformer une list<list<object>> en List<ConsoSIIPSSAC>
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<ConsoSIIPSSAC> TransformeEnListConsoSIIPSSAC(List<List<object>> list)
        {
            List<ConsoSIIPSSAC> lstConsoSIIPSSAC = new List<ConsoSIIPSSAC>();
            try
            {
                // Columns are read by position: 0 is Id, then stay, SAC number, date, presence,
                // the three points and the RHS id, in the same order as the insert columns.
                // NumeroUM and NumeroSemaine stay unset on the returned objects.
                foreach (List<object> ligne in list)
                {
                    ConsoSIIPSSAC consoSAC = new ConsoSIIPSSAC();

                    consoSAC.Id = Convert.ToInt32(ligne[0]);
                    consoSAC.IdentifiantSejour = Convert.ToString(ligne[1]);
                    consoSAC.NumSACCorresp = Convert.ToString(ligne[2]);
                    consoSAC.Date = Convert.ToDateTime(ligne[3]);
                    consoSAC.JoursPresences = Convert.ToString(ligne[4]);
                    consoSAC.PointSIIPSBase = Convert.ToInt32(ligne[5]);
                    consoSAC.PointSIIPSTechnique = Convert.ToInt32(ligne[6]);
                    consoSAC.PointSIIPSRelationel = Convert.ToInt32(ligne[7]);
                    consoSAC.IdRhsCorresp = Convert.ToInt32(ligne[8]);
                    lstConsoSIIPSSAC.Add(consoSAC);
                }
                return lstConsoSIIPSSAC;
            }
            catch (Exception ex)
            {
                // Any conversion failure aborts the whole read rather than skipping a row, and it
                // is rethrown wrapped under this method's name.
                throw new AramisException(ex, "TransformeEnListConsoSIIPSSAC");
            }
        }
        #endregion
    }
}
