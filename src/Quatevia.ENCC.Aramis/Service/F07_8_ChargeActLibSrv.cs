/*
 * Reads a semicolon-separated file of fees per stay for either the OQN or the DGF status and
 * checks every line. When no line fails, it replaces the stored charge table with the accepted
 * rows and adds a report of totals per fee type. ControleFichier drives the work: it records
 * errors in the shared control dataset line by line and keeps valid lines in the list field. It
 * then calls EnregistrerChargeActLib, which recreates the table through CreationTableChargeActLib
 * before inserting. RecupererTous reads the rows of one status back through
 * TransformeEnListChargeActLib, and the control dataset is saved in ControleFichier's finally
 * block whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Data;
using Quatevia.ENCC.AramisBase.SERVICE;
using System.IO;
using System.Configuration;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.Common;
using System.Windows.Forms;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// The check, error and report helpers called below, and the _dsControl, _nomRepFichiers and
    /// Nbligne members, are not declared here and so come from FichierEntreeSSRSrv.
    /// </summary>
    public class F07_8_ChargeActLibSrv : FichierEntreeSSRSrv
    {
        /// <summary>
        /// Holds the charges accepted by the last ControleFichier call; that call replaces it with
        /// a new list, so a reference taken through ListChargeActLib before a call keeps the old
        /// contents.
        /// </summary>
        private List<ChargeActLib> _lstChargeActLib = new List<ChargeActLib>();

        public List<ChargeActLib> ListChargeActLib { get { return _lstChargeActLib; } }

        /// <summary>
        /// Controle les champs du fichier F7/8
        /// </summary>
        /// <param name="nomfichier">fichier F7/8</param>
        public dsControle ControleFichier(string nomfichier, Statut statut)
        {
            StreamReader reader = null;

            // Becomes true once any line fails and never goes back to false; it blocks saving and
            // the report, and is passed on when the control dataset is recorded.
            bool echec = false;
            // The control identifier defaults to F7 and only the dgf status selects F8, while the
            // error file name below defaults to the DGF key and only oqn selects the OQN key.
            int controlid = (int)EnumFichierEntree.F7_SSR;
            if (statut == Statut.dgf)
            {
                controlid = (int)EnumFichierEntree.F8_SSR;
            }
            this._dsControl = new dsControle();
            this._dsControl.FichierEnControl = new FichierImport(controlid, nomfichier);
            //Initialisation des charges.
            _lstChargeActLib = new List<ChargeActLib>();

            string nomFichierDetailErreur = ConfigurationManager.AppSettings["RAPPORT_CHARGE_CPTTHONOACTLLIBDGF"] + ".csv";
            if (statut == Statut.oqn)
            {
                nomFichierDetailErreur = ConfigurationManager.AppSettings["RAPPORT_CHARGE_CPTTHONOACTLLIBOQN"] + ".csv";
            }
            VerifierFichierDetailErreurOuvert(_nomRepFichiers + nomFichierDetailErreur);

            try
            {
                string ligne = null;
                int noligne = 0;
                reader = new StreamReader(nomfichier);
                // Stay identifier whose RHS list is currently held in _lstRHS; it starts empty so
                // the first dated line with a stay triggers a lookup.
                string idsej = "";
                List<RHS> _lstRHS = new List<RHS>();
                RHSSrv rhsSrv = new RHSSrv();
                UCDSrv ucdSrv = new UCDSrv();
                ArrayList lstTypesHonoraire = null;
                ArrayList lstLibTypesHonoraire = null;
                ArrayList lstTypesHonoraireDateObligatoire = null;
                string Fichier = "";
                string titrehonoraires = "";

                // Shared across all lines and written only through ControlerDatePresence; a charge
                // takes its value only on lines where that call is made.
                string flag = string.Empty;

                // Only oqn and dgf fill the type lists; under dgf no type may omit its date, so
                // lstTypesHonoraireDateObligatoire stays null and is read only under oqn.
                if (statut == Statut.oqn)
                {
                    Fichier = "F7-";
                    lstTypesHonoraire = new ArrayList(new string[] { "50", "51", "52", "53", "54" });
                    // Labels must stay in the same order as the codes above, because the report
                    // pairs lstTypesHonoraire[i] with lstLibTypesHonoraire[i].
                    lstLibTypesHonoraire = new ArrayList(new string[] { "50 - Honoraires médicaux-médecins intervenant en SSR", "51 - Honoraires non médicaux-autres intervenants RR", "52 - Honoraires médicaux-Imagerie","53 - Honoraires médicaux-Laboratoires", "54 - Honoraires médicaux–Autres médico-techniques" });
                    // Types 52 and 53 are left out, so under oqn an empty date is accepted for
                    // them.
                    lstTypesHonoraireDateObligatoire = new ArrayList(new string[] { "50", "51", "54" });
                    titrehonoraires = "(format = 50 à 54)";
                }
                else if (statut == Statut.dgf)
                {
                    Fichier = "F8-";
                    lstTypesHonoraire = new ArrayList(new string[] { "60", "61" });
                    lstLibTypesHonoraire = new ArrayList(new string[] { "60 - Honoraires des PH ", "61 - Honoraires des personnels de rééducation-réadaptation" });
                    titrehonoraires = "(format = 60 à 61)"; ;
                }
                // Running sum per fee code, keyed by the same strings as lstTypesHonoraire and
                // started at 0, so every type gets a report row even when no line uses it.
                Dictionary<string, decimal> Total = new Dictionary<string, decimal>();
                foreach (string t in lstTypesHonoraire)
                {
                    Total.Add(t, 0);
                }

                // Positions of the four fields in a line: stay identifier, date, fee type, amount.
                int IDENTSEJ_RHS = 0;
                int DATERHS_RHS = 1;
                int TYPEHONORAIRE_RHS = 2;
                int MONTANT_RHS = 3;

                this.Nbligne = 0;
                while ((ligne = reader.ReadLine()) != null)
                {
                    #region controles
                    // Both counters include blank lines, so error line numbers match physical
                    // lines in the file.
                    Nbligne++;
                    noligne++;
                    bool flagremontee = false;
                    // Whitespace-only lines are skipped without any error and leave echec
                    // unchanged.
                    if (!String.IsNullOrEmpty(ligne.Trim()))
                    {
                        //Initialisation de l'objet Charge
                        ChargeActLib chargeactlib = new ChargeActLib();
                        chargeactlib.StatutFichier = statut;
                        //Controle en début de ligne.
                        if (!controledelimiteur(ligne))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG001", Controle.LIB_CG001, ligne, true, noligne);
                            flagremontee = true;
                        }
                        else if (!controleNombreChamp(ligne, 4))
                        {
                            AjouterErreurDsControl(ref _dsControl, "CG002", Controle.LIB_CG002, ligne, true, noligne);
                            flagremontee = true;
                        }
                        // The field checks run only if the delimiter and four-field checks passed,
                        // since they index tab[0] to tab[3].
                        if (!flagremontee)
                        {
                            //découpage de la ligne en tableau selon délimiteur.
                            string[] tab = ligne.Split(';');
                            //Transformer les champs saisis avec des apostrophe ex. 'x' en x
                            Utils.TransformationParametre(ref tab, ref ligne);

                            #region controle2 du champs

                            // From here every check runs even after an earlier one fails, so one
                            // line can add several errors; flagremontee only records that at least
                            // one did.
                            if (!controlChampNonNull(tab[IDENTSEJ_RHS]))
                            {
                                //Si false on passe echec.
                                AjouterErreurDsControl(ref _dsControl, "CG006", Controle.LIB_CG006, ligne, true, noligne);
                                flagremontee = true;
                            }
                            else
                            {
                                chargeactlib.IdentifiantSejour = tab[IDENTSEJ_RHS];
                            }

                            //controle type honoraire
                            if (!controlChampNonNull(tab[TYPEHONORAIRE_RHS]))
                            {
                                AjouterErreurDsControl(ref _dsControl, Fichier + "C02", String.Format(Controle.LIB_F7_C02, titrehonoraires), ligne, true, noligne);
                                flagremontee = true;
                            }
                            else
                            {
                                // Membership is an exact string match, so "050" is rejected with
                                // C03 even though it would convert to 50.
                                if (!lstTypesHonoraire.Contains(tab[TYPEHONORAIRE_RHS]))
                                {
                                    AjouterErreurDsControl(ref _dsControl, Fichier + "C03", String.Format(Controle.LIB_F7_C03, titrehonoraires), ligne, true, noligne);
                                    flagremontee = true;
                                }
                                else
                                {
                                    chargeactlib.TypeHonoraire = Convert.ToInt32(tab[TYPEHONORAIRE_RHS]);
                                }
                            }

                            //Controle Date
                            if (!controlChampNonNull(tab[DATERHS_RHS]))
                            {
                                if (statut == Statut.oqn)
                                {
                                    if (lstTypesHonoraireDateObligatoire.Contains(tab[TYPEHONORAIRE_RHS]))
                                    {
                                        AjouterErreurDsControl(ref _dsControl, Fichier + "C01", Controle.LIB_F7_C01, ligne, true, noligne);
                                        flagremontee = true;
                                    }
                                }
                                else
                                {
                                   AjouterErreurDsControl(ref _dsControl, Fichier + "C01", Controle.LIB_F8_C01, ligne, true, noligne);
                                   flagremontee = true;
                                }
                            }
                            else if (!controlDate(tab[DATERHS_RHS]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG003", Controle.LIB_CG003, ligne, true, noligne);
                                flagremontee = true;
                            }
                            else
                            {
                                // The date is read as eight characters, day, month and year in
                                // that order, rebuilt as dd/MM/yyyy and parsed with the current
                                // culture.
                                chargeactlib.Date = Convert.ToDateTime(tab[DATERHS_RHS].Substring(0, 2) + "/" + tab[DATERHS_RHS].Substring(2, 2) + "/" + tab[DATERHS_RHS].Substring(4, 4));
                                if (controlChampNonNull(chargeactlib.IdentifiantSejour))
                                {
                                    chargeactlib.IdentifiantSejour = tab[IDENTSEJ_RHS];
                                    // The RHS list is fetched again only when the stay differs
                                    // from the last dated line's stay, so consecutive lines of one
                                    // stay share one lookup, while interleaved stays cause a
                                    // lookup each time they alternate.
                                    if (idsej != chargeactlib.IdentifiantSejour)
                                    {
                                        _lstRHS = rhsSrv.RecupererRHS(Etat.EtabEnCours.IdentSej, chargeactlib.IdentifiantSejour);
                                        idsej = chargeactlib.IdentifiantSejour;
                                    }
                                    // ControlerDatePresence returns the matching RHS identifier
                                    // and can mark the line as failed and set flag through its ref
                                    // arguments.
                                    chargeactlib.IdRHSCorresp = ControlerDatePresence(_lstRHS, chargeactlib.Date, ligne, noligne, ref flagremontee, ref flag);
                                    chargeactlib.Flag = flag;
                                }
                            }

                            if (!controlChampNonNull(tab[MONTANT_RHS]))
                            {
                                AjouterErreurDsControl(ref _dsControl, Fichier + "C10", Controle.LIB_F7_C10, ligne, true, noligne);
                                flagremontee = true;
                            }
                            else if (!controlDecimal(tab[MONTANT_RHS]))
                            {
                                AjouterErreurDsControl(ref _dsControl, "CG004", Controle.LIB_CG004, ligne, true, noligne);
                                flagremontee = true;
                            }
                            else
                            {
                                // Zero and negative amounts get the same C10 error as an empty
                                // amount; Montant is still set, but flagremontee keeps the line
                                // out of the list.
                                if (Convert.ToDecimal(tab[MONTANT_RHS]) == 0 || Convert.ToDecimal(tab[MONTANT_RHS]) < 0)
                                {
                                    AjouterErreurDsControl(ref _dsControl, Fichier + "C10", Controle.LIB_F7_C10, ligne, true, noligne);
                                    flagremontee = true;
                                }
                                chargeactlib.Montant = Convert.ToDecimal(tab[MONTANT_RHS]);
                            }
                            #endregion
                        }
                        // Only error-free lines enter the list and the totals; for example, two
                        // valid type-50 lines of 10.5 and 4.5 leave Total["50"] at 15.
                        if (!flagremontee)
                        {
                            _lstChargeActLib.Add(chargeactlib);
                            // TypeHonoraire.ToString() gives back the code string that passed the
                            // C03 check, so the key is always present.
                            Total[chargeactlib.TypeHonoraire.ToString()] = Total[chargeactlib.TypeHonoraire.ToString()] + chargeactlib.Montant;
                        }
                        echec = echec ? true : flagremontee;
                    }
                    #endregion
                }

                // All or nothing: a single failed line means nothing is saved and no report is
                // added, although accepted lines remain in ListChargeActLib.
                if (!echec)
                {
                    EnregistrerChargeActLib(_lstChargeActLib);

                    Rapport rapport = new Rapport();

                    if (statut == Statut.dgf)
                    {
                        rapport.NumRapport = "R009";
                    }
                    else if (statut == Statut.oqn)
                    {
                        rapport.NumRapport = "R008";
                    }

                    rapport.Description = "Montant total par type de dépense";
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Type de dépense");
                    dt.Columns.Add("Montant");
                    // Total has one entry per code, so i walks the codes in list order; amounts
                    // are written with two decimals using the current culture's separator.
                    for (int i = 0; i < Total.Values.Count; i++)
                    {
                        string str = lstTypesHonoraire[i].ToString();
                        dt.Rows.Add(lstLibTypesHonoraire[i],string.Format("{0:0.00}",Total[str]));
                    }
                    rapport.DonneesRapport = dt;

                    AjouterRapportDsControl(ref _dsControl, rapport);
                }
            }
            catch (ControlerSrv.AnnulationImportException)
            {
                echec = true;    
            }
            catch (Exception ex)
            {
                echec = true;
                throw new AramisException(ex, "ControleFichier");
            }
            finally
            {
                // Runs on success, cancellation and rethrow alike, so the control results are
                // always recorded with echec and the line count before the reader is closed.
                EnregistrerDsControl(_dsControl, echec, Nbligne, nomFichierDetailErreur);
                if (reader != null)
                {
                    reader.Close();
                }
                ValiderEtapFichier();
            }

            return _dsControl;
        }

        ///<summary>
        ///Enregistre la liste des charges en base
        ///</summary>
        ///<param name="lstChargeActLib">liste de charge</param>
        /// 
        public void EnregistrerChargeActLib(List<ChargeActLib> lstChargeActLib)
        {
            try
            {
                // The table is dropped and recreated before each insert and holds rows of both
                // statuses in its Statut column, so saving one file removes rows stored by an
                // earlier import of either file.
                CreationTableChargeActLib();
                List<Format> lstFormat = new List<Format>();
                Format format;
                foreach (ChargeActLib p in lstChargeActLib)
                {
                    format = new Format();
                    format.ChampFormat.Add(new ChampFormat("IdentifiantSejour", 0, 0, DbType.String, p.IdentifiantSejour) );
                    format.ChampFormat.Add(new ChampFormat("Date", 0, 0, DbType.DateTime, p.Date));
                    format.ChampFormat.Add(new ChampFormat("TypeHonoraire", 0, 0, DbType.Int32, p.TypeHonoraire));
                    format.ChampFormat.Add(new ChampFormat("Montant", 0, 0, DbType.Decimal, p.Montant));
                    // The status goes in as the enum with DbType.String;
                    // TransformeEnListChargeActLib reads it back by comparing the text with "dgf".
                    format.ChampFormat.Add(new ChampFormat("Statut", 0, 0, DbType.String, p.StatutFichier));
                    format.ChampFormat.Add(new ChampFormat("IdRhs", 0, 0, DbType.Int32, p.IdRHSCorresp));
                    format.ChampFormat.Add(new ChampFormat("Flag", 0, 0, DbType.String, p.Flag));
                    lstFormat.Add(format);
                }
                // All rows are sent in one Insertion call; a false result becomes an exception,
                // which the catch below wraps like any failure from table creation.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_CHARGEACTLIB, lstFormat))
                {
                    throw new Exception(string.Format(Message.ERREUR_INSERTION_TABLE, RequeteSSR.INSERTION_CHARGEACTLIB));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EnregistrerChargeActLibOqn");
            }
        }

        /// <summary>
        /// Leaves an empty table: drops it if present, then creates it; a failed creation raises an
        /// exception wrapped in AramisException.
        /// </summary>
        private void CreationTableChargeActLib()
        {
            try
            {
                //Si la table est présente dans la base : 
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEACTLIB))
                {
                    //On drop la table
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_CHARGEACTLIB));
                }
                //On créé la nouvelle table
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_CHARGEACTLIB))
                {
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_CHARGEACTLIB));
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "CreationTableChargeDispoMed");
            }
        }

        public List<ChargeActLib> RecupererTous(Statut statut)
        {
            try
            {
                // Returns an empty list instead of querying when the table does not exist yet, for
                // example before the first successful import.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_CHARGEACTLIB))
                {
                    Format _paramSelection = new Format();
                    _paramSelection.ChampFormat.Add(new ChampFormat("Statut", 0, 0, DbType.String, statut));
                    return TransformeEnListChargeActLib(Etat.BaseEtab.Selection(RequeteSSR.SELECT_CHARGEACTLIB_STATUT, _paramSelection));
                }
                else
                {
                    return new List<ChargeActLib>();
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "RecupererTous");
            }
        }

        /// <summary>
        /// Maps each row by position, so the selection must return Id, stay, date, type, amount,
        /// RHS identifier, status and flag in that order, with status before flag at indexes 6 and
        /// 7.
        /// </summary>
        private List<ChargeActLib> TransformeEnListChargeActLib(List<List<object>> list)
        {
            List<ChargeActLib> lstChargeActLib = new List<ChargeActLib>();
            try
            {
                foreach (List<object> ligne in list)
                {
                    ChargeActLib chargeActLib = new ChargeActLib();
                    chargeActLib.Id = Convert.ToInt32(ligne[0]);
                    chargeActLib.IdentifiantSejour = Convert.ToString(ligne[1]);
                    chargeActLib.Date = Convert.ToDateTime(ligne[2]);
                    chargeActLib.TypeHonoraire = Convert.ToInt32(ligne[3]);
                    chargeActLib.Montant = Convert.ToDecimal(ligne[4]);
                    chargeActLib.IdRHSCorresp = Convert.ToInt32(ligne[5]);
                    chargeActLib.Flag = Convert.ToString(ligne[7]);
                    // Any status text other than "dgf" is read as oqn.
                    if (ligne[6].ToString() == "dgf")
                    {
                        chargeActLib.StatutFichier = Statut.dgf;
                    }
                    else
                    {
                        chargeActLib.StatutFichier = Statut.oqn;
                    }
                    lstChargeActLib.Add(chargeActLib);
                }
                return lstChargeActLib;
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "TransformeEnListChargeActLib");
            }
        }
    }
}
