/*
 * Checks a semicolon-separated file of medical equipment charges line by line, stores the accepted
 * lines in the establishment database and builds two summary reports. ControleFichier reads each
 * line and checks its format, its dates, its expense type and its amount. It also looks up the
 * stay's RHS records and checks the dates against the presence days found in them. Errors are
 * collected in a dsControle, and a single faulty line cancels the whole import. Only a fully valid
 * file reaches EnregistrerListeChargeMatMed, which drops and recreates the table before inserting.
 * RecupererChargeMatMed reads that table back through TransformationEnListChargeMatMed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.Configuration;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Works on the shared control dataset _dsControl, the line counter Nbligne and the folder
    /// _nomRepFichiers of the base class, so a call to ControleFichier leaves its results there as
    /// well as in the return value.
    /// </summary>
    public class F02_ChargeMatMedSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// Holds the lines accepted by the most recent ControleFichier call, and is replaced by a
        /// new list at the start of each call.
        /// </summary>
        private List<ChargeMatMed> _lstChargeMatMed = new List<ChargeMatMed>();
        /// <summary>
        /// Returns the internal list itself, so callers see later changes and can modify it.
        /// </summary>
        public List<ChargeMatMed> ListChargeMatMed
        {
            get { return _lstChargeMatMed; }
        }

        /// <summary>
        /// Validates the whole file and returns the control dataset of errors and reports. Valid
        /// lines are saved, and the reports are built, only when no line failed. The dataset is
        /// saved in the finally block whether the import succeeded or was cancelled.
        /// </summary>
        public dsControle ControleFichier(string nomfichier)
        {
            StreamReader objStreamFichier = null;
            // Set to true as soon as any line fails, and never reset within the call, so it
            // decides whether anything is saved.
            Boolean bAnnulationPEC = false;
            _dsControl = new dsControle();
            _dsControl.FichierEnControl = new FichierImport(2, nomfichier);
            RHSSrv objServiceRHS = new RHSSrv();

            _lstChargeMatMed = new List<ChargeMatMed>();
            // The report file name comes from the RAPPORT_CHARGE_MATMED application setting plus
            // ".csv", and is passed again to EnregistrerDsControl at the end.
            String NomRapport = ConfigurationManager.AppSettings["RAPPORT_CHARGE_MATMED"] + ".csv";
            this.VerifierFichierDetailErreurOuvert(_nomRepFichiers + NomRapport);

            try
            {
                string strLigne = null;
                int nbLigne = 0;
                Boolean bErreurChampsLigne = false;
                objStreamFichier = new StreamReader(nomfichier);
                // These two lists are parallel: the label at index i belongs to the type code at
                // index i, and the report loops depend on that order.
                ArrayList lstTypesDepense = new ArrayList(new[] { "1", "2", "3", "4" });
                ArrayList lstLibTypesDepense = new ArrayList(new[] { "1 - Matériel médical loué - liste traceurs", "2 - Matériel médical acheté ou en crédit bail - liste traceurs",
                "3 - Matériel médical loué", "4 - Matériel médical loué acheté ou en crédit bail" });

                // Both accumulators are seeded with zero for every type code, so the updates after
                // validation never hit a missing key; a line reaches them only after its type
                // matched ^(1|2|3|4)$.
                Dictionary<string, decimal> dicMontant = new Dictionary<string, decimal>();
                Dictionary<string, Int64> dicDureeJourlocation = new Dictionary<string, Int64>();
                foreach (string strType in lstTypesDepense)
                {
                    dicMontant.Add(strType, 0);
                    dicDureeJourlocation.Add(strType, 0);
                }

                // Positions of the five fields in a split line.
                int IdSejour = 0;
                int TypeDepense = 1;
                int DateDbtSejour = 2;
                int DateFinSejour = 3;
                int Montant = 4;
                // Identifier of the stay whose RHS list is currently cached in objLstRHS, so
                // consecutive lines for the same stay query the database only once.
                String strIdentifiantSejour = "";
                List<RHS> objLstRHS = new List<RHS>();
                string strChaineDatePresence = "";
                // Sentinel bounds: if the RHS presence strings are empty these stay at
                // MaxValue/MinValue, and the F2-C06 and F2-C15 checks then never fire.
                DateTime dtDateDernierePresence = DateTime.MaxValue;
                DateTime dtDatePremierePresence = DateTime.MinValue;
                string[] tabDatesPresence = null;

                string strdate = "";
                DateTime myDateSSR;

                base.Nbligne = 0;

                // Every physical line is counted, blank ones included, so the line numbers in
                // error messages match the file.
                while ((strLigne = objStreamFichier.ReadLine()) != null)
                {
                    bErreurChampsLigne = false;
                    base.Nbligne++;
                    nbLigne++;
                    if (!string.IsNullOrEmpty(strLigne.Trim()))
                    {
                        ChargeMatMed itemChargeMatMed = new ChargeMatMed();

                        // A delimiter failure (CG001) or a field count other than 5 (CG002) marks
                        // the line and skips all field checks below.
                        if (!this.controledelimiteur(strLigne))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG001", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG001, strLigne, true, nbLigne);
                            bErreurChampsLigne = true;
                        }
                        else
                        {
                            if (!this.controleNombreChamp(strLigne, 5))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG002", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG002, strLigne, true, nbLigne);
                                bErreurChampsLigne = true;
                            }
                        }

                        if (!bErreurChampsLigne)
                        {
                            string[] lstchamps = strLigne.Split(';');
                            // Both arguments are passed by ref, so the fields and the line text
                            // shown in later error messages may be changed by this call.
                            Utils.TransformationParametre(ref lstchamps, ref strLigne);

                            // An empty start date is not parsed here; that case is reported
                            // separately as F2-C03.
                            if (this.controlChampNonNull(lstchamps[DateDbtSejour]))
                            {
                                if (!this.controlDate(lstchamps[DateDbtSejour]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG003", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG003, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }
                                else
                                {
                                    // The date field is read as ddMMyyyy: "15032021" gives day 15,
                                    // month 03, year 2021.
                                    itemChargeMatMed.DateDebut = new DateTime(Convert.ToInt32(lstchamps[DateDbtSejour].Substring(4, 4)), Convert.ToInt32(lstchamps[DateDbtSejour].Substring(2, 2)), Convert.ToInt32(lstchamps[DateDbtSejour].Substring(0, 2)));
                                }
                            }

                            if (this.controlChampNonNull(lstchamps[DateFinSejour]))
                            {
                                if (!this.controlDate(lstchamps[DateFinSejour]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG003", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG003, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }
                                else
                                {
                                    itemChargeMatMed.DateFin = new DateTime(Convert.ToInt32(lstchamps[DateFinSejour].Substring(4, 4)), Convert.ToInt32(lstchamps[DateFinSejour].Substring(2, 2)), Convert.ToInt32(lstchamps[DateFinSejour].Substring(0, 2)));
                                }
                            }

                            // A missing identifier raises CG006 and leaves the cached stay and RHS
                            // list unchanged.
                            if (!this.controlChampNonNull(lstchamps[IdSejour]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG006", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG006, strLigne, true, nbLigne);
                                bErreurChampsLigne = true;
                            }
                            else
                            {
                                // The comparison and the cache key are upper-case, so "ab12" and
                                // "AB12" on consecutive lines share one RecupererRHS call.
                                if (strIdentifiantSejour != lstchamps[IdSejour].ToUpper())
                                {
                                    objLstRHS = objServiceRHS.RecupererRHS(Etat.EtabEnCours.IdentSej, lstchamps[IdSejour].ToUpper());
                                    strIdentifiantSejour = lstchamps[IdSejour].ToUpper();
                                }
                                // No RHS for the stay raises CG007, and Identifiantsejour then
                                // stays unset, which also skips the presence checks further down.
                                if (objLstRHS.Count <= 0)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG007", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG007, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }
                                else
                                {
                                    // The identifier is stored trimmed but not upper-cased, unlike
                                    // the cache key.
                                    itemChargeMatMed.Identifiantsejour = lstchamps[IdSejour].Trim();
                                }
                            }

                            if (!this.controlChampNonNull(lstchamps[TypeDepense]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F2-C01", Controle.LIB_F2_C01, strLigne, true, nbLigne);
                                bErreurChampsLigne = true;
                            }
                            else
                            {
                                // Only the exact strings "1" to "4" pass, so " 1" or "01" raise
                                // F2-C02.
                                ChampFormat objChampFormat = new ChampFormat("", 0, 0, DbType.String, lstchamps[TypeDepense], @"^(1|2|3|4)$");
                                if (!this.controlechamp(objChampFormat))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F2-C02", Controle.LIB_F2_C02, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }
                                else
                                {
                                    itemChargeMatMed.TypeDepense = Convert.ToInt32(lstchamps[TypeDepense]);
                                }
                            }

                            // Both date presence checks run independently of the format checks
                            // above, so a line can report several date errors.
                            if (String.IsNullOrEmpty(lstchamps[DateDbtSejour]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F2-C03", Controle.LIB_F2_C03, strLigne, true, nbLigne);
                                bErreurChampsLigne = true;
                            }
                            if (String.IsNullOrEmpty(lstchamps[DateFinSejour]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F2-C04", Controle.LIB_F2_C04, strLigne, true, nbLigne);
                                bErreurChampsLigne = true;
                            }
                            if (!String.IsNullOrEmpty(lstchamps[DateDbtSejour]) && !String.IsNullOrEmpty(lstchamps[DateFinSejour]))
                            {
                                // Runs whenever both date fields are non-empty, even if one failed
                                // to parse; a result of 2 from controleDeuxDates raises F2-C05.
                                if (controleDeuxDates(itemChargeMatMed.DateDebut, itemChargeMatMed.DateFin) == 2)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F2-C05", Controle.LIB_F2_C05, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }
                            }

                            // Identifiantsejour is set only when the RHS list was non-empty, so
                            // objLstRHS[0] below always exists.
                            if (controlChampNonNull(itemChargeMatMed.Identifiantsejour))
                            {
                                strChaineDatePresence = "";
                                dtDateDernierePresence = DateTime.MaxValue;
                                dtDatePremierePresence = DateTime.MinValue;
                                // Concatenates the presence strings of all RHS records. The first
                                // date of the first record and the last date of the last record
                                // give the stay's presence range.
                                for (int i = 0; i < objLstRHS.Count; i++)
                                {
                                    strChaineDatePresence += objLstRHS[i].DatesPresences;

                                    if ((i == 0) && (objLstRHS[i].DatesPresences != string.Empty))
                                    {
                                        // The first 8 characters are read as yyyyMMdd, e.g.
                                        // "20210301" gives 1 March 2021.
                                        strdate = objLstRHS[i].DatesPresences.Substring(0, 8);
                                        dtDatePremierePresence = new DateTime(Convert.ToInt32(strdate.Substring(0, 4)), Convert.ToInt32(strdate.Substring(4, 2)), Convert.ToInt32(strdate.Substring(6, 2)));
                                    }
                                    if ((i == objLstRHS.Count - 1) && (objLstRHS[i].DatesPresences != string.Empty))
                                    {
                                        tabDatesPresence = objLstRHS[i].DatesPresences.Split(';');
                                        // Takes the element before the last one after splitting on
                                        // ';', which is the last date when the string ends with a
                                        // separator.
                                        strdate = tabDatesPresence[tabDatesPresence.Length - 2];
                                        dtDateDernierePresence = new DateTime(Convert.ToInt32(strdate.Substring(0, 4)), Convert.ToInt32(strdate.Substring(4, 2)), Convert.ToInt32(strdate.Substring(6, 2)));
                                    }
                                }

                                // The charge is linked to the first RHS of the stay.
                                itemChargeMatMed.IdRHSCorresp = objLstRHS[0].Id;

                                // An end date later than the last presence day raises F2-C06; the
                                // MaxValue bound skips this when no last presence date was found.
                                if (itemChargeMatMed.DateFin < DateTime.MaxValue && itemChargeMatMed.DateFin > dtDateDernierePresence)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F2-C06", Controle.LIB_F2_C06, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }

                                // A start date earlier than the first presence day raises F2-C15.
                                if (itemChargeMatMed.DateDebut > DateTime.MinValue && itemChargeMatMed.DateDebut < dtDatePremierePresence)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F2-C15", Controle.LIB_F2_C15, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }

                                // Only runs for a well-ordered period. It needs at least one day
                                // of the period to appear in the concatenated presence string, or
                                // F2-C12 is raised.
                                if (itemChargeMatMed.DateDebut > DateTime.MinValue && itemChargeMatMed.DateFin < DateTime.MaxValue && itemChargeMatMed.DateDebut <= itemChargeMatMed.DateFin)
                                {
                                    Boolean bPresenceTrouvee = false;
                                    // Walks the period one day at a time: 01/03/2021 to 03/03/2021
                                    // searches "20210301", "20210302", then "20210303", and stops
                                    // at the first match.
                                    for (myDateSSR = itemChargeMatMed.DateDebut; myDateSSR <= itemChargeMatMed.DateFin; myDateSSR = myDateSSR.AddDays(1))
                                    {
                                        if (strChaineDatePresence.IndexOf(myDateSSR.ToString("yyyyMMdd")) >= 0)
                                        {
                                            bPresenceTrouvee = true;
                                            break;
                                        }
                                    }
                                    if (bPresenceTrouvee == false)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, "F2-C12", Controle.LIB_F2_C12, strLigne, true, nbLigne);
                                        bErreurChampsLigne = true;
                                    }
                                }
                            }

                            // An empty amount and a zero or negative amount both report F2-C17; a
                            // non-numeric amount reports CG004.
                            if (!this.controlChampNonNull(lstchamps[Montant]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F2-C17", Controle.LIB_F2_C17, strLigne, true, nbLigne);
                                bErreurChampsLigne = true;
                            }
                            else
                            {
                                if (!this.controlDecimal(lstchamps[Montant]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "CG004", Quatevia.ENCC.AramisBase.SERVICE.Controle.LIB_CG004, strLigne, true, nbLigne);
                                    bErreurChampsLigne = true;
                                }
                                else
                                {
                                    if (Convert.ToDecimal(lstchamps[Montant]) == 0 || Convert.ToDecimal(lstchamps[Montant]) < 0)
                                    {
                                        AjouterErreurDsControl(ref _dsControl, "F2-C17", Controle.LIB_F2_C17, strLigne, true, nbLigne);
                                        bErreurChampsLigne = true;
                                    }
                                    // The amount is set even after an F2-C17 error, but the item
                                    // is kept only if the line has no error.
                                    itemChargeMatMed.Montant = Convert.ToDecimal(lstchamps[Montant]);
                                }
                            }

                            // Only lines with no error are added to the list and to the per-type
                            // totals.
                            if (!bErreurChampsLigne)
                            {
                                _lstChargeMatMed.Add(itemChargeMatMed);
                                dicMontant[itemChargeMatMed.TypeDepense.ToString()] = dicMontant[itemChargeMatMed.TypeDepense.ToString()] +
                                itemChargeMatMed.Montant;

                                if (!string.IsNullOrEmpty(lstchamps[DateDbtSejour]) && !string.IsNullOrEmpty(lstchamps[DateFinSejour]))
                                {
                                    // Days are counted inclusively: 1 to 3 March gives a
                                    // difference of 2 days plus 1, so 3.
                                    dicDureeJourlocation[itemChargeMatMed.TypeDepense.ToString()] = dicDureeJourlocation[itemChargeMatMed.TypeDepense.ToString()] +
                                  ((itemChargeMatMed.DateFin - itemChargeMatMed.DateDebut).Days + 1);
                                }

                            }
                        }

                        // Once true, the flag stays true for the rest of the file.
                        bAnnulationPEC = (bAnnulationPEC == true ? true : bErreurChampsLigne);
                    }
                }

                // Saving and both reports happen only when every line passed.
                if (!bAnnulationPEC)
                {
                    EnregistrerListeChargeMatMed(_lstChargeMatMed);
                    //Rapport  montant total par type de dépense
                    Rapport objRapport = new Rapport();
                    // One row per expense type, in the order of lstTypesDepense, with the label
                    // and the summed amount formatted with two decimals, e.g. 1234.5 becomes
                    // "1234.50".
                    objRapport.NumRapport = "R002";
                    objRapport.Description = "Montant total par type de dépense";

                    DataTable dt = new DataTable();
                    dt.Columns.Add("Type de dépense");
                    dt.Columns.Add("Montant");

                    // The loop count is 4 because dicMontant was seeded with the four type codes,
                    // and index i picks matching code and label.
                    for (int i = 0; i < dicMontant.Values.Count; i++)
                    {
                        string key = lstTypesDepense[i].ToString();
                        dt.Rows.Add(lstLibTypesDepense[i], string.Format("{0:0.00}", dicMontant[key]));
                    }

                    objRapport.DonneesRapport = dt;
                    this.AjouterRapportDsControl(ref _dsControl, objRapport);

                    //Nombre total de jours de location ou d'utilisation par type de dépense
                    Rapport objRapport2 = new Rapport();
                    // Same layout as R002, but with the summed inclusive day counts of the lines
                    // whose two dates were both filled.
                    objRapport2.NumRapport = "R003";
                    objRapport2.Description = "Nombre total de jours de location ou d'utilisation par type de dépense";

                    DataTable dt2 = new DataTable();
                    dt2.Columns.Add("Type de dépense");
                    dt2.Columns.Add("Nombre total de jours");

                    for (int i = 0; i < dicDureeJourlocation.Values.Count; i++)
                    {
                        string key = lstTypesDepense[i].ToString();
                        dt2.Rows.Add(lstLibTypesDepense[i], dicDureeJourlocation[key]);
                    }

                    objRapport2.DonneesRapport = dt2;
                    this.AjouterRapportDsControl(ref _dsControl, objRapport2);
                }
            }

            catch (ControlerSrv.AnnulationImportException)
            {
                // This exception only cancels the import: it is not rethrown, and the method still
                // returns _dsControl.
                bAnnulationPEC = true;
            }
            catch (Exception ex)
            {
                bAnnulationPEC = true;
                // Any other error cancels the import and is rethrown wrapped, after the finally
                // block has saved the control dataset.
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // The control dataset is saved only if the input file still exists, with the
                // cancel flag and the line count.
                if (File.Exists(nomfichier))
                {
                    this.EnregistrerDsControl(_dsControl, bAnnulationPEC, base.Nbligne, NomRapport);
                }
                if (objStreamFichier != null)
                {
                    objStreamFichier.Close();
                }
                // Runs on every exit path: success, cancellation or exception.
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Replaces the stored charges with the given list. The table is dropped and recreated
        /// before the insert, so earlier rows are lost even if the insert then fails.
        /// </summary>
        public void EnregistrerListeChargeMatMed(List<ChargeMatMed> lstChargeMatMed)
        {
            try
            {
                CreationTableChargeMatMed();
                List<Format> lstChargeMatMedFormat = new List<Format>();
                foreach (ChargeMatMed item in lstChargeMatMed)
                {
                    Format objFormat = new Format();
                    objFormat.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, DbType.String, item.Identifiantsejour, null));
                    objFormat.ChampFormat.Add(new ChampFormat("DateDebut", 0, 9, DbType.DateTime, item.DateDebut, null));
                    objFormat.ChampFormat.Add(new ChampFormat("DateFin", 0, 200, DbType.DateTime, item.DateFin, null));
                    objFormat.ChampFormat.Add(new ChampFormat("Montant", 0, 5, DbType.Decimal, item.Montant, null));
                    objFormat.ChampFormat.Add(new ChampFormat("TypeDepense", 0, 0, DbType.Int32, item.TypeDepense, null));
                    objFormat.ChampFormat.Add(new ChampFormat("IdRhs", 0, 0, DbType.Int32, item.IdRHSCorresp, null));
                    lstChargeMatMedFormat.Add(objFormat);
                }
                // All rows go through a single Insertion call; a false result is turned into an
                // exception naming the insert query.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CHARGEMATMED, lstChargeMatMedFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CHARGEMATMED));
                }
            }
            catch (Exception ex)
            {
                // Every failure, including table creation, reaches the caller wrapped with this
                // method's name.
                throw new AramisException(ex, "EnregistrerListeChargeMatMed");
            }
        }

        /// <summary>
        /// Returns the stored charges, or an empty list when the table does not exist yet, e.g.
        /// before any successful import.
        /// </summary>
        public List<ChargeMatMed> RecupererChargeMatMed()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEMATMED))
                {
                    List<List<object>> lstDonneesSej = Etat.BaseEtab.Selection(RequeteSSR.SELECT_CHARGE_MAT_MED);
                    return TransformationEnListChargeMatMed(lstDonneesSej);
                }

                return new List<ChargeMatMed>();
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererChargeMatMed");
            }
        }
        /// <summary>
        /// Drops the table if present, then creates it; a false result from CreationNouvelleTable
        /// becomes an exception.
        /// </summary>
        private void CreationTableChargeMatMed()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEMATMED))
                {
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEMATMED));
                }

                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CHARGEMATMED))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CHARGEMATMED));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableChargeMatMed");
            }
        }

        /// <summary>
        /// Maps each row by position: id, stay identifier, type, start date, end date, amount, RHS
        /// id. The column order of SELECT_CHARGE_MAT_MED must match these indexes.
        /// </summary>
        private List<ChargeMatMed> TransformationEnListChargeMatMed(List<List<object>> list)
        {
            List<ChargeMatMed> lstChargeMatMed = new List<ChargeMatMed>();
            try
            {
                foreach (List<object> sejour in list)
                {
                    ChargeMatMed chargeMatMed = new ChargeMatMed();
                    chargeMatMed.Id = Convert.ToInt32(sejour[0]);
                    chargeMatMed.Identifiantsejour = Convert.ToString(sejour[1]);
                    chargeMatMed.TypeDepense = Convert.ToInt32(sejour[2]);
                    chargeMatMed.DateDebut = Convert.ToDateTime(sejour[3]);
                    chargeMatMed.DateFin = Convert.ToDateTime(sejour[4]);
                    chargeMatMed.Montant = Convert.ToDecimal(sejour[5]);
                    chargeMatMed.IdRHSCorresp = Convert.ToInt32(sejour[6]);
                    lstChargeMatMed.Add(chargeMatMed);
                }
            }
            catch (Exception ex)
            {
                // A conversion failure on any row discards the whole list and reports this
                // method's name.
                throw new AramisException(ex, "TransformationEnListChargeMatMed");
            }

            return lstChargeMatMed;
        }

    }
}
