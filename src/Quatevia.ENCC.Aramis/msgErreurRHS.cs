/*
 * Shows a dialog that lists the blocking errors found in an RHS file. The caller sets
 * ErreurUMVide, ErreurJourPresence and FichierErreurRHS before showing the form. The Load handler
 * reads them once to build the label text and to decide whether the link to the error file is
 * shown, so changes made after Load are not displayed. Clicking the link opens that file with its
 * associated program, and OK closes the form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Message des erreurs bloquantes du fichier RHS (UM non renseignée, journées de présence)
    /// </summary>
    public partial class msgErreurRHS : Form
    {
        #region Attributs

        /// <summary>
        /// Can be null. It is checked both at Load and at each click, because the file may be
        /// deleted while the dialog is open.
        /// </summary>
        private FileInfo _fichierErreurRHS;
        private bool _erreurUMVide;
        private bool _erreurJourPresence;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public msgErreurRHS()
        {
            InitializeComponent();
        }

        #endregion

        #region Accesseurs

        /// <summary>
        /// Fichier CSV des erreurs du fichier RHS
        /// </summary>
        public FileInfo FichierErreurRHS
        {
            get { return _fichierErreurRHS; }
            set { _fichierErreurRHS = value; }
        }

        /// <summary>
        /// Des numéros d'UM ne sont pas renseignés
        /// </summary>
        public bool ErreurUMVide
        {
            get { return _erreurUMVide; }
            set { _erreurUMVide = value; }
        }

        /// <summary>
        /// Des journées de présence ne sont pas à 0 ou 1
        /// </summary>
        public bool ErreurJourPresence
        {
            get { return _erreurJourPresence; }
            set { _erreurJourPresence = value; }
        }

        #endregion

        #region Evenements

        private void msgErreurRHS_Load(object sender, EventArgs e)
        {
            string message = "L'import des données PMSI ne peut pas être validé : le fichier RHS comporte des erreurs bloquantes.\n";
            // Each flag adds one line. If both flags are false, the message has only the opening
            // and closing sentences.
            if (_erreurUMVide)
                message += "\n - CPMSI08 : Numéro d'UM non renseigné";
            if (_erreurJourPresence)
                message += "\n - CPMSI10 : Au moins une journée de présence n'est pas à 0 ou 1";
            message += "\n\nVeuillez corriger les RHS dans votre logiciel PMSI puis relancer l'import.";
            lblMessage.Text = message;

            // The link is hidden when no file was given or the file does not exist when the form
            // loads.
            lnkFichierErreur.Visible = (_fichierErreurRHS != null && File.Exists(_fichierErreurRHS.FullName));
        }

        private void lnkFichierErreur_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Checked again because the file may have been removed after Load. Process.Start opens
            // it through its shell association.
            if (_fichierErreurRHS != null && File.Exists(_fichierErreurRHS.FullName))
            {
                Process.Start(_fichierErreurRHS.FullName);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
