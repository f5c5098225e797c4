/*
 * Loads RHS records from a fixed-width text file into a SQLite table reached through
 * Etat.BaseEtab, writes line-level errors to a CSV file, and answers queries on that table.
 * Enregistrer drops and recreates the RHS table, cuts each line into fields by position and
 * inserts the rows in one transaction. For each row it also builds a DatesPresences string of
 * yyyyMMdd entries from the week number and the two day grids. The query methods pick one of three
 * stay identifiers and can narrow the result by week, unit or presence date. They turn result rows
 * into RHS objects through TransformerEnListRHS, and two of them parse the DatesPresences string
 * back into a DateTime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quatevia.ENCC.Aramis.DOMAINE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.Common;
using System.Data.SQLite;
using System.Data.Common;
using System.Data;
using System.Text.RegularExpressions;

namespace Quatevia.ENCC.Aramis.Service
{
    /// <summary>
    /// Keeps per-instance state across calls: the cached unit list, the two error flags set by
    /// Enregistrer, and the line counter behind NbLigne.
    /// </summary>
    public class RHSSrv : ControlerSrv
    {
        /// <summary>
        /// Cache filled by the first RecupererUm call and returned unchanged afterwards; nothing in
        /// this class clears it, so a later reload of the RHS table does not refresh it.
        /// </summary>
        private List<RHS> _lstUm;
        /// <summary>
        /// Set to true by Enregistrer when at least one line has a blank NumUm; reset to false at
        /// the start of each Enregistrer call.
        /// </summary>
        public bool ErreurUMVide;
        /// <summary>
        /// Set to true by Enregistrer when a line's day grids fail the seven-digit 0/1 check; reset
        /// at the start of each Enregistrer call.
        /// </summary>
        public bool ErreurJourPresence;
        /// <summary>
        /// Incremented only by MiseAjourNumSejourInterneAramis and never reset here, so it counts
        /// non-blank lines over every call made on this instance.
        /// </summary>
        private int _nbligne;

        /// <summary>
        /// Retourne le FileInfo du fichier de résultats de contrôles effectués sur les RHS.
        /// </summary>
        public FileInfo FichierRHSAvecErreur
        {
            // Builds a new FileInfo on every read by plain string concatenation, so CheminFichiers
            // must end with a path separator for the file to be placed inside that folder.
            get { return new FileInfo(Etat.EtabEnCours.CheminFichiers + "ErreurRHS.csv"); }
        }
		/// <summary>
        /// Retourne le nombre total de lignes dans le fichier RHS.
        /// </summary>
		public int NbLigne
        {
            // Reflects only the lines read by MiseAjourNumSejourInterneAramis, not those read by
            // Enregistrer, whose count stays in a local variable.
            get { return _nbligne; }
        }

        #region "Enregistrement"
        /// <summary>
        /// Enregistre les RHS à partir du fichier basé sur un format fixe.
        /// </summary>
        /// <param name="fileName">Arborescence complete du fichier.</param>
        public void Enregistrer(string fileName)
        {
            // Never assigned in this method; the transaction itself is driven through
            // Etat.BaseEtab's DemarrerTransaction, ValiderTransaction and AnnulerTransaction
            // calls.
            SQLiteTransaction transaction = null;
            StreamReader sr = null;
            // Both flags are cleared first so that the decision, in the finally block, to keep or
            // delete the error file reflects only this run.
            ErreurUMVide = false;
            ErreurJourPresence = false;
            StreamWriter sw = null;

            // The error file is recreated from scratch on each run: its folder is created if
            // needed and any previous file is removed before writing the header.
            if (!FichierRHSAvecErreur.Directory.Exists)
            {
                FichierRHSAvecErreur.Directory.Create();
            }
            if (FichierRHSAvecErreur.Exists)
            {
                FichierRHSAvecErreur.Delete();
            }
            // Opened in overwrite mode with the platform default encoding; every row written below
            // follows the header's five semicolon-separated columns, and the Bloquant column is
            // always "Oui".
            sw = new StreamWriter(FichierRHSAvecErreur.FullName, false, Encoding.Default);
            sw.WriteLine("Code_erreur;Libelle_erreur;Ligne_en_erreur;Bloquant;Numero_Ligne");
            // One-based count of lines read, written as the last column of each error row.
            int nombreLigne = 0;

            try
            {
                // Runs before the file is opened, so the RHS table is empty when reading starts,
                // and a failure here stops the import before any line is read.
                CreationTableRHS();
                sr = new StreamReader(fileName);
                //Déclaration du format
                Format r = new Format();
                //Ajout des champs, ATTENTION POSITIONS PAR RAPPORT A DC TELECHARGE SUR QUATEVIA
                r.ChampFormat.Add(new ChampFormat("NumSejourSSR", 25, 7, DbType.String, null, null));		//Substr(fl0_field,26, 7 )
                // Each ChampFormat gives a zero-based start and a length inside the line; the
                // trailing Substr comments give the same slices with one-based starts (25 here is
                // 26 there).
                r.ChampFormat.Add(new ChampFormat("NumAdministratif", 32, 20, DbType.String, null, null));	//Substr(fl0_field,33, 20 )
                r.ChampFormat.Add(new ChampFormat("TypeHospit", 94, 1, DbType.String, null, null));		    //Substr(fl0_field,95, 1 )
                r.ChampFormat.Add(new ChampFormat("NumeroSemaine", 115, 6, DbType.String, null, null));	    //Substr(fl0_field,116, 6 )
                r.ChampFormat.Add(new ChampFormat("JourneeHWE", 121, 5, DbType.String, null, null));	        // Substr(fl0_field,122, 5 )
                r.ChampFormat.Add(new ChampFormat("JourneeWE", 126, 2, DbType.String, null, null));		    //Substr(fl0_field,127, 2 )
                r.ChampFormat.Add(new ChampFormat("NumUm", 128, 4, DbType.String, null, null));		        //Substr(fl0_field,129, 4 )
                // Parsed as an 8-character DateTime field; the line comment marks this date as
                // optional in the source format.
                r.ChampFormat.Add(new ChampFormat("DateEntree", 95, 8, DbType.DateTime, null, null));		    // Facultatif : date d’entrée dans la structure SSR si période de l’entrée échappe au relevé hebdomadaire. Date précédant l’intévale du RHS
                r.ChampFormat.Add(new ChampFormat("DateSortie", 105, 8, DbType.DateTime, null, null));	    //Substr(fl0_field,106, 8 )	// Facultatif : date de sortie de la structure SSR si période de la sortie échappe au relevé hebdomadaire. Date suivant l’intévale du RHS
                // Start and length of 0 mean this field is not read from the line; its value is
                // computed from NumeroSemaine, JourneeHWE and JourneeWE, which are added earlier
                // in the list.
                r.ChampFormat.Add(new ChampFormat("DatesPresences", 0, 0, DbType.String, "", null));         //Calculer Dates Presences 
                // Index 10 in the list; the insert check below reads this position directly, so
                // inserting fields before it would change which field is tested.
                r.ChampFormat.Add(new ChampFormat("DP", 143, 8, DbType.String, null, null));		    

                try
                {
                    // All inserts for the file share one transaction, so any failed line rolls
                    // back the whole import.
                    Etat.BaseEtab.DemarrerTransaction();
                    
                    // The command object is shared through Etat.BaseEtab and is disposed in the
                    // finally block below, so it is valid only for the length of this import.
                    Etat.BaseEtab._cmd = Etat.BaseEtab._connexion.CreateCommand();
                    Etat.BaseEtab._cmd.CommandText = RequeteSSR.INSERTION_RHS ;
                    
                    //Ajout des paramètres avec les types voulus                    
                    string ligne = string.Empty;
                    // These three values carry the current line's week and day grids from their
                    // own fields to the later DatesPresences field, which is why the field order
                    // matters.
                    string numsem="";
                    string journeehwe="";
                    string journeewe="";
                    // Parameters are created once, in the same order as r.ChampFormat, so the
                    // loops below can use index i for both the parameter and its field; only the
                    // values change per line.
                    Etat.BaseEtab._cmd.Parameters.Clear();
                    for (int i = 0; i < r.ChampFormat.Count; i++)
                    {
                        Etat.BaseEtab._cmd.Parameters.Add(Etat.BaseEtab.CreerParametreSQL(r.ChampFormat[i]));
                    }
                    // Each line rebinds every parameter value on the same command and, if it
                    // passes the checks, runs one insert.
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        nombreLigne++;
                        bool isDonneValide = true;
                        for (int i = 0; i < r.ChampFormat.Count; i++)
                        {
                            // DatesPresences is skipped here because it has no position in the
                            // line; the else branch computes it instead.
                            if (Etat.BaseEtab._cmd.Parameters[i].ParameterName != "@DatesPresences")
                            {
                                Etat.BaseEtab._cmd.Parameters[i].Value = Etat.BaseEtab.RecupererValeurParametreSQL(r.ChampFormat[i], ligne);
                                if (Etat.BaseEtab._cmd.Parameters[i].ParameterName == "@NumeroSemaine")
                                {
                                    // Expected as six characters: two for the week, then four for
                                    // the year that is parsed from position 2.
                                    numsem = Etat.BaseEtab._cmd.Parameters[i].Value.ToString();
                                    int annee = 0;
                                    // A line is kept only when the parsed year is at least
                                    // Etat.ANNEE_EN_COURS. An empty week number skips the parse
                                    // and leaves annee at 0, so it is measured against that same
                                    // bound.
                                    if (!((numsem == string.Empty || int.TryParse(numsem.Substring(2, 4), out annee)) && annee >= Etat.ANNEE_EN_COURS))
                                    {
                                        isDonneValide = false;
                                        // Leaving the field loop early means the remaining
                                        // parameters still hold the previous line's values, but
                                        // the row is not inserted because isDonneValide is false.
                                        break;
                                    }
                                }
                                else if (Etat.BaseEtab._cmd.Parameters[i].ParameterName == "@JourneeHWE")
                                    journeehwe = Etat.BaseEtab._cmd.Parameters[i].Value.ToString();
                                else if (Etat.BaseEtab._cmd.Parameters[i].ParameterName == "@JourneeWE")
                                    journeewe = Etat.BaseEtab._cmd.Parameters[i].Value.ToString();

                                // A blank unit number is logged as CPMSI08 but does not stop the
                                // insert; the stay number in the message comes from @NumSejourSSR,
                                // which was already filled at index 0.
                                if (Etat.BaseEtab._cmd.Parameters[i].ParameterName == "@NumUm" && Etat.BaseEtab._cmd.Parameters[i].Value.ToString().Trim() == string.Empty)
                                {
                                    ErreurUMVide = true;
                                    sw.WriteLine("CPMSI08;Numéro d'UM non renseigné;Numéro de séjour SSR : " + Etat.BaseEtab._cmd.Parameters["@NumSejourSSR"].Value.ToString()+";Oui;"+nombreLigne );
                                }
                            }
                            else
                            {
                                // WE and HWE are joined, trimmed, and must form exactly seven 0/1
                                // characters. For example "00" + "11111" passes, while a grid with
                                // a blank or any other digit fails.
                                if (!Regex.IsMatch(journeewe.Trim() + journeehwe.Trim(), "^([01]{7})$"))
                                {
                                    ErreurJourPresence = true;
                                    // On a bad grid the row is still inserted, but with an empty
                                    // DatesPresences, and a CPMSI10 line is added to the error
                                    // file.
                                    Etat.BaseEtab._cmd.Parameters[i].Value = "";
                                    sw.WriteLine("CPMSI10;Au moins une journée de présence n’est pas à 0 ou 1;Numéro de séjour SSR : " + Etat.BaseEtab._cmd.Parameters["@NumSejourSSR"].Value.ToString()+";Oui;"+nombreLigne );
                                }
                                else
                                {
                                    // Uses numsem, journeehwe and journeewe from this line, since
                                    // their fields come earlier in the format list than
                                    // DatesPresences.
                                    Etat.BaseEtab._cmd.Parameters[i].Value = CalculerChampDatesPresences(numsem, journeehwe, journeewe);
                                }
                            }
                        }
                        
                        //Insertion en base pour les lignes valides en terme de numsemaine 

                        if (isDonneValide && r.ChampFormat[10].Valeur.ToString().Trim()!= "RHSABS")
                        {
                            int retour = Etat.BaseEtab._cmd.ExecuteNonQuery();
                            // Zero affected rows counts as a failure and is thrown into the catch
                            // below, which rolls back the whole file.
                            if (retour == 0) throw new Exception(string.Format("Erreur Insertion RHS : {0}", Etat.BaseEtab._cmd.CommandText + Etat.BaseEtab._cmd.Parameters));
                        }
                    }
                    Etat.BaseEtab.ValiderTransaction();
                }
                catch (Exception e)
                {
                    // Rolls back every insert of this run and rethrows; the outer catch then wraps
                    // this AramisException a second time.
                    Etat.BaseEtab.AnnulerTransaction();
                    throw new AramisException("Erreur sur l'enregistrement des RHS - " + e.Message, "EnregistrerRHS");
                }
                finally
                {
                    if(sw!=null)
                        sw.Close();
                    // Runs on success and on failure alike: the error file is kept only when at
                    // least one CPMSI08 or CPMSI10 line was written.
                    if (!ErreurUMVide && !ErreurJourPresence)
                        FichierRHSAvecErreur.Delete();
                    if (Etat.BaseEtab._cmd != null)
                        Etat.BaseEtab._cmd.Dispose();
                    if (transaction != null)
                        transaction.Dispose();
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "EnregistrerRHS à partir de fichier");
            }
            finally
            {
                // The reader is closed here and not in the inner finally, so it is also released
                // when CreationTableRHS fails before the inner try.
                if (sr != null)
                    sr.Close();
                sw.Close();
            }
        }
        /// <summary>
        /// Enregistre un jeu de date avec les ids rhs des lignes correspodnantes lors du contrôle des RHS.
        /// </summary>
        /// <param name="lstRHS">Liste des RHS.</param>
        public void EnregistrerDate(List<RHS> lstRHS)
        {
            try
            {
                // The date table is dropped and recreated, so each call replaces the dates stored
                // by any previous call.
                CreationTableDateRHS();
                // Collects one two-field row (RHS id, date) per present day over all RHS, and
                // inserts them in a single Insertion call at the end.
                List<Format> r = new List<Format>();
                foreach (RHS rhs in lstRHS)
                {
                    string ligne = "";
                    DateTime dateLundi = new DateTime();
                    // Same decoding as CalculerChampDatesPresences: the first two characters give
                    // the week and the next four give the year. A NumeroSemaine shorter than six
                    // characters makes Substring throw, and that error is wrapped below.
                    dateLundi = Utils.RecupererDateLundi(Convert.ToInt32(rhs.NumeroSemaine.Substring(0, 2)), Convert.ToInt16(rhs.NumeroSemaine.Substring(2, 4)));
                    // j counts days from the week's base date: 0 to 4 for the five HWE characters,
                    // then 5 and 6 for the two WE characters. It advances whether or not the day
                    // is present.
                    int j = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        if (rhs.JourneeHWE.Substring(i, 1) == "1")
                        {

                            DateTime dps = dateLundi.AddDays(j);
                            Format temp = new Format();
                            temp.ChampFormat.Add(new ChampFormat("id", 0, 0, DbType.Int32, rhs.Id, ""));
                            temp.ChampFormat.Add(new ChampFormat("Date", 0, 0, DbType.DateTime, dps, null));
                            r.Add(temp);
                            ligne += dps.ToString("yyyyMMdd") + ";";
                        }

                        j++;
                    }
                    // Continues from j = 5, so the first WE flag maps to base date + 5 days and
                    // the second to + 6.
                    for (int i = 0; i < 2; i++)
                    {
                        if (rhs.JourneeWE.Substring(i, 1) == "1")
                        {

                            DateTime dps = dateLundi.AddDays(j);
                            Format temp = new Format();
                            temp.ChampFormat.Add(new ChampFormat("id", 0, 0, DbType.Int32, rhs.Id, ""));
                            temp.ChampFormat.Add(new ChampFormat("Date", 0, 0, DbType.DateTime, dps, null));
                            r.Add(temp);
                            ligne += dps.ToString("yyyyMMdd") + ";";
                        }
                        j++;
                    }
                }
                // Inserts all collected rows with the INSERT_TABLE_DATERHS query; an empty lstRHS
                // sends an empty list.
                Etat.BaseEtab.Insertion(RequeteSSR.INSERT_TABLE_DATERHS, r);
            }
            catch (Exception e)
            {
                throw new AramisException(e, "EnregistrerDate");
            }
        }

        /// <summary>
        /// Reads a semicolon-separated file where each non-blank line holds the administrative
        /// number first and the internal stay number second. It then runs UPDATE_RHS_NUM_INTERNE
        /// once per line in a single Insertion call.
        /// </summary>
        public void MiseAjourNumSejourInterneAramis(string filename)
        {
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename);
                string ligne = null;

                List<Format> r = new List<Format>();

                while ((ligne = sr.ReadLine()) != null)
                {
                    // Blank or whitespace-only lines are skipped and not counted in _nbligne.
                    if (!string.IsNullOrEmpty(ligne.Trim()))
                    {
                        _nbligne++;
                        // A line without a semicolon has no val[1], so it throws
                        // IndexOutOfRangeException, which is wrapped in AramisException; no update
                        // has run at that point because Insertion comes after the loop.
                        var val = ligne.Split(';');
                        var format = new Format();
                        format.ChampFormat.Add(new ChampFormat("NumSejourInterneAramis", 0, 0, DbType.String, val[1], null));
                        format.ChampFormat.Add(new ChampFormat("NumAdministratif", 0, 0, DbType.String, val[0], null));
                        r.Add(format);
                    }
                }
                // Insertion reports failure through its return value, which is turned into an
                // exception carrying the query text.
                if (!Etat.BaseEtab.Insertion(RequeteSSR.UPDATE_RHS_NUM_INTERNE, r))
                    throw new Exception(string.Format(Message.ERREUR_UPDATE_RHS, RequeteSSR.UPDATE_RHS_NUM_INTERNE));
            }
            catch (Exception e)
            {
                throw new AramisException(e, "MiseAjourNumSejourInterneAramis");
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
        }

        #endregion

        #region "Suppression"
        /// <summary>
        /// Supprime les RHS, ainsi que toutes autres données en base ayant un lien avec les RHS.
        /// </summary>
        public void SupprimerRHS()
        {
            try
            {
                // The two SEJOURDOUBLON tables are dropped without checking DropTable's result;
                // only a failed drop of the RHS table raises an error.
                if(Etat.BaseEtab.VerificationTableExist("SEJOURDOUBLON"))
                    Etat.BaseEtab.DropTable("drop table SEJOURDOUBLON");
                if(Etat.BaseEtab.VerificationTableExist("SEJOURDOUBLON_FICHIER"))
                    Etat.BaseEtab.DropTable("drop table SEJOURDOUBLON_FICHIER");
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_RHS))
                {
                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_RHS)))
                        throw new Exception(string.Format(Message.ERREUR_DROP_TABLE, RequeteSSR.TABLE_RHS));
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "SupprimerRHS");
            }
        }
        #endregion

        #region "Selection"
        /// <summary>
        /// Récupère tous les RHS.
        /// </summary>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererTousRHS()
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                // The row-to-object conversion depends on the column order returned by SELECT_RHS;
                // see TransformerEnListRHS.
                lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS));
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererTousRHS");
            }
            return lstRhs;
        }
		/// <summary>
        /// Récupère tous les Numéros d'Unités Médicales présents dans les RHS.
        /// </summary>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererUm()
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                // Queries the database only on the first call; later calls return the same list
                // instance, so callers that modify it change the cache.
                if (_lstUm == null)
                {
                    _lstUm = new List<RHS>();

                    foreach (var r in Etat.BaseEtab.Selection(RequeteSSR.SELECT_UM_RHS))
                    {
                        var rhs = new RHS();
                        // Only NumUm is filled in each RHS built here; every other property keeps
                        // its default value.
                        rhs.NumUm = r[0].ToString();
                        _lstUm.Add(rhs);
                    }
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererUm");
            }
            return _lstUm;
        }

        /// <summary>
        /// Récupère une liste de rhs dont le numéro séjour SSR correspond au paramètre.
        /// </summary>
        /// <param name="typeident">Type d'identification du séjour</param>
        /// <param name="numeroidentification">Numéro de séjour SSR parent des RHS.</param>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererRHS(TypeIdentSejour typeident, string numeroidentification)
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                // Each identifier type picks both the column bound as a parameter and a matching
                // query. A TypeIdentSejour value other than these three runs no query and returns
                // the empty list.
                if (typeident == TypeIdentSejour.NumSejourPMSI)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumSejourSSR", 0, 0, DbType.String, numeroidentification, null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_IDENT_PARNUMSEJSSR, r));
                }
                else if (typeident == TypeIdentSejour.NumAdminPMSI)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumAdministratif", 0, 0, DbType.String, numeroidentification, null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_IDENT_PARNUMADM, r));
                }
                else if (typeident == TypeIdentSejour.NumSejInterne)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumSejourInterneAramis", 0, 0, DbType.String, numeroidentification, null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_IDENT_PARNUMSEJINTARAMIS, r));
                }

            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHSParNumSem");
            }
            return lstRhs;
        }
        /// <summary>
        /// Récupère une liste de rhs dont le numéro séjour SSR correspond au paramètre et tels que l'une des dates du paramètre appartient aux dates de presences des rhs
        /// </summary>
        /// <param name="typeident">Type d'identification du séjour</param>
        /// <param name="numeroidentification">Numéro de séjour SSR parent des RHS.</param>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererRHSParDate(TypeIdentSejour typeident, string numeroidentification,DateTime date)
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                if (typeident == TypeIdentSejour.NumSejourPMSI)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumSejourSSR", 0, 0, DbType.String, numeroidentification, null));
                    // Wraps the date in % wildcards for a LIKE match against the DatesPresences
                    // string, so a row matches when the yyyyMMdd text occurs anywhere in its list.
                    r.ChampFormat.Add(new ChampFormat("DatesPresences", 0, 0, DbType.String, "%"+date.ToString("yyyyMMdd")+"%", null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_IDENT_PARNUMSEJSSRETDATE, r));
                }
                else if (typeident == TypeIdentSejour.NumAdminPMSI)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumAdministratif", 0, 0, DbType.String, numeroidentification, null));
                    r.ChampFormat.Add(new ChampFormat("DatesPresences", 0, 0, DbType.String,"%" + date.ToString("yyyyMMdd") + "%", null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_IDENT_PARNUMADMETDATE, r));
                }
                else if (typeident == TypeIdentSejour.NumSejInterne)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumSejourInterneAramis", 0, 0, DbType.String, numeroidentification, null));
                    r.ChampFormat.Add(new ChampFormat("DatesPresences", 0, 0, DbType.String, "%" + date.ToString("yyyyMMdd") + "%", null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_IDENT_PARNUMSEJINTARAMISETDATE, r));
                }

            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHSParDate");
            }
            return lstRhs;
        }
		/// <summary>
        /// Récupère une liste de rhs dont le numéro séjour SSR correspond au paramètre.
        /// </summary>
        /// <param name="typeident">Type d'identification du séjour</param>
        /// <param name="numeroidentification">Numéro de séjour SSR parent des RHS.</param>
        /// <param name="numeroSemaine">Numéro de semaine.</param>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererRHSParSemaine(TypeIdentSejour typeident, string numeroidentification, int numeroSemaine)
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                string nomChamp = "";
                // Only the column name changes between identifier types. It is inserted into the
                // query text with string.Format, while the value itself stays a parameter; for any
                // other type nomChamp stays empty.
                if (typeident == TypeIdentSejour.NumSejourPMSI)
                {
                    nomChamp = "NumSejourSSR";
                }
                else if (typeident == TypeIdentSejour.NumAdminPMSI)
                {
                    nomChamp = "NumAdministratif";
                }
                else if (typeident == TypeIdentSejour.NumSejInterne)
                {
                    nomChamp = "NumSejourInterneAramis";
                }
                string requete = string.Format(RequeteSSR.SELECT_RHS_PAR_IDENT_ET_SEMAINE, nomChamp);
                   
                    Format r = new Format();
                    // Bound under the generic name NumSejour whatever column nomChamp selected, so
                    // the query text must use @NumSejour.
                    r.ChampFormat.Add(new ChampFormat("NumSejour", 0, 0, DbType.String, numeroidentification, null));
                    // The week is left-padded to two digits: 5 becomes "05" and 12 stays "12".
                    // Larger values are not trimmed, so 123 stays "123".
                    r.ChampFormat.Add(new ChampFormat("NumeroSemaine", 0, 0, DbType.String, numeroSemaine.ToString().PadLeft(2, '0'), null));
                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(requete, r));
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHSParSemaine");
            }
            return lstRhs;
        }
		
		/// <summary>
        /// Récupère une liste de rhs dont le numéro séjour SSR correspond au paramètre.
        /// </summary>
        /// <param name="typeident">Type d'identification du séjour</param>
        /// <param name="numeroidentification">Numéro de séjour SSR parent des RHS.</param>
        /// <param name="numeroSemaine">Numéro de semaine.</param>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererRHSParSemaine_UM(TypeIdentSejour typeident, string numeroidentification, int numeroSemaine, string numUM)
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                if (typeident == TypeIdentSejour.NumSejourPMSI)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumSejourSSR", 0, 0, DbType.String, numeroidentification, null));
                    r.ChampFormat.Add(new ChampFormat("NumeroSemaine", 0, 0, DbType.String, numeroSemaine.ToString().PadLeft(2, '0'), null));
                    // NumUM is passed as given, with no trimming or padding, so it must match the
                    // stored unit number exactly.
                    r.ChampFormat.Add(new ChampFormat("NumUM", 0, 0, DbType.String, numUM, ""));

                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_SSR, r));
                }
                else if (typeident == TypeIdentSejour.NumAdminPMSI)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumAdministratif", 0, 0, DbType.String, numeroidentification, null));
                    r.ChampFormat.Add(new ChampFormat("NumeroSemaine", 0, 0, DbType.String, numeroSemaine.ToString().PadLeft(2, '0'), null));
                    r.ChampFormat.Add(new ChampFormat("NumUM", 0, 0, DbType.String, numUM, ""));

                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_ADM, r));
                }
                else if (typeident == TypeIdentSejour.NumSejInterne)
                {
                    Format r = new Format();
                    r.ChampFormat.Add(new ChampFormat("NumSejourInterneAramis", 0, 0, DbType.String, numeroidentification, null));
                    r.ChampFormat.Add(new ChampFormat("NumeroSemaine", 0, 0, DbType.String, numeroSemaine.ToString().PadLeft(2, '0'), null));
                    r.ChampFormat.Add(new ChampFormat("NumUM", 0, 0, DbType.String, numUM, ""));

                    lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection(RequeteSSR.SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_INTERNE, r));
                }
               
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHSParSemaine_UM");
            }
            return lstRhs;
        }
		/// <summary>
		/// Récupère la date de présence la plus ancienne pour un rhs donné.
		/// </summary>
		/// <param name="idRHS">Id d'un RHS.</param>
		/// <returns>Date de présence.</returns>
        public DateTime RecupererPremiereDatePresenceRHS(int idRHS)
        {
            // DateTime.MaxValue is returned when the stored value is empty, so callers can tell
            // that no presence date was found.
            DateTime minDate = DateTime.MaxValue;
            string dates = string.Empty;
            try
            {
                Format r = new Format();
                r.ChampFormat.Add(new ChampFormat("Id", 0, 0, DbType.String, idRHS, null));

                // MIN over rows with this id picks one DatesPresences string, not the earliest
                // date inside it. The earliest date is taken from that string's first entry, which
                // is the first present day of the week.
                dates = Etat.BaseEtab.SelectionScalar("select MIN(datespresences) FROM RHS Where id=@Id", r).ToString();
                if (!string.IsNullOrEmpty(dates))
                {
                    string[] dp = dates.Split(';');
                    string d = dp[0];
                    // The first entry is read as year from characters 0 to 3, month from 4 and 5,
                    // and day from 6 and 7.
                    minDate = new DateTime(Convert.ToInt32(d.Substring(0, 4)), Convert.ToInt32(d.Substring(4, 2)), Convert.ToInt32(d.Substring(6, 2)));
                }

            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererPremiereDatePresenceRHS");
            }
            return minDate;
        }
		/// <summary>
        /// Récupère la date de présence la plus récente pour un rhs donné.
        /// </summary>
        /// <param name="idRhs">Id d'un RHS.</param>
        /// <returns>Date de présence.</returns>
        public DateTime RecupererDerniereDatePresenceRHS(int idRhs)
        {
            // DateTime.MinValue is returned when the stored value is empty.
            DateTime maxDate = DateTime.MinValue;
            string dates = string.Empty;
            try
            {
                Format r = new Format();
                r.ChampFormat.Add(new ChampFormat("Id", 0, 0, DbType.String, idRhs, null));

                dates = Etat.BaseEtab.SelectionScalar("select MAX(datespresences) FROM RHS Where id=@Id", r).ToString();

                if (!string.IsNullOrEmpty(dates))
                {
                    string[] dp = dates.Split(';');
                    // The stored string ends with a semicolon, so Split gives an empty last piece
                    // and the last date is at Length - 2. For example, "d1;d2;" splits into d1, d2
                    // and an empty string (Length 3), so index 1 gives d2.
                    string d = dp[dp.Length-2];
                    maxDate = new DateTime(Convert.ToInt32(d.Substring(0, 4)), Convert.ToInt32(d.Substring(4, 2)), Convert.ToInt32(d.Substring(6, 2)));
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererDerniereDatePresenceRHS");
            }
            return maxDate;
        }
        /// <summary>
        /// Récupère une liste de rhs dont le numéro séjour SSR correspond au paramètre, et tels que l'une des dates du paramètre appartient aux dates de presences des rhs
        /// </summary>
        /// <param name="typeident">Type d'identification du séjour</param>
        /// <param name="numeroidentification">Numéro de séjour SSR parent des RHS.</param>
        /// <param name="dates">Dates de présence</param>
        /// <returns>Liste de RHS.</returns>
        public List<RHS> RecupererRHSDatesPresences(TypeIdentSejour typeident, string numeroidentification, DateTime[] dates)
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                Format r;
                // Builds one LIKE test per date, joined by " or ". Two dates A and B give " and
                // (DatesPresences like '%A%' or DatesPresences like '%B%')" once the last four
                // characters (" or ") are cut and ")" is added.
                string condition = " and (";
                foreach (DateTime date in dates)
                {
                    // The dates are written into the SQL text as yyyyMMdd strings, while the stay
                    // identifier below is still passed as a parameter.
                    condition += "DatesPresences like '%" + date.ToString("yyyyMMdd") + "%' or ";
                }
                condition = condition.Substring(0, condition.Length - 4) + ")";
                    r = new Format();
                    // As in RecupererRHS, only these three identifier types run a query; any other
                    // returns the empty list.
                    if (typeident == TypeIdentSejour.NumSejourPMSI)
                    {
                        r.ChampFormat.Add(new ChampFormat("NumSejourSSR", 0, 0, DbType.String, numeroidentification, null));
                        lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection("select * from RHS where NumSejourSSR = @NumSejourSSR" + condition, r));
                    }
                    else if (typeident == TypeIdentSejour.NumAdminPMSI)
                    {
                        r.ChampFormat.Add(new ChampFormat("NumAdministratif", 0, 0, DbType.String, numeroidentification, null));
                        lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection("select * from RHS where NumAdministratif = @NumAdministratif" + condition, r));
                    }
                    else if (typeident == TypeIdentSejour.NumSejInterne)
                    {
                        r.ChampFormat.Add(new ChampFormat("NumSejourInterneAramis", 0, 0, DbType.String, numeroidentification, null));
                        lstRhs = TransformerEnListRHS(Etat.BaseEtab.Selection("select * from RHS where NumSejourInterneAramis = @NumSejourInterneAramis" + condition, r));
                    }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHSDatesPresences");
            }
            return lstRhs;
        }

        #endregion

        #region "Utilitaire"
		/// <summary>
        /// Calcule le champ datepresence à partir du numsemaine, journéehwe et journeewe
        /// </summary>
        /// <param name="numSemaine">Numéro de semaine en 6 caractères.</param>
        /// <param name="journeesHWE">Champ GridHWE 5 caractères.</param>
        /// <param name="journeesWE">Champ GridWE 2 caractères.</param>
        /// <returns>Les dates de présence au format yyyyMMdd, chacune suivie d'un point-virgule.</returns>
        public string CalculerChampDatesPresences(string numSemaine, string journeesHWE, string journeesWE)
        {
            try
            {
                string dps="";
                DateTime dateLundi = new DateTime();
                // numSemaine must hold at least six characters, with the week in the first two and
                // the year in the next four. journeesHWE needs at least five characters and
                // journeesWE at least two, or Substring throws and the error is wrapped below.
                dateLundi = Utils.RecupererDateLundi(Convert.ToInt32(numSemaine.Substring(0, 2)), Convert.ToInt16(numSemaine.Substring(2, 4)));
               
                // Day offset from the base date returned by RecupererDateLundi: 0 to 4 for the HWE
                // flags, then 5 and 6 for the WE flags. It moves forward on every flag, present or
                // not.
                int j = 0;
                for (int i = 0; i < 5; i++)
                {
                    if (journeesHWE.Substring(i, 1) == "1")
                    {

                        DateTime dp = dateLundi.AddDays(j);
                        // Each present day adds its yyyyMMdd text and a semicolon, so the result
                        // always ends with ";" unless it is empty. For example, HWE "11000" with
                        // WE "01" yields base+0, base+1 and base+6, each followed by ";".
                        dps += dp.ToString("yyyyMMdd") + ";";
                    }
                    j++;
                }
                for (int i = 0; i < 2; i++)
                {
                    if (journeesWE.Substring(i, 1) == "1")
                    {
                        DateTime dp = dateLundi.AddDays(j);
                        dps += dp.ToString("yyyyMMdd") + ";";
                        
                    }
                    j++;
                }
                // Returns an empty string when every flag is 0; Enregistrer stores that as an RHS
                // with no presence dates.
                return dps;
            }
            catch (Exception e)
            {
                throw new AramisException(e, "CalculerChampDatesPresences");
            }
        }
        #endregion

        #region "Privée"
		 /// <summary>
        /// Transforme une liste de list d'objet en liste de RHS.
        /// </summary>
        /// <param name="list">Lignes lues en base.</param>
        /// <returns>Liste de RHS.</returns>
        private List<RHS> TransformerEnListRHS(List<List<object>> list)
        {
            List<RHS> lstRhs = new List<RHS>();
            try
            {
                RHS rhs;
                foreach (List<object> o in list)
                {
                    rhs = new RHS();
                    // Columns are read by position, 0 to 11: id, NumSejourSSR,
                    // NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, the two
                    // grids, NumUm, the entry and exit dates, and DatesPresences. Every query
                    // passed here must return them in this order.
                    rhs.Id = Convert.ToInt32(o[0]);
                    rhs.NumsejourSSR = o[1].ToString();
                    rhs.NumsejourInterneAramis = o[2].ToString();
                    rhs.NumAdministratif = o[3].ToString();
                    rhs.TypeHospit = o[4].ToString();
                    rhs.NumeroSemaine = o[5].ToString();
                    rhs.JourneeHWE = o[6].ToString();
                    rhs.JourneeWE = o[7].ToString();
                    rhs.NumUm = o[8].ToString();
                    // NULL dates and a NULL DatesPresences leave the RHS property at its default
                    // instead of being converted.
                    if (o[9] != DBNull.Value)
                        rhs.DateEntree = Convert.ToDateTime(o[9].ToString());
                    if (o[10] != DBNull.Value)
                        rhs.DateSortie = Convert.ToDateTime(o[10].ToString());
                    if (o[11] != DBNull.Value)
                        rhs.DatesPresences = o[11].ToString();
                    lstRhs.Add(rhs);
                }
            }
            catch (Exception e)
            {
                throw new AramisException(e, "RecupererRHSParNumSem");
            }
            return lstRhs;
        }
		
		 /// <summary>
        /// Crée la table des RHS si besoin, et vide la table si trouvée.
        /// </summary>
        private void CreationTableRHS()
        {
            try
            {
                // Dropping and recreating, rather than deleting rows, gives each import an empty
                // table built from CREATION_TABLE_RHS; a failed drop stops the import before the
                // file is read.
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_RHS))
                {
                    if (!Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_RHS)))
                        throw new Exception("Erreur suppression table rhs");
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHS))
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_RHS));

            }
            catch (Exception e)
            {
                throw new AramisException(e, "CreationTableRHS");
            }
        }

        /// <summary>
        /// Drops and recreates the table used by EnregistrerDate. Unlike CreationTableRHS, it does
        /// not check the result of the drop; only a failed creation raises an error.
        /// </summary>
        private void CreationTableDateRHS()
        {
            try
            {
                if (Etat.BaseEtab.VerificationTableExist(RequeteSSR.TABLE_DATERHS))
                {
                    // If this drop fails silently, CreationNouvelleTable runs against the existing
                    // table, and its false result is the only error reported.
                    Etat.BaseEtab.DropTable(string.Format(Requete.DROP_TABLE, RequeteSSR.TABLE_DATERHS));
                }
                if (!Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_DATERHS))
                    throw new Exception(string.Format(Message.ERREUR_CREATION_TABLE, RequeteSSR.TABLE_DATERHS));

            }
            catch (Exception e)
            {
                throw new AramisException(e, "CreationTableDateRHS");
            }
        }
        #endregion
    }
}
