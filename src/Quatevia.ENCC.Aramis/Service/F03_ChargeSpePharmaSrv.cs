/*
 * Reads a semicolon-separated charge file line by line, checks each field against the F3 rules and
 * builds ChargeSpePharma objects from the lines that pass. Each failed check is logged in the
 * inherited _dsControl with its code, the raw record and the line number. A single failing line
 * anywhere in the file blocks both the database write and the totals report. When the whole file
 * is valid, EnregistrerListeChargeSpePharma drops and recreates the table before inserting the
 * rows, and a report of totals per expense type is attached. RecupererTous and
 * TransformerEnListChargeSpePharma read the stored rows back by column position.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.Common;
using System.Data;
using System.IO;
using Quatevia.ENCC.Aramis.DOMAINE;
using System.Collections;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Configuration;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Fichier de type F3. Fichier contenant les charges des produits
    /// </summary>
    public class F03_ChargeSpePharmaSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// Liste des charges pharmaceutiques
        /// </summary>
        private List<ChargeSpePharma> _lstChargeSpePharma = new List<ChargeSpePharma>();
        /// <summary>
        ///  la liste des charges sp pharmaceutiques 
        /// </summary>
        public List<ChargeSpePharma> ListChargeSpePharma
        {
            // Returns the live list. ControleFichier replaces it with a new instance at each call
            // and fills it only with lines that passed every check, even when the file as a whole
            // was not saved.
            get { return _lstChargeSpePharma; }
        }

        /// <summary>
        /// Controle du fichier des charges  des produit
        /// </summary>
        /// <param name="nomfichier">le fullname  du fichier</param>
        /// <returns>Dataset des erreurs</returns>
        public dsControle ControleFichier(string nomfichier)
        {
            // Declared outside the try so the finally block can close it even when opening or
            // reading the file fails.
            StreamReader readerFichierExt = null;
            // Becomes true once any line has an error or the import is cancelled. It decides
            // whether anything is saved and is passed to EnregistrerDsControl at the end.
            bool bErrPresent = false;
            //on recréer le dsControle
            _dsControl = new dsControle();
            // A new control dataset and a new charge list are created for each call, so nothing
            // from a previous file remains in them.
            _dsControl.FichierEnControl = new FichierImport(3, nomfichier);
            _lstChargeSpePharma = new List<ChargeSpePharma>();
            //Verification de l'ouverture du fichier de détail des erreurs
            string rapport = ConfigurationManager.AppSettings["RAPPORT_CHARGE_SPEPHARMA"] + ".csv";
            // Runs before the try, so if it throws, the finally block that saves the control
            // dataset and validates the step is not reached.
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + rapport);
            try
            {
                string record;
                int numLigne = 0;
                bool bErreur = false;
                string flag = String.Empty;
                readerFichierExt = new StreamReader(nomfichier);
                // Holds the identifier whose RHS list is currently in lstRhs, so consecutive lines
                // of the same stay reuse one lookup.
                string idSejour = "";
                List<RHS> lstRhs = new List<RHS>();
                RHSSrv rhss = new RHSSrv();
                UCDSrv ucdsrv = new UCDSrv();
                // Accepted expense types as exact strings. lstLibTypeDepenses must keep the same
                // count and order, because the report pairs the two lists by index.
                ArrayList lstTypeDepenses = new ArrayList(new[] { "11", "12", "13", "14", "15", "16" });
                ArrayList lstLibTypeDepenses = new ArrayList(new[]
                                                                 {
                                                                     "11 - Spécialités pharmaceutiques - liste traceurs",
                                                                     "12 - Spécialités pharmaceutiques - hors liste traceurs",
                                                                     "13 - Médicaments sous ATU",
                                                                     "14 - PSL",
                                                                     "15 - Consommables médicaux - liste traceurs",
                                                                     "16 - Consommables médicaux - hors liste traceurs",
                                                                 });
                // Running total per accepted type, keyed by the same strings, so a line that
                // passed the type check always finds its key.
                Dictionary<string, decimal> lstMntTotalparTypeDepense = new Dictionary<string, decimal>();
                //Initialiser la liste du montant total des charges par type de depense
                foreach (string value in lstTypeDepenses)
                {
                    lstMntTotalparTypeDepense.Add(value, 0);
                }
                //la position de chaque valeur dans le formay
                const int idxIdentifiantSejour = 0;
                // Positions of the five fields in the array produced by splitting on ';'.
                const int idxTypeDepense = 1;
                const int idxDate = 2;
                const int idxMontant = 3;
                const int idxCodePresation = 4;
                //lecture ligne par ligne des charges produit
                Nbligne = 0;
                while ((record = readerFichierExt.ReadLine()) != null)
                {
                    // Nbligne is inherited and counts every line read, blank ones included. It is
                    // handed to EnregistrerDsControl in the finally block.
                    Nbligne += 1;
                    // Always equal to Nbligne; this is the line number written into each error
                    // entry.
                    numLigne++;
                    // Reset for each line; bErrPresent keeps the result for the whole file.
                    bErreur = false;
                    // Blank or whitespace-only lines are counted but otherwise skipped, and they
                    // never cause an error.
                    if (!string.IsNullOrEmpty(record.Trim()))
                    {
                        //nouvelle instance des charges
                        var fields = new ChargeSpePharma();
                        //Controle intrafichier
                        //CG001 -la présence de delimiteur de champ
                        if (!controledelimiteur(record))
                        {
                            // A delimiter or field-count failure stops every field check for the
                            // line, because the checks below index the split array directly.
                            AjouterErreurDsControl(ref _dsControl, "CG001", Controle.LIB_CG001, record, true, numLigne);
                            bErreur = true;
                        }
                        else if (!controleNombreChamp(record, 5))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG002", Controle.LIB_CG002, record, true, numLigne);
                            bErreur = true;
                        }
                        if (!bErreur)
                        {
                            // From here each field is checked on its own, with no else between
                            // fields, so one line can add several error entries.
                            string[] ligne = record.Split(';');
                            Utils.TransformationParametre(ref ligne, ref record);
                            //CG006-identifiant Sejour
                            if (!controlChampNonNull(ligne[idxIdentifiantSejour]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG006", Controle.LIB_CG006, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                fields.IdentifiantSejour = ligne[idxIdentifiantSejour];
                            }
                            //F3-C01 -Type de dépense
                            if (!controlChampNonNull(ligne[idxTypeDepense]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F3-C01", Controle.LIB_F3_C01, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else if (!lstTypeDepenses.Contains(ligne[idxTypeDepense]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F3-C02", Controle.LIB_F3_C02, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                // Reached only for a value found in lstTypeDepenses; for example
                                // "12" becomes 12.
                                fields.TypeDepense = Convert.ToInt32(ligne[idxTypeDepense]);
                            }
                            //Controle F3-C03-date
                            if (!controlChampNonNull(ligne[idxDate]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F3-C03", Controle.LIB_F3_C03, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else if (!controlDate(ligne[idxDate]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG003", Controle.LIB_CG003, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                // Reads characters 0-1 as the day, 2-3 as the month and 4-7 as the
                                // year. This runs only after controlDate has accepted the value.
                                fields.Date = new DateTime(Convert.ToInt32(ligne[idxDate].Substring(4, 4)),
                                                           Convert.ToInt32(ligne[idxDate].Substring(2, 2)),
                                                           Convert.ToInt32(ligne[idxDate].Substring(0, 2)));
                                // The stay identifier is tested again because this branch is
                                // reached even when the CG006 check failed.
                                if (controlChampNonNull(ligne[idxIdentifiantSejour])) //le identifiant de séjour est obligatoire
                                {
                                    fields.IdentifiantSejour = ligne[idxIdentifiantSejour];
                                    // lstRhs is refreshed only when the identifier differs from
                                    // the last one looked up. A file grouped by stay therefore
                                    // queries the base once per stay.
                                    if (idSejour != fields.IdentifiantSejour) //pour eviter le requéte à chaque fois
                                    {
                                        lstRhs = rhss.RecupererRHS(Etat.EtabEnCours.IdentSej,
                                                                   fields.IdentifiantSejour);
                                        idSejour = fields.IdentifiantSejour;
                                    }
                                    // ControlerDatePresence can set bErreur and flag through ref.
                                    // flag is declared outside the loop, so its value carries over
                                    // from earlier lines unless that call assigns it.
                                    fields.IdRHSCorresp = ControlerDatePresence(lstRhs, fields.Date, record,
                                                                                numLigne, ref bErreur,
                                                                                ref flag);
                                    fields.Flag = flag; //Insertion du flag en base
                                }
                            }
                            //F3-C17-Montant
                            if (!controlChampNonNull(ligne[idxMontant]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "F3-C17", Controle.LIB_F3_C17, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else if (!controlDecimal(ligne[idxMontant]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG004", Controle.LIB_CG004, record, true,
                                                       numLigne);
                                bErreur = true;
                            }
                            else
                            {
                                //La valeur du montant doit être >0
                                if (Convert.ToDecimal(ligne[idxMontant]) == 0 || Convert.ToDecimal(ligne[idxMontant]) < 0)
                                {
                                    // Zero and negative amounts reuse the F3-C17 code. The amount
                                    // is still copied to fields below, but bErreur then keeps the
                                    // line out of the list and the totals.
                                    AjouterErreurDsControl(ref _dsControl, "F3-C17", Controle.LIB_F3_C17, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                                fields.Montant = Convert.ToDecimal(ligne[idxMontant]);
                            }
                            //F3-C18-Matochapeau
                            if (ligne[idxCodePresation] != "" && !controlInteger(ligne[idxCodePresation]))
                            {
                                // An empty code is allowed here. A non-integer code is an error
                                // only for types 12, 13 and 14, compared on the raw string.
                                if (ligne[idxTypeDepense] == "12" || ligne[idxTypeDepense] == "13" ||
                                    ligne[idxTypeDepense] == "14")
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F3-C18", Controle.LIB_F3_C18, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                            }
                            if (ligne.Length == 5)
                            {
                                // The code is trimmed and upper-cased before the UCD lookups
                                // below; for example " ab1 " becomes "AB1".
                                fields.CodeUcdLpp = ligne[idxCodePresation].Trim().ToUpper();
                            }
                            //F3-C10-Code LPP
                            if (fields.TypeDepense == 11)
                            {
                                // Type 11 requires a code, so an empty one is reported as F3-C10.
                                if (string.IsNullOrEmpty(fields.CodeUcdLpp))
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F3-C10", Controle.LIB_F3_C10, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                            }
                            // For types 12 to 16, a code that VerifExistUcd finds is reported as
                            // F3-C12. An empty code skips this check.
                            if (fields.TypeDepense >= 12 &&
                                fields.TypeDepense <= 16)
                            {
                                if (!string.IsNullOrEmpty(fields.CodeUcdLpp))
                                {
                                    if (ucdsrv.VerifExistUcd(fields.CodeUcdLpp))
                                    {
                                        AjouterErreurDsControl(ref _dsControl, "F3-C12", Controle.LIB_F3_C12, record,
                                                               true, numLigne);
                                        bErreur = true;
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(fields.CodeUcdLpp))
                            {
                                // For type 11 only, a code that VerifExistUcd does not find is
                                // reported as F3-C11. A type 11 line with a non-empty code is
                                // looked up a second time here.
                                if (!ucdsrv.VerifExistUcd(fields.CodeUcdLpp) && fields.TypeDepense == 11)
                                {
                                    AjouterErreurDsControl(ref _dsControl, "F3-C11", Controle.LIB_F3_C11, record, true,
                                                           numLigne);
                                    bErreur = true;
                                }
                            }
                        }
                        // Only error-free lines are kept and added to the totals.
                        // TypeDepense.ToString() rebuilds the dictionary key; for example 15 gives
                        // "15".
                        if (!bErreur)
                        {
                            //ajout dans la liste des charges pharmaceutiques
                            _lstChargeSpePharma.Add(fields);
                            // le montant total de charge de chaque type de dépense
                            lstMntTotalparTypeDepense[fields.TypeDepense.ToString()] = lstMntTotalparTypeDepense[fields.TypeDepense.ToString()] + fields.Montant;

                        }
                        bErrPresent = bErrPresent || bErreur;
                    }
                }
                // Saving and reporting happen only if every line of the file passed all checks.
                if (!bErrPresent)
                {
                    //insertion dans la base 
                    EnregistrerListeChargeSpePharma(_lstChargeSpePharma);
                    //Génération de rapport
                    Rapport rapi = new Rapport();
                    rapi.NumRapport = "R004";
                    rapi.Description = "Montant total par type de dépense";
                    var dt = new DataTable();
                    dt.Columns.Add("Type de dépense");
                    dt.Columns.Add("Montant");
                    // The loop count is the dictionary size, while the key and label come from the
                    // two lists at index i, so all three must stay aligned. Each amount prints
                    // with two decimals, for example 12.5 as 12.50.
                    for (int i = 0; i < lstMntTotalparTypeDepense.Values.Count; i++)
                    {
                        string cle = lstTypeDepenses[i].ToString();
                        dt.Rows.Add(lstLibTypeDepenses[i], String.Format("{0:0.00}", lstMntTotalparTypeDepense[cle]));
                    }
                    rapi.DonneesRapport = dt;
                    AjouterRapportDsControl(ref _dsControl, rapi);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                // A cancelled import is not rethrown. The method still returns _dsControl, and the
                // control record is saved as failed.
                bErrPresent = true;
            }
            catch (Exception ex)
            {
                bErrPresent = true;
                // Any other failure is wrapped and rethrown, after the finally block has run.
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Runs on success, cancellation and failure alike. The control dataset is saved
                // with the error flag, line count and report name, then the reader is closed and
                // the file step is validated.
                EnregistrerDsControl(_dsControl, bErrPresent, Nbligne, rapport);

                if (readerFichierExt != null)
                {
                    readerFichierExt.Close();
                }
                ValiderEtapFichier();
            }
            return _dsControl;
        }

        /// <summary>
        /// Enregistrement de la liste des charges sp-pharma en base
        /// </summary>
        /// <param name="lstChargeSpePharma"></param>
        public void EnregistrerListeChargeSpePharma(List<ChargeSpePharma> lstChargeSpePharma)
        {
            try
            {
                // The table is dropped and recreated before inserting, so each saved file replaces
                // whatever a previous import stored.
                CreationTableChargeSpePharma();

                // Each charge becomes one Format whose named fields feed the parameters of
                // INSERTION_CHARGESPEPHARMA.
                var listeFormat = new List<Format>();
                foreach (ChargeSpePharma charge in lstChargeSpePharma)
                {
                    var format = new Format();
                    format.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, DbType.String, charge.IdentifiantSejour));
                    format.ChampFormat.Add(new ChampFormat("TypeDepense", 0, 0, DbType.Int32, charge.TypeDepense));
                    format.ChampFormat.Add(new ChampFormat("Date", 0, 0, DbType.DateTime, charge.Date));
                    format.ChampFormat.Add(new ChampFormat("Montant", 0, 0, DbType.Decimal, charge.Montant));
                    format.ChampFormat.Add(new ChampFormat("CodeUcdLpp", 0, 0, DbType.String, charge.CodeUcdLpp));
                    format.ChampFormat.Add(new ChampFormat("IdRhs", 0, 0, DbType.Int32, charge.IdRHSCorresp));
                    format.ChampFormat.Add(new ChampFormat("Flag", 0, 0, DbType.String, charge.Flag));
                    listeFormat.Add(format);
                }
                // A false return is turned into an exception, which the catch below wraps in an
                // AramisException.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CHARGESPEPHARMA, listeFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CHARGESPEPHARMA));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EnregistrerListeChargeMatMed");
            }
        }
        
        /// <summary>
        /// Creation de la table des charges pharmaceutiques dans la base
        /// </summary>
        private void CreationTableChargeSpePharma()
        {
            try
            {
                // An existing table is dropped first. A failed creation is raised as an exception
                // and wrapped.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGESPEPHARMA))
                {
                    Etat.BaseEtab.DropTable(string.Format(Quatevia.ENCC.AramisBase.SERVICE.Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGESPEPHARMA));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CHARGESPEPHARMA))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CHARGESPEPHARMA));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableChargeMatMed");
            }
        }

        /// <summary>
        /// Recuperer tous les charges sp pharmaceutiques
        /// </summary>
        /// <returns></returns>
        public List<ChargeSpePharma> RecupererTous()
        {
            try
            {
                // When the table does not exist, an empty list is returned instead of an error.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGESPEPHARMA))
                {
                    var list = Etat.BaseEtab.Selection(RequeteSSR.SELECT_CHARGESPEPHARMA);
                    return TransformerEnListChargeSpePharma(list);
                }
                return new List<ChargeSpePharma>();

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTous");
            }
        }

        /// <summary>
        /// Recuperation des charges spephamaceutiques dans la base
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private List<ChargeSpePharma> TransformerEnListChargeSpePharma(List<List<object>> list)
        {
            var listCharges = new List<ChargeSpePharma>();
            try
            {
                // Each row is mapped by position: 0 to Id, 1 to the stay, 2 to the type, 3 to the
                // date, 4 to the amount, 5 to the code, 6 to the RHS id and 7 to the flag. The
                // column order of SELECT_CHARGESPEPHARMA must follow this.
                foreach (List<object> donnee in list)
                {
                    var charge = new ChargeSpePharma();
                    charge.Id = Convert.ToInt32(donnee[0]);
                    charge.IdentifiantSejour = Convert.ToString(donnee[1]);
                    charge.TypeDepense = Convert.ToInt32(donnee[2]);
                    charge.Date = Convert.ToDateTime(donnee[3]);
                    charge.Montant = Convert.ToDecimal(donnee[4]);
                    charge.CodeUcdLpp = Convert.ToString(donnee[5]);
                    charge.IdRHSCorresp = Convert.ToInt32(donnee[6]);
                    charge.Flag = Convert.ToString(donnee[7]);
                    //Ajout de l'charge dans la liste
                    listCharges.Add(charge);
                }
            }
            catch (Exception ex)
            {
                // A conversion failure on any row aborts the whole read; no partial list is
                // returned.
                throw new AramisException(ex, "TransformerEnListChargeSpePharma");
            }
            return listCharges;
        }
    }
}
