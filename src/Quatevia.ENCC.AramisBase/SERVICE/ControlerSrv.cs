/*
 * Validates the lines and fields of a semicolon-delimited import file and turns the results into
 * stored errors and CSV reports. Most check methods test one rule, return false on failure and
 * copy the offending value into the shared _erreur field. AjouterErreurDsControl logs failures
 * into the ERREUR table of a dsControle dataset and keeps its blocking and non-blocking counters.
 * EnregistrerDsControl reads that dataset to update the imported-file record, replace the stored
 * errors for the file, write a detail CSV into the working directory and rebuild the synthesis
 * table. GenererCSVStandard exports the synthesis and report tables into one CSV.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.Common;
using System.Text.RegularExpressions;

using System.Data;

using System.IO;
using System.Text;
using System.Xml;
#endregion


namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Contrôles sur le fichier format XXX à importer
    /// </summary>
    public class ControlerSrv : ISERVICE.IControlerSrv
    {
        #region membre

        /// <summary>
        /// Line count of the file under control; it is only stored and exposed here, and nothing in
        /// this class reads it.
        /// </summary>
        private int _nbligne;
        /// <summary>
        /// Propriété membre stockant le nombre de lignes du fichier à contrôler.
        /// </summary>
        public int Nbligne
        {
            get { return _nbligne; }
            set { _nbligne = value; }
        }

        /// <summary>
        /// Holds the value that failed the most recent check. A successful check leaves it
        /// unchanged, so it can still hold an older failure.
        /// </summary>
        private string _erreur;

        /// <summary> Pour utilisation dans le cadre d'un import multi fichiers </summary>
        public bool GererMultiFichiers;

        /// <summary>
        /// Initialised from the current establishment's file path each time an instance is created.
        /// Detail files are written to this value joined directly with a file name, so it must end
        /// with a path separator.
        /// </summary>
        private string _repTravailFichiers = Etat.EtabEnCours.CheminFichiers;
        public string RepTravailFichiers
        {
            get { return _repTravailFichiers; }
            set { _repTravailFichiers = value; }
        }
        /// <summary>
        /// When null, logged errors get an empty NomFichier instead of a file name.
        /// </summary>
        private FileInfo _nomFichierImport = null;
        public FileInfo NomFichierImportEnCours
        {
            get { return _nomFichierImport; }
            set { _nomFichierImport = value; }
        }

        #endregion

        /// <summary>
        ///  Controle : Contrôle du format du fichier à importer
        /// </summary>
        /// <param name="ligne">Ligne de fichier à vérifier</param>
        /// <param name="longueur">longueur</param>
        /// <returns>bool</returns>
        public bool controleformat(string ligne, int longueur)
        {
            bool res = true;

            try
            {
                // The length must match exactly, so a line that is one character too long fails
                // just like one that is too short. A null line throws a NullReferenceException,
                // which is wrapped.
                if (ligne.Length != longueur)
                {
                    _erreur = ligne;
                    res = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controleformat");
            }

            return res;

        }

        /// <summary>
        ///  Controle : Contrôle que le fichier à importer soit bien délimité
        /// </summary>
        /// <param name="ligne">Ligne de fichier à vérifier</param>
        /// <returns>bool</returns>
        public bool controledelimiteur(string ligne)
        {
            bool res = true;

            try
            {

                // A single semicolon anywhere in the line is enough to pass.
                if (ligne.IndexOf(";") < 0)
                {
                    _erreur = ligne;
                    res = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controledelimiteur");
            }

            return res;

        }

        /// <summary>
        /// Controle à partir : du délimiteur de décomposer la ligne en champ 
        /// </summary>
        /// <param name="ligne">Ligne de fichier à vérifier</param>
        /// <param name="nombrechamp">Nombre de champs dans le format</param>
        /// <returns>bool</returns>
        public bool controleNombreChamp(string ligne, int nombrechamp)
        {
            bool res = true;

            try
            {
                // Split keeps empty pieces, so a trailing delimiter counts as a field. For
                // example, "a;b;" gives 3 fields, the same as "a;b;c".
                string[] tablignechamp = ligne.Split(';');
                if (tablignechamp.Length != nombrechamp)
                {
                    _erreur = ligne;
                    res = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controleNombreChamp");
            }

            return res;

        }

        /// <summary>
        /// Controle le format d'un seul champ à la fois
        /// </summary>
        /// <param name="champ">Champ du format</param>
        /// <returns>bool</returns>
        public bool controlechamp(ChampFormat champ)
        {

            bool res = true;

            try
            {
                // ctrl du format sur le champ
                if (!Regex.IsMatch(champ.Valeur.ToString(), champ.Controle))
                {
                    _erreur = champ.Valeur.ToString();
                    res = false;
                }

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controlechamp");
            }

            return res;

        }

        /// <summary>
        /// Controle l'ensemble des champs à la fois
        /// </summary>
        /// <param name="format">Format du fichier à valider</param>
        /// <param name="ligne">Ligne de fichier à vérifier</param>
        /// <returns>bool</returns>
        public bool controletousChamps(Format format, String ligne)
        {

            string valeurchamp;
            bool res = true;

            try
            {
                // ctrl du format sur chacun des champs
                foreach (ChampFormat champ in format.ChampFormat)
                {
                    // Fields are cut by fixed position and length, not by delimiter. A line
                    // shorter than Position + Longueur makes Substring throw, and the whole call
                    // fails with an AramisException.
                    valeurchamp = ligne.Substring(champ.Position, champ.Longueur);
                    // The loop does not stop at the first failure, so every field is tested.
                    // _erreur receives the whole line, not the bad field.
                    if (!Regex.IsMatch(valeurchamp, champ.Controle))
                    {
                        _erreur = ligne;
                        res = false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controletousChamps");
            }

            return res;

        }

        /// <summary>
        ///  Contrôle si une date est valide
        /// </summary>
        /// <param name="date">Date à contrôler</param>
        /// <returns>bool</returns>
        public bool controlDate(string date)
        {
            bool CtrlOk = false;

            try
            {
                try
                {
                    // Only values whose trimmed length is 8 are tried; any other length returns
                    // false without setting _erreur.
                    if (date.Trim().Length == 8)
                    {
                        // Rebuilds ddMMyyyy as dd/MM/yyyy and parses it with the current culture.
                        // Under a culture that reads month first, the day and month are swapped or
                        // rejected. Any parse failure lands in the inner catch and returns false.
                        DateTime dt = DateTime.Parse(date.Substring(0, 2) + "/" + date.Substring(2, 2) + "/" + date.Substring(4, 4));
                        CtrlOk = true;
                    }
                }
                catch
                {
                    _erreur = date;
                    CtrlOk = false;
                }
                return CtrlOk;

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controlDate");
            }
        }

        /// <summary>
        /// Contrôle un champ DECIMAL 
        /// </summary>
        /// <param name="champ">Chiffre à contrôler</param>
        /// <returns>bool</returns>
        public bool controlDecimal(string champ)
        {
            bool res = false;

            try
            {
                // A comma is refused before parsing, so only a dot can serve as the decimal
                // separator. For example, "12,5" fails here.
                if (champ.Contains(","))
                {
                    _erreur = champ;
                    return false;
                }
                decimal dcm;
                // TryParse uses the current culture and reports failure through its result without
                // throwing. A null value throws at Contains above, which sets _erreur and is
                // wrapped.
                res = Decimal.TryParse(champ, out dcm);
            }
            catch (Exception ex)
            {
                _erreur = champ;
                throw new AramisException(ex, "controlDecimal");
            }
            return res;
        }

        /// <summary>
        /// Contrôle un champs entier
        /// </summary>
        /// <param name="champ">Chiffre à contrôler</param>
        /// <returns>bool</returns>
        public bool controlInteger(string champ)
        {
            bool ok = false;
            try
            {
                // A null string converts to zero and so passes. Text that is not a whole number,
                // or that falls outside the Int64 range, throws and fails.
                Convert.ToInt64(champ);
                ok = true;
            }
            catch
            {
                _erreur = champ;
                ok = false;
            }
            return ok;

        }

        /// <summary>
        /// Contrôle le format du sa
        /// </summary>
        /// <param name="Sa">Champ SA</param>
        /// <returns>bool</returns>
        public bool controlFormatSa(string Sa)
        {
            bool res = true;
            try
            {
                // Any dot in the value fails it.
                if (Sa.Contains("."))
                {
                    _erreur = Sa;
                    res = false;
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "controlFormatSa");
            }

            return res;
        }

        /// <summary>
        /// Contrôle le format non null du champ
        /// </summary>
        /// <param name="Champ">Champ</param>
        /// <returns>bool</returns>
        public bool controlChampNonNull(string Champ)
        {
            bool res = true;

            try
            {
                // Both null and "" fail; a value made only of spaces passes.
                if (String.IsNullOrEmpty(Champ))
                {
                    _erreur = Champ;
                    res = false;
                }

            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "controlChampNonNull");
            }

            return res;
        }

        /// <summary>
        /// Comparaison de deux dates pour validation des dates d'entrée et de sortie du séjour.
        /// </summary>
        /// <param name="dt1">Date 1</param>
        /// <param name="dt2">Date 2</param>
        /// <returns>0 si égalité, 1 si dt1 antérieure ou dt2 non renseignée, 2 si dt1 postérieure</returns>
        public int controleDeuxDates(DateTime dt1, DateTime dt2)
        {
            // After the equal and earlier cases, dt1 must be later than dt2, so the branches cover
            // every ordering and -1 is only the initial value.
            int res = -1;

            try
            {
                if (dt1 == dt2)
                {
                    //egalite
                    res = 0;
                }
                else
                    if (dt1 < dt2)
                    {
                        res = 1;
                    }
                    else
                        if (new DateTime() == dt2)
                        {
                            res = 1;
                        }
                        else
                            if (dt1 > dt2)
                            {
                                res = 2;
                            }
            }

            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// Contrôle de la longueur de l'identifiant patient.
        /// </summary>
        /// <param name="Sa">Identifiant patient à contrôler</param>
        /// <returns>boolean</returns>
        public bool controleTaille(string Sa)
        {

            bool resu = true;

            try
            {
                // Up to 20 characters pass; 21 or more fail.
                if (Sa.Length > 20)
                {
                    _erreur = Sa;
                    resu = false;
                }

            }

            catch (Exception ex)
            {
                throw new AramisException(ex, "controleTaille");
            }

            return resu;

        }

        #region Dataset de controle

        /// <summary>
        /// Ajoute une erreur dans le dataset de contrôle
        /// </summary>
        /// <param name="dsctrl">dataset</param>
        /// <param name="CodeControle">Code erreur</param>
        /// <param name="LibControle">Libellé erreur</param>
        /// <param name="LigneEnErreur">Ligne qui produit l'erreur</param>
        /// <param name="Bloquant">Precise si l'erreur est bloquante ou non</param>
        /// <param name="numligne">Numéro de la ligne en erreur</param>
        public void AjouterErreurDsControl(ref dsControle dsctrl, string CodeControle, string LibControle, string LigneEnErreur, bool Bloquant, int numligne)
        {
            try
            {
                // Error rows are capped. At a count of 650000 the test still passes, so one more
                // row is added (650001) and no prompt follows. After that, no more rows are
                // stored, but the counters below keep growing.
                if (dsctrl.ERREUR.Rows.Count<=650000)
                {
                    dsControle.ERREURRow rowerreur = dsctrl.ERREUR.NewERREURRow();
                    rowerreur.CodeControle = CodeControle;
                    rowerreur.NomControle = LibControle;
                    try
                    {
                        // VerifyXmlChars throws on characters XML cannot hold. The whole line is
                        // then replaced by a fixed message, so the dataset stays serialisable as
                        // XML.
                        LigneEnErreur = XmlConvert.VerifyXmlChars(LigneEnErreur);
                    }
                    catch
                    {
                        LigneEnErreur = "La ligne en erreur contient des caractères invalides";
                    }
                    rowerreur.Erreur = "\"" + LigneEnErreur + "\"";
                    rowerreur.Bloquant = Bloquant;
                    rowerreur.NomFichier = _nomFichierImport != null ? _nomFichierImport.Name : "";
                    rowerreur.NumeroLigne = numligne;
                    dsctrl.ERREUR.Rows.Add(rowerreur);

                    // The prompt appears only when this add brings the count to exactly 650000. If
                    // the user declines, a final blocking row with NumeroLigne -1 is added and the
                    // import is aborted.
                    if (dsctrl.ERREUR.Rows.Count == 650000 
                        && !MessageEnc.MessageAsk("Import", 
                        "Le fichier contient plus de 65000 erreurs.\n\nVoulez vous poursuivre l'import ?\n\nNb : Les erreurs supplémentaires ne seront pas affichées dans le rapport des erreurs."))
                    {
                        rowerreur = dsctrl.ERREUR.NewERREURRow();
                        rowerreur.CodeControle = "";
                        rowerreur.NomControle = "Import interrompu";
                        rowerreur.Erreur = "Import interrompu par l'utilisateur";
                        rowerreur.Bloquant = true;
                        rowerreur.NumeroLigne = -1;
                        dsctrl.ERREUR.Rows.Add(rowerreur);

                        throw new AnnulationImportException("Import annulé.");
                    }
                }

                // The counters are incremented for every call, even when the row itself was
                // dropped by the cap. These counters feed the file record in EnregistrerDsControl.
                if (Bloquant)
                {
                    dsctrl.FichierEnControl.NbErreurB++;
                }
                else
                {
                    dsctrl.FichierEnControl.NbErreurNB++;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region EXCEPTION
        /// <summary>
        /// Thrown when the user declines to continue at the error cap. The surrounding catch
        /// rethrows the same object, so callers can catch it by type.
        /// </summary>
        public class AnnulationImportException : Exception
        {
            public AnnulationImportException(string message) : base(message) { }
        }
        #endregion

        /// <summary>
        /// Ajoute le résultat d'un rapport dans le dataset de controle.
        /// </summary>
        /// <param name="dsctrl">Dataset</param>
        /// <param name="rapport">Rapport à ajouter dans le dataset</param>
        public void AjouterRapportDsControl(ref dsControle dsctrl, DOMAINE.Rapport rapport)
        {
            try
            {
                dsControle.RAPPORTSRow rowrapport = dsctrl.RAPPORTS.NewRAPPORTSRow();
                rowrapport.NumRapport = rapport.NumRapport;
                rowrapport.Description = rapport.Description;
                // Column 0 is read without a check, so a report table with no columns throws and
                // is wrapped. Only the first four columns are copied; any others are dropped.
                rowrapport.Col1Nom = rapport.DonneesRapport.Columns[0].Caption;
                if (rapport.DonneesRapport.Columns.Count > 1)
                { rowrapport.Col2Nom = rapport.DonneesRapport.Columns[1].Caption; }
                if (rapport.DonneesRapport.Columns.Count > 2)
                { rowrapport.Col3Nom = rapport.DonneesRapport.Columns[2].Caption; }
                if (rapport.DonneesRapport.Columns.Count > 3)
                { rowrapport.Col4Nom = rapport.DonneesRapport.Columns[3].Caption; }
                dsctrl.RAPPORTS.Rows.Add(rowrapport);

                //Lignes de données
                dsControle.DATA_RAPPORTRow rwdata;
                foreach (DataRow rw in rapport.DonneesRapport.Rows)
                {
                    rwdata = dsctrl.DATA_RAPPORT.NewDATA_RAPPORTRow();
                    // Each data row is tagged with the report number; GenererCSVStandard later
                    // selects on that tag to group rows by report.
                    rwdata.CodeRapport = rapport.NumRapport;
                    rwdata.Col1Valeur = rw[0].ToString();
                    if (rapport.DonneesRapport.Columns.Count > 1)
                    { rwdata.Col2Valeur = rw[1].ToString(); }
                    if (rapport.DonneesRapport.Columns.Count > 2)
                    { rwdata.Col3Valeur = rw[2].ToString(); }
                    if (rapport.DonneesRapport.Columns.Count > 3)
                    { rwdata.Col4Valeur = rw[3].ToString(); }
                    dsctrl.DATA_RAPPORT.Rows.Add(rwdata);
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "AjouterRapportDsControl");
            }
        }
        #endregion

        #region Enregistrement du dataset


        /// <summary>
        /// Enregistre le dataset de controle et genere le fichier résumé des erreurs
        /// </summary>
        /// <param name="dsctrl">dataset</param>
        public void EnregistrerDsControl(dsControle dsctrl, bool erreursBloquantes, int nbLigneFichier, String nomfichierDetail)
        {
            // Same as the full overload, with the imported-file record always updated.
            EnregistrerDsControl(dsctrl, erreursBloquantes, nbLigneFichier, nomfichierDetail, true);
        }

        public void EnregistrerDsControl(dsControle dsctrl, bool erreursBloquantes, int nbLigneFichier, string nomfichierDetail, bool majTableFichier)
        {
            try
            {
                if (string.IsNullOrEmpty(dsctrl.FichierEnControl.CheminFichier))
                    throw new Exception("Nom de fichier non renseigné");

                // A path that is neither an existing file nor a directory, and is not one of these
                // three fixed names, makes the method return silently. In that case nothing is
                // updated, deleted or written.
                if (!File.Exists(dsctrl.FichierEnControl.CheminFichier)
                    && !Directory.Exists(dsctrl.FichierEnControl.CheminFichier)
                    && dsctrl.FichierEnControl.CheminFichier != "SAISIE MANUELLE DES UM-SA"
                    && dsctrl.FichierEnControl.CheminFichier != "ControleDoublonSejour"
                    && dsctrl.FichierEnControl.CheminFichier != "ControleUmNull")
                {
                    return;
                }
                if (dsctrl.FichierEnControl.Id < 0)
                    throw new Exception("Id de fichier non renseigné");

                //1) Mise à jour de la table Fichier à partir du dataset modifier par le control
                if (majTableFichier)
                {
                    FichierImportSrv SrvFichier = new FichierImportSrv();
                    // Success is stored as the opposite of erreursBloquantes, together with the
                    // counters built by AjouterErreurDsControl.
                    SrvFichier.EnregistrerFichierImporter(
                        dsctrl.FichierEnControl.Id,
                        dsctrl.FichierEnControl.CheminFichier,
                        !erreursBloquantes,
                        nbLigneFichier,
                        dsctrl.FichierEnControl.NbErreurB,
                        dsctrl.FichierEnControl.NbErreurNB);
                }


                //2) Supprime dans TABLE_ERREUR toutes les erreurs liées au fichier en table
                ErreurSrv SrvErreur = new ErreurSrv();
                // Earlier errors for this file id are deleted before the new list is inserted. A
                // rerun therefore replaces the stored errors rather than adding to them.
                SrvErreur.SupprimerErreurParIdFichier(dsctrl.FichierEnControl.Id);

                //3) Insertion des nouvelles erreurs dans TABLE_ERREUR
                //4) Génération du fichier des erreurs
                List<Erreur> LstErreurs = new List<Erreur>();
                StreamWriter swdet = null;

                try
                {
                    if(!Directory.Exists(_repTravailFichiers))
                        Directory.CreateDirectory(_repTravailFichiers);

                    // Opening with append set to false overwrites any earlier detail file. If
                    // another process has the file locked, the IOException is turned into the
                    // "close the reports" message at the end.
                    swdet = new StreamWriter(_repTravailFichiers + nomfichierDetail, false, Encoding.Default);

                    //Premiere ligne contenant le nom des colonnes
                    string strline = "";
                    foreach (DataColumn rw in dsctrl.ERREUR.Columns)
                    {
                        // La colonne NomFichier n'est écrite que dans le cadre
                        // d'un import multi fichiers.

                        if (rw.ColumnName != "NomFichier")
                            strline += rw.Caption + ";";
                        else if (GererMultiFichiers)
                            strline += rw.Caption + ";";
                    }
                    swdet.WriteLine(strline);

                    //ecriture dans le fichier
                    Erreur err;
                    foreach (DataRow rw in dsctrl.ERREUR.Rows)
                    {
                        //** Put dans TABLE_ERREUR
                        err = new Erreur();
                        // Values are read by position, so the ERREUR columns must keep the order
                        // code, label, line, blocking, file name, line number.
                        err.Code = rw[0].ToString();
                        err.Libelle = rw[1].ToString();
                        err.Ligne = rw[2].ToString();
                        err.Bloquant = Convert.ToBoolean(rw[3]);
                        err.NomFichier = rw[4].ToString();
                        err.NumLigne = Convert.ToInt32(rw[5]);
                        err.IDFichier = dsctrl.FichierEnControl.Id;

                        //** fichier erreur
                        string strListBloquant = "Oui";
                        if (!err.Bloquant)
                            strListBloquant = "Non";
                        // A negative line number, such as the -1 of the abort row, is written as
                        // an empty last field.
                        strline = err.Code + ";" + err.Libelle + ";" + err.Ligne + ";" + strListBloquant + ";" + (GererMultiFichiers ? err.NomFichier + ";" : "") + ((err.NumLigne < 0) ? "" : err.NumLigne.ToString());
                        swdet.WriteLine(strline);
                        LstErreurs.Add(err);
                    }
                }
                finally
                {
                    // The file is closed before the database insert, so it is released even when a
                    // row conversion throws.
                    if(swdet!=null) swdet.Close();
                }
                // Ajout des erreurs en bdd

                SrvErreur.EnregistrerErreur(LstErreurs);

                //5) Ajout du fichier de détail dans le dataset de controle
                dsControle.FICHIERRow rwFIC = dsctrl.FICHIER.NewFICHIERRow();
                rwFIC.NomFichier = nomfichierDetail;
                dsctrl.FICHIER.Rows.Add(rwFIC);

                //6) Mettre à jour TABLE_ERREUR_SYNTHESE
                List<List<object>> LstErrsyn = SrvErreur.RecupererListeErreurSynthese(dsctrl.FichierEnControl.Id);
                dsctrl.ERREUR_SYNTHESE.Clear();
                foreach (List<object> tab in LstErrsyn)
                {
                    dsControle.ERREUR_SYNTHESERow rwErSyn = dsctrl.ERREUR_SYNTHESE.NewERREUR_SYNTHESERow();
                    rwErSyn.Code = Convert.ToString(tab[0]);
                    rwErSyn.Libelle = Convert.ToString(tab[1]);
                    rwErSyn.NbErreur = Convert.ToInt32(tab[2]);
                    rwErSyn.Taux = "";
                    // A rate is computed only when the fifth item is positive. For example, 30
                    // errors on 1200 lines gives 0.025 × 100, written as "2.50 %". A zero line
                    // count throws a DivideByZeroException, which is wrapped.
                    if (Convert.ToInt32(tab[4]) > 0)
                    {
                        decimal decErr = Convert.ToDecimal(rwErSyn.NbErreur) / nbLigneFichier;
                        rwErSyn.Taux = (decErr * 100).ToString("0.00") + " %"; ;
                    }
                    rwErSyn.Bloquant = Convert.ToBoolean(tab[3]);

                    dsctrl.ERREUR_SYNTHESE.Rows.Add(rwErSyn);
                }
            }
            catch (IOException)
            {
                // Any IOException raised in this method, not only one from the detail file, is
                // reported as a request to close open reports.
                throw new AramisInfoException("Fermer les rapports avant import.", "Fichier détails des erreurs");
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "AjouterRapportDsControl");
            }
        }
        #endregion

        #region Export du dataset en CSV

        public void GenererCSVStandard(dsControle dsctrl, String nomFic)
        {
            // The writer is created outside the try, so a failure to open the file is not wrapped
            // in AramisException. Encoding.Default uses the system code page.
            StreamWriter swctrl = new StreamWriter(nomFic, false, System.Text.Encoding.Default);

            try
            {
                if (dsctrl.ERREUR_SYNTHESE != null)
                {
                    string strEntetes = "\"Code erreur\";\"Libellé erreur\";\"Nombre\";\"% ligne\";\"Bloquant\"";
                    GenererTabCSV("Synthèse des erreurs", strEntetes, dsctrl.ERREUR_SYNTHESE.Select(), swctrl);
                }

                if (dsctrl.RAPPORTS != null)
                {
                    foreach (dsControle.RAPPORTSRow rwrapp in dsctrl.RAPPORTS.Rows)
                    {
                        string nomTableau = "Rapport " + rwrapp.NumRapport + " - " + rwrapp.Description;
                        string strEntetes = "";
                        strEntetes = rwrapp.Col1Nom;
                        // Columns 3 to 5 are read by position as Col2Nom to Col4Nom, so a report
                        // whose extra columns were never set adds no empty headers.
                        if (!string.IsNullOrEmpty(rwrapp[3].ToString()))
                        {
                            strEntetes += ";" + rwrapp.Col2Nom;
                        }
                        if (!string.IsNullOrEmpty(rwrapp[4].ToString()))
                        {
                            strEntetes += ";" + rwrapp.Col3Nom;
                        }
                        if (!string.IsNullOrEmpty(rwrapp[5].ToString()))
                        {
                            strEntetes += ";" + rwrapp.Col4Nom;
                        }

                        // Rows are picked by the report number stored in CodeRapport, which
                        // AjouterRapportDsControl copied from NumRapport.
                        DataRow[] rws = dsctrl.DATA_RAPPORT.Select("CodeRapport='" + rwrapp.NumRapport + "'");
                        GenererTabCSV(nomTableau, strEntetes, rws, swctrl);

                    }
                }
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererCSVStandard");
            }
            finally
            {
                swctrl.Flush();
                swctrl.Close();
            }
        }

        /// <summary>
        /// Builds the header from every column caption and uses the table's string form as the
        /// title.
        /// </summary>
        private void GenererTabCSV(DataTable table, StreamWriter writer)
        {
            string strColumns = "";

            foreach (DataColumn col in table.Columns)
            {
                strColumns += col.Caption + ";";
            }

            GenererTabCSV(table.ToString(), strColumns, table.Select(), writer);
        }

        /// <summary>
        /// Génère des données CSV pour CONSULTATION GLOBALE
        /// </summary>
        private void GenererTabCSV(String nomTableau, string ligneEntete, DataRow[] lignesData, StreamWriter writer)
        {
            try
            {
                writer.WriteLine("TABLEAU : " + nomTableau);
                // The trailing ';' left by header builders is removed, so header fields match data
                // fields one for one.
                writer.WriteLine(ligneEntete.TrimEnd(';'));

                foreach (DataRow tableRow in lignesData)
                {
                    object[] ItemArray = new object[tableRow.ItemArray.Length];
                    string strFormat = "";

                    for (int j = 0; j < tableRow.ItemArray.Length; j++)
                    {
                        // Reads lignesData[0] only inside the loop, so an empty array is safe and
                        // still writes a title, a header and a blank line. For DATA_RAPPORT,
                        // column 0 (the report code) is left out.
                        if (lignesData[0].Table.TableName == "DATA_RAPPORT" && j == 0) //le code du rapport n'est pas repris dans les lignes du CSV
                        {
                            continue;
                        }
                        else
                        {
                            ItemArray[j] = tableRow[j];

                            if (j != tableRow.ItemArray.Length - 1)
                            {
                                // Placeholders keep the source column index. For example, a
                                // five-column DATA_RAPPORT row gives "{1};{2};{3};{4}", and slot 0
                                // of ItemArray stays null and unused. Values are written as they
                                // are, without quoting.
                                strFormat += "{" + j.ToString() + "};";
                            }
                            else
                            {
                                strFormat += "{" + j.ToString() + "}";
                            }
                        }

                    }

                    writer.WriteLine(string.Format(strFormat, ItemArray));
                }
                // A blank line separates one table from the next in the shared CSV.
                writer.WriteLine("");
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "GenererTabCSV");
            }
        }
        #endregion

        #region Verifier ouverture fichier et headers

        /// <summary>
        /// Verifier si le fichier de détails des erreurs est exploitable
        /// </summary>
        /// <param name="nomFic"></param>
        public void VerifierFichierDetailErreurOuvert(string nomFic)
        {
            FileStream swdet = null;
            try
            {
                // A file that does not exist passes, because there is nothing to check.
                if (File.Exists(nomFic))
                {
                    // Opening for write while allowing others only to read fails with IOException
                    // if another process already has the file open. The stream is closed straight
                    // away, since it is only a probe.
                    swdet = new FileStream(nomFic, FileMode.Open, FileAccess.Write, FileShare.Read);
                }
            }
            catch (IOException)
            {
                throw new AramisInfoException("Veuillez fermer le fichier des détails d'erreurs : " + nomFic, "Fichier ouvert");
            }
            finally
            {
                if(swdet!=null) swdet.Close();
            }
        }
        #endregion
    }
}
