/*
 * Imports an ARCAnH parameter file for the current establishment and shows the result: the
 * establishment code and name, its status and its SA list. Load, which Enter re-runs, puts the
 * establishment from the service into Etat.EtabEnCours. It fills the display when step C_PARAM is
 * valid and clears it otherwise. Enregistrer imports the chosen file, saves the establishment,
 * reloads the display and validates the step. Any failure, like the Clear button, blanks
 * FichierParam and IdentSej, devalidates the step, saves the establishment and empties the
 * display. A light green path box marks a validated step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.IHM;



namespace Quatevia.ENCC.Aramis
{
    /// <summary>
    /// Classe ucImportArcanh
    /// user control d'import du paramétrage ARCAnH SSR
    /// </summary>
    public partial class ucImportArcanh : ucBase
    {
        #region Constructeur

        /// <summary>
        /// Constructeur de la classe ucImportArcanh.
        /// </summary>
        public ucImportArcanh()
        {
            // Wires the Load and Enter handlers, along with the three button handlers.
            InitializeComponent();
        }

        #endregion


        /// <summary>
        /// Chargement du formulaire.
        /// </summary>
        private void ucImportArcanh_Load(object sender, EventArgs e)
        {
            try
            {
                Etat.EtabEnCours = _srvIdentification.RecupererEtabEnCours();                        
                // An empty Etablissement replaces a missing one, so later code that writes
                // FichierParam or IdentSej has an object to work on.
                if (Etat.EtabEnCours == null)
                    Etat.EtabEnCours = new Etablissement();

                Etat.ChampPMSI = champPMSI.SSR;

                if (Etat.EtabEnCours != null)
                {
                    txtParamArcanh.Text = Etat.EtabEnCours.FichierParam;
                }

                // When the step is not valid, clearing the display also blanks the path that was
                // just copied into the text box.
                if (_srvEtape.RecupererEtape(EnumEtape.C_PARAM).Valide)
                {
                    ChargerDonneesParametrage();
                }
                else
                {
                    ViderAffichageParametrage();
                }


               // Column widths are set on every load and override the designer widths, for example
               // Type changes from 100 to 150.
               colCoseSA.Width = 100;
               colLibelle.Width = 400;
               colTypeSA.Width = 150;

                if (_srvEtape.RecupererEtape(EnumEtape.C_PARAM).Valide)
                {
                    // Light green (192,255,192) marks a validated step; the same rule is applied
                    // after an import.
                    txtParamArcanh.BackColor = Color.FromArgb(192,255,192);
                }
                else
                {
                    txtParamArcanh.BackColor =  Color.White;
                }


            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }



        }


        /// <summary>
        /// Vérifie la disponibilité de l'étape et recharge l'affichage quand on entre dans la page.
        /// </summary>
        private void ucImportArcanh_Enter(object sender, EventArgs e)
        {


            string msg = String.Empty;
            // Prefix for the unavailability message; the step service's text is appended after it.
            string msgSsWindow = "Pour activer l'étape Import ARCANH, l'étape suivante doit être réalisée :\n";

            // Vérification de la disponibilité de l'étape
            msg = _srvEtape.GererMessageEtape(EnumEtape.C_PARAM);
            // An empty string from the step service means the step is available; any other text is
            // shown as an error.
            if (msg != String.Empty)
            {
                MessageEnc.MessageError("Etape indisponible", msgSsWindow + msg);
            }

            // The display is refreshed even when the step is unavailable, since the message does
            // not block the load.
            ucImportArcanh_Load(this, new EventArgs());


        }




        /// <summary>
        /// Permet la saisie d'un nouveau fichier de paramétrage.
        /// </summary>
        private void btnParamArcahn_Click(object sender, EventArgs e)
        {
            try
            {                
                // For "C:\data\arc.txt", index is 7 and the dialog opens in "C:\data". An index of
                // -1 (no backslash) or 0 (leading backslash), or a missing folder, leaves the
                // dialog's folder unchanged.
                int index = txtParamArcanh.Text.LastIndexOf('\\');
                if (index > 0 && Directory.Exists(txtParamArcanh.Text.Substring(0, index)))
                    ofdParamArcahn.InitialDirectory = txtParamArcanh.Text.Substring(0, index);

                if (ofdParamArcahn.ShowDialog(this) == DialogResult.OK)
                {
                    // Only the path is updated here; nothing is imported until Enregistrer is
                    // clicked.
                    txtParamArcanh.Text = ofdParamArcahn.FileName;
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }




        /// <summary>
        /// Raz
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            { 
                ViderAffichageParametrage();
                // Resetting the step also saves the blanked establishment data. The menu is
                // redrawn afterwards so it reflects the devalidated step.
                GererEtapeApresControles(false);

                TreeViewMenu tv = TreeViewMenu.GetInstance();
                tv.GererAffichageMenu();

            }

            catch (Exception ex)
            {
                AfficherErreur(ex);
            }

        }





        /// <summary>
        /// Importe le fichier ARCAnH et enregistre le paramétrage
        /// </summary>
        private void btnEnregistrer_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path stops here without touching the step or the stored data.
                if (String.IsNullOrEmpty(txtParamArcanh.Text))
                {
                    MessageEnc.MessageError("Information", Message.FIC_IMPORT_OBLIGATOIRE);
                    return;
                }

                // Traitements
                ImporterSrv srvImport = new ImporterSrv();
                // A false result throws an AramisInfoException, so the catch below devalidates the
                // step and clears the display.
                if (!srvImport.ImportArcanH(txtParamArcanh.Text))
                {
                    txtParamArcanh.BackColor = Color.White;
                    throw new Quatevia.ENCC.AramisBase.Common.AramisInfoException("Le paramétrage ARCAnH n'a pas pu être importé.");
                }

                // The establishment is saved before the display is reloaded from Etat.
                _srvIdentification.Enregistrer(Etat.EtabEnCours);

                ChargerDonneesParametrage();
                
                // The step is validated only after the data has been saved and displayed.
                GererEtapeApresControles(true);
               
                //Changement couleur
                if (_srvEtape.RecupererEtape(EnumEtape.C_PARAM).Valide)
                {
                    txtParamArcanh.BackColor = Color.FromArgb(192,255,192);
                    
                }
                else
                {
                    txtParamArcanh.BackColor = Color.White;
               }
                    
              
                MessageEnc.MessageInfo("Information", Message.IMPORT_ARCANH_OK);

            }
            catch (Exception ex)
            {
                // Every failure in this handler, including a rejected import, resets the step and
                // the display before showing the error.
                GererEtapeApresControles(false);
                ViderAffichageParametrage();
                AfficherErreur(ex);
            }
        }





        /// <summary>
        /// Charge les données de paramétrage dans les zones de saisie.
        /// </summary>
        private void ChargerDonneesParametrage()
        {
            if (Etat.EtabEnCours != null)
            {
                // Shown as "FINESS - company name".
                lblFinessValeur.Text = Etat.EtabEnCours.FINESS + " - " + Etat.EtabEnCours.RaisonSociale;
                                
                // Statut.dgf is displayed as DAF, and every other status as OQN.
                if (Etat.EtabEnCours.Statut == Statut.dgf)
                    lblStatutValeur.Text = "DAF";
                else
                    lblStatutValeur.Text = "OQN";


                RemplirListeSA();
            }
            else
            {
                ViderAffichageParametrage();
            }
        }

        private void RemplirListeSA()
        {
            // The list is emptied first so that repeated loads do not duplicate rows.
            listView1.Items.Clear();

            SaSrv sasrv = new SaSrv();
            List<SA> LstSA = sasrv.RecupererTouteSA();

            int i = 0;

            ListViewItem item;
            foreach (SA sa in LstSA)
            {
                item = new ListViewItem(sa.Numero);
                item.SubItems.Add(sa.Nom);
                // Two SA types get readable labels; any other type is shown by its enum name.
                if (sa.Type.ToString() == "SAMTP")
                {
                    item.SubItems.Add("SAMT Plateau SSR");
                }
                else if (sa.Type.ToString() == "SAMTM")
                {
                    item.SubItems.Add("SAMT Métiers RR");
                }
                else
                {
                    item.SubItems.Add(sa.Type.ToString());
                }            
                i = i + 1;

                // The counter starts at 1 for the first row, so the 2nd, 4th, 6th and later even
                // rows get a light blue background.
                if (i % 2 == 0)
                {
                    item.BackColor = System.Drawing.Color.LightBlue;
                }
           
                this.listView1.Items.Add(item);
            }
        }



        /// <summary>
        /// Vide les zones d'affichage du paramétrage
        /// </summary>
        private void ViderAffichageParametrage()
        {
            // Also blanks the path and sets its background back to white, so no validated state
            // remains visible.
            lblFinessValeur.Text = string.Empty;
            lblStatutValeur.Text = string.Empty;
            txtParamArcanh.Text = string.Empty;
            txtParamArcanh.BackColor = Color.White;
            listView1.Items.Clear();

        }


        /// <summary>
        /// Gère les étapes en fonction de la validité des contrôles
        /// </summary>
      
        private void GererEtapeApresControles(bool EtapeValide)
        {
            try
            {

                // true only validates the step; false resets the dependent data and persists the
                // reset.
                if (EtapeValide)
                {
                    _srvEtape.ValiderEtape(EnumEtape.C_PARAM);
                }
                else
                {
                    // Remise à zéro  donnée dependantes
                    Etat.EtabEnCours.FichierParam = string.Empty;
                    // The establishment is saved after the step is devalidated, so the blanked
                    // file path and IdentSej are persisted.
                    Etat.EtabEnCours.IdentSej = TypeIdentSejour.NULL;

                    _srvEtape.DevaliderEtapeImportPMSIOUArcanh(EnumEtape.C_PARAM);
                    _srvIdentification.Enregistrer(Etat.EtabEnCours);


                    // Effacement zone de saisie
                    ViderAffichageParametrage();
                }
            }
            catch (Exception e)
            {
                // Errors are passed to TraiterErreur instead of being rethrown, so the callers'
                // catch blocks never see them.
                TraiterErreur(e);
            }
        }


    }


}
