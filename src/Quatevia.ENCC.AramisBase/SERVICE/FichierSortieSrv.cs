/*
 * Builds an HTML error summary of the imported files. For each file with Id above 0 and ImportOK
 * set, it turns the error counts from ErreurSrv into a report table and adds that report to a
 * dsControle dataset. The dataset is then written as XML and run through the SyntheseErreur.xslt
 * stylesheet to produce the HTML.
 */
using System;
using System.Collections.Generic;
using Quatevia.ENCC.AramisBase.ISERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.Xsl;
using System.Security.Policy;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Classe implémentant les méthodes d'IFichierSortie
    /// </summary>
    public class FichierSortieSrv : IFichierSortieSrv
    {
        /// <summary>
        /// Fonction de génération du fichier de synthèse
        /// </summary>
        /// <param name="nomfichierxml">fichier de sortie xml</param>
        /// <param name="nomfichierhtml">fichier de sortie html</param>
        public void GenererFichierSynthese(string nomfichierxml, string nomfichierhtml)
        {
            try
            {
                FichierImportSrv FichierImportSrv = new FichierImportSrv();
                List<FichierImport> lfic = FichierImportSrv.RecupererFichierImporter();

                dsControle ds = new dsControle();
                ds.FichierEnControl = new FichierImport(0, "Synthèse d'erreur") { };
                ControlerSrv ControlerSrv = new ControlerSrv();

                ErreurSrv ErreurSrv = new ErreurSrv();
                foreach (FichierImport fi in lfic)
                {
                    // Files not yet imported, and Id 0, get no report.
                    if (fi.Id > 0 && fi.ImportOK)
                    {
                        Rapport r = new Rapport();
                        r.NumRapport = "Fichier " + fi.Id.ToString();
                        r.Description = fi.TitreFichier;
                        DataTable dt = new DataTable();

                        dt.Columns.Add("Code erreur");
                        dt.Columns.Add("Libellé");
                        dt.Columns.Add("Nombre");
                        dt.Columns.Add("Taux");
                        List<List<object>> lerreur = ErreurSrv.RecupererListeErreurSynthese(fi.Id);

                        foreach (List<object> lsterreur in lerreur)
                        {
                            DataRow row = dt.NewRow();
                            row[0] = Convert.ToString(lsterreur[0]);
                            row[1] = Convert.ToString(lsterreur[1]);
                            row[2] = Convert.ToInt32(lsterreur[2]);
                            // Rate = count / NbLignes, shown as a percentage with two decimals: 3
                            // errors out of 200 lines gives 0.015, shown as "1.50 %". NbLignes of
                            // 0 makes the decimal division throw, and the catch wraps that error
                            // in an AramisException.
                            decimal nbre = Convert.ToDecimal(lsterreur[2]) / fi.NbLignes;
                            row[3] = ((nbre * 100).ToString("0.00") + " %");
                            dt.Rows.Add(row);

                        }
                        r.DonneesRapport = dt;
                        ControlerSrv.AjouterRapportDsControl(ref ds, r);
                    }
                }

                // The XML has to be written to disk first because the transform reads it by path;
                // it is deleted once the HTML is produced, so only the HTML file remains.
                ds.WriteXml(nomfichierxml);

                XslCompiledTransform xt = new XslCompiledTransform();
                // The stylesheet is loaded from the IHM folder under the application's startup
                // directory.
                xt.Load(Application.StartupPath + @"\IHM\SyntheseErreur.xslt");
                xt.Transform(nomfichierxml, nomfichierhtml);
                if (File.Exists(nomfichierxml)) File.Delete(nomfichierxml);
            }
            catch (Exception ex)
            {
                throw new Common.AramisException(ex, "GenererFichierSynthese");
            }
        }
    }
}
