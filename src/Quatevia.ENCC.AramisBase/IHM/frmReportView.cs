using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Xsl;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Fenêtre d'affichage d'un rapport HTML (rapport d'erreurs d'un import, rapport de données)
    /// </summary>
    public partial class frmReportView : frmBase
    {
        /// <summary>
        /// Module à l'origine du rapport
        /// </summary>
        public enum Module
        {
            /// <summary>
            /// Only EPP builds the HTML from DataSetXml. For ImportPMSI the HTML file must already
            /// exist.
            /// </summary>
            EPP,
            ImportPMSI
        }

        #region Attributs

        private Module _moduleRapport = Module.EPP;
        private FileInfo _nomfichierhtml;
        private FileInfo _nomfichierCSVPerso;
        private DataSet _dataSetXml;
        private string _nomDataTable = "";
        private string _titreFenetre = "";

        #endregion

        #region Attributs Get Set

        /// <summary>
        /// Module à l'origine du rapport
        /// </summary>
        public Module ModuleRapport
        {
            get { return _moduleRapport; }
            set { _moduleRapport = value; }
        }

        /// <summary>
        /// Fichier HTML du rapport (généré à partir de DataSetXml pour le module EPP)
        /// </summary>
        public FileInfo Nomfichierhtml
        {
            get { return _nomfichierhtml; }
            set { _nomfichierhtml = value; }
        }

        /// <summary>
        /// Fichier CSV du rapport, ouvert par le lien CSV
        /// </summary>
        public FileInfo NomfichierCSVPerso
        {
            get { return _nomfichierCSVPerso; }
            set { _nomfichierCSVPerso = value; }
        }

        /// <summary>
        /// Données du rapport, mises en page par IHM\Erreur.xslt pour le module EPP
        /// </summary>
        public DataSet DataSetXml
        {
            get { return _dataSetXml; }
            set { _dataSetXml = value; }
        }

        /// <summary>
        /// Table du rapport à afficher (ERREUR, DATA_RAPPORT) ; vide : toutes
        /// </summary>
        public string NomDataTable
        {
            get { return _nomDataTable; }
            set { _nomDataTable = value; }
        }

        /// <summary>
        /// Titre de la fenêtre
        /// </summary>
        public string TitreFenetre
        {
            get { return _titreFenetre; }
            set { _titreFenetre = value; }
        }

        #endregion

        #region Constructeur

        public frmReportView()
        {
            InitializeComponent();
        }

        #endregion

        #region Evenements

        private void frmReportView_Load(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(_titreFenetre))
                    this.Text = _titreFenetre;

                // The CSV link is shown only if the file exists when the form loads.
                lkbCSV.Visible = (_nomfichierCSVPerso != null && _nomfichierCSVPerso.Exists);

                // Rapport des fichiers de l'étude : mis en page à partir des données
                // Rapport de l'import PMSI : écrit par l'import
                if (_moduleRapport == Module.EPP && _dataSetXml != null && _nomfichierhtml != null)
                {
                    GenererHtml();
                }

                // This is checked after GenererHtml, so a file it has just written is displayed.
                // With no file, the browser link is hidden and a placeholder page is shown.
                if (_nomfichierhtml != null && File.Exists(_nomfichierhtml.FullName))
                {
                    wbRapport.Navigate(new Uri(_nomfichierhtml.FullName));
                }
                else
                {
                    lkbHtml.Visible = false;
                    wbRapport.DocumentText = "<html><body>Aucun rapport à afficher.</body></html>";
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void lkbCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // This is reachable only when the link is visible. If the file has been removed
                // since loading, the error goes through AfficherErreur.
                Process.Start(_nomfichierCSVPerso.FullName);
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void lkbHtml_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(_nomfichierhtml.FullName);
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Ecrit les données du rapport en XML puis les met en page en HTML
        /// </summary>
        private void GenererHtml()
        {
            // Neither WriteXml nor StreamWriter creates missing folders, so the folder is created
            // first.
            if (!_nomfichierhtml.Directory.Exists)
                _nomfichierhtml.Directory.Create();

            // The XML sits next to the HTML with the same name: "rapport.html" gives
            // "rapport.xml". It is overwritten on each generation.
            string nomFichierXml = Path.ChangeExtension(_nomfichierhtml.FullName, ".xml");
            _dataSetXml.WriteXml(nomFichierXml);

            XsltArgumentList args = new XsltArgumentList();
            // Null becomes an empty string, so the stylesheet always receives a value; empty means
            // all tables.
            args.AddParam("NomDataTable", "", _nomDataTable ?? "");

            XslCompiledTransform xslt = new XslCompiledTransform();
            // The stylesheet is read from the IHM folder beside the executable. A missing file
            // throws, and the error is reported by the Load handler.
            xslt.Load(Application.StartupPath + "\\IHM\\Erreur.xslt");
            // false overwrites any previous HTML.
            using (StreamWriter sw = new StreamWriter(_nomfichierhtml.FullName, false))
            {
                xslt.Transform(nomFichierXml, args, sw);
            }
            // This refreshes the cached FileInfo state so the Exists check in Load sees the new
            // file.
            _nomfichierhtml.Refresh();
        }

        #endregion
    }
}
