/*
 * Dialog that lists duplicate stay numbers. The caller sets CtrlRHS and ListFichierImpact before
 * showing it, and the Load handler reads both once to build the message and fill the grid. The
 * report link is shown only when the CSV path given by SejourDoublonSrv exists; clicking it opens
 * that file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.Aramis.Service;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Message des séjours en doublon (n° de séjour administratif avec plusieurs n° de séjour SSR)
    /// </summary>
    public partial class msgDoublonSejour : Form
    {
        #region Attributs

        /// <summary>
        /// If left null, Load does not bind the grid and it stays empty.
        /// </summary>
        private dsControle _ctrlRHS;
        /// <summary>
        /// A null or empty list adds no file line to the message.
        /// </summary>
        private List<string> _listFichierImpact;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public msgDoublonSejour()
        {
            InitializeComponent();
            // Keeps the grid to the three designer columns, which are bound by DataPropertyName,
            // instead of adding one column per field of the ERREUR table.
            dgvDoublons.AutoGenerateColumns = false;
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// Dataset de contrôle des doublons du fichier RHS
        /// </summary>
        public dsControle CtrlRHS
        {
            get { return _ctrlRHS; }
            set { _ctrlRHS = value; }
        }

        /// <summary>
        /// Liste des fichiers impactés par les doublons
        /// </summary>
        public List<string> ListFichierImpact
        {
            get { return _listFichierImpact; }
            set { _listFichierImpact = value; }
        }

        #endregion

        #region Evenements

        private void msgDoublonSejour_Load(object sender, EventArgs e)
        {
            string message = "Des numéros de séjour administratifs correspondent à plusieurs numéros de séjour SSR.";
            // For example, ["a.txt", "b.txt"] appends "\nFichiers impactés : a.txt, b.txt".
            if (_listFichierImpact != null && _listFichierImpact.Count > 0)
                message += "\nFichiers impactés : " + string.Join(", ", _listFichierImpact.ToArray());
            lblMessage.Text = message;

            if (_ctrlRHS != null)
                dgvDoublons.DataSource = _ctrlRHS.ERREUR;

            lnkRapport.Visible = File.Exists(new SejourDoublonSrv().CheminFichierCSV);
        }

        private void lnkRapport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string cheminFichierCSV = new SejourDoublonSrv().CheminFichierCSV;
            // The file is checked again because it may be gone between Load and the click.
            if (File.Exists(cheminFichierCSV))
            {
                // Opens the file with the program associated with its extension.
                Process.Start(cheminFichierCSV);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
