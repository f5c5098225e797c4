/*
 * Reads a semicolon-separated LEG error file into a dsLEG dataset and writes an HTML summary of
 * those errors for the period given to the constructor. The dataset gets one row for each
 * non-empty error code found from the sixth field onward. GenererRapportErreurLEG is the entry
 * point. It fills the dataset, sets the ErreurExiste flag and deletes any earlier report at the
 * NomFichierRapport path. It calls EcrireRapport only when at least one row was loaded. The flag
 * therefore reflects only the most recent call, and stays false until the first one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Rapport des erreurs du fichier LEG de l'archive PMSI (erreurs de groupage : non respect des règles PMSI).
    /// Ligne du fichier LEG : FINESS;mois;année;n° de séjour;nombre d'erreurs;code erreur 1;code erreur 2;...
    /// </summary>
    public class LEGSrv
    {
        private Periode _periode;
        private bool _erreurExiste;

        public LEGSrv(Periode periode)
        {
            _periode = periode;
        }

        /// <summary>
        /// Indique si le dernier fichier LEG traité contient des erreurs
        /// </summary>
        public bool ErreurExiste
        {
            get { return _erreurExiste; }
        }

        /// <summary>
        /// Rapport html de synthèse des erreurs LEG de la période
        /// </summary>
        public FileInfo NomFichierRapport
        {
            get
            {
                // The month part of the name is the word TEST in test mode, otherwise the month
                // padded to two digits, so month 3 gives "03". No separator is inserted between
                // the prefix path and the file name.
                return new FileInfo(Etat.EtabEnCours.CheminFichiers + "RapportErreurLEG_" + _periode.Annee + "_"
                    + (_periode.ModeTest ? "TEST" : _periode.Mois.ToString("00")) + ".html");
            }
        }

        /// <summary>
        /// Lit le fichier LEG, charge ses erreurs dans le dataset et génère le rapport html de synthèse
        /// </summary>
        /// <param name="fichierLEG">chemin du fichier LEG</param>
        /// <returns>dataset des erreurs LEG</returns>
        public dsLEG GenererRapportErreurLEG(string fichierLEG)
        {
            dsLEG ds = new dsLEG();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(fichierLEG, Encoding.Default);
                string ligne;
                while ((ligne = sr.ReadLine()) != null)
                {
                    // Blank or whitespace-only lines produce no rows.
                    if (ligne.Trim() == string.Empty)
                        continue;

                    string[] champs = ligne.Split(';');
                    // Fields 0 to 3 identify the stay, and field 4, the error count, is never
                    // read. Each field from index 5 onward becomes its own row, so a line
                    // "F;03;Y;S;2;A1;B2" gives two rows, one for A1 and one for B2. A line with
                    // fewer than six fields gives no row.
                    for (int i = 5; i < champs.Length; i++)
                    {
                        // Empty codes, such as the one left by a trailing ';', are skipped.
                        if (champs[i].Trim() == string.Empty)
                            continue;

                        dsLEG.ERREUR_LEGRow row = ds.ERREUR_LEG.NewERREUR_LEGRow();
                        row.Finess = champs[0].Trim();
                        row.Mois = champs[1].Trim();
                        row.Annee = champs[2].Trim();
                        row.NumSejour = champs[3].Trim();
                        row.CodeErreur = champs[i].Trim();
                        ds.ERREUR_LEG.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read failure is wrapped with the method name, and the finally block still
                // closes the reader.
                throw new AramisException(ex, "GenererRapportErreurLEG");
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            // The flag is computed after the loop, so a file holding only blank lines or empty
            // codes leaves it false.
            _erreurExiste = ds.ERREUR_LEG.Rows.Count > 0;

            // Rapport de synthèse : nombre d'erreurs et de séjours par code erreur
            FileInfo rapport = NomFichierRapport;
            // The previous report is removed even when there are no errors, so no report from an
            // earlier run stays behind for this period.
            if (rapport.Exists)
                rapport.Delete();
            if (_erreurExiste)
                EcrireRapport(ds, rapport);

            return ds;
        }

        /// <summary>
        /// Ecrit le rapport html de synthèse des erreurs LEG
        /// </summary>
        private void EcrireRapport(dsLEG ds, FileInfo rapport)
        {
            // Two maps keyed by error code and sorted with the default string comparer, which sets
            // the row order of the HTML table. The first map counts every occurrence and the
            // second keeps the distinct stay numbers.
            SortedDictionary<string, int> nbErreurs = new SortedDictionary<string, int>();
            SortedDictionary<string, List<string>> sejours = new SortedDictionary<string, List<string>>();
            foreach (dsLEG.ERREUR_LEGRow row in ds.ERREUR_LEG.Rows)
            {
                if (!nbErreurs.ContainsKey(row.CodeErreur))
                {
                    nbErreurs.Add(row.CodeErreur, 0);
                    sejours.Add(row.CodeErreur, new List<string>());
                }
                nbErreurs[row.CodeErreur]++;
                // A stay repeated for the same code counts twice in nbErreurs but once here. Stay
                // S with code A1 on two lines gives 2 errors and 1 stay.
                if (!sejours[row.CodeErreur].Contains(row.NumSejour))
                    sejours[row.CodeErreur].Add(row.NumSejour);
            }

            // Creating the folder first keeps the StreamWriter from failing on a missing
            // directory.
            if (!rapport.Directory.Exists)
                rapport.Directory.Create();

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(rapport.FullName, false, Encoding.UTF8);
                sw.WriteLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/>");
                sw.WriteLine("<title>Synthèse des erreurs du non respect des règles PMSI</title></head>");
                sw.WriteLine("<body style=\"font-family:Arial;font-size:10pt\">");
                // HtmlEncode stops characters such as < or & in the period text or in codes from
                // being read as markup.
                sw.WriteLine("<h3>Synthèse des erreurs du non respect des règles PMSI - " + WebUtility.HtmlEncode(_periode.ToString()) + "</h3>");
                sw.WriteLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">");
                sw.WriteLine("<tr style=\"background-color:#D3D3D3\"><th>Code erreur</th><th>Nombre d'erreurs</th><th>Nombre de séjours</th></tr>");
                foreach (KeyValuePair<string, int> erreur in nbErreurs)
                {
                    sw.WriteLine("<tr><td>" + WebUtility.HtmlEncode(erreur.Key) + "</td><td align=\"right\">" + erreur.Value
                        + "</td><td align=\"right\">" + sejours[erreur.Key].Count + "</td></tr>");
                }
                sw.WriteLine("</table>");
                sw.WriteLine("<p>Anomalies non bloquantes : " + ds.ERREUR_LEG.Rows.Count + " erreur(s) au total.</p>");
                sw.WriteLine("</body></html>");
            }
            catch (IOException)
            {
                // Any IOException while writing, for example when the report is open in another
                // program, becomes an informational message asking the user to close the reports.
                throw new AramisInfoException("Fermer les rapports avant import.", "Rapport des erreurs LEG");
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
    }
}
