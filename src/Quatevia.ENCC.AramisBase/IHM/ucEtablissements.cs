/*
 * A user control that lists the establishments loaded through EtablissementSrv in a read-only grid
 * and edits the selected one in the fields below it. Entering the control re-applies the labels,
 * resolves the current establishment held in Etat and rebinds the grid. Each selection change
 * copies the bound Etablissement into the fields through AfficherEtablissement. Saving runs
 * SaisieModifiee and VerifierSaisie, writes through the service, updates Etat.EtabEnCours and
 * reloads the list. The _chargementGrid and _validating flags stop grid events from re-entering
 * the display or confirmation logic while the grid is rebound or a row change is being confirmed.
 * A blank Etablissement added by Ajouter serves as the entry row for a new record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.ENCC.AramisBase.Common;

namespace Quatevia.ENCC.AramisBase.IHM
{
    public partial class ucEtablissements : ucBase
    {
        /// <summary>
        /// List bound to the grid. Ajouter appends a blank entry to it, and RowValidating removes
        /// entries by the grid's current row index.
        /// </summary>
        private QuateviaList<Etablissement> _listeEtab;
        /// <summary>
        /// Service instance used to load, save and delete establishments and to get the current
        /// one.
        /// </summary>
        private EtablissementSrv _srvEtab = new EtablissementSrv();
        /// <summary>
        /// The Etablissement whose values are shown in the fields. AfficherEtablissement and
        /// SaisieModifiee reset it from the selected row, and EnregistrerEtablissement writes the
        /// field values back into it before saving.
        /// </summary>
        private Etablissement _IdentEnCours;
        /// <summary>
        /// Set while RowValidating runs its confirmation and save, so any nested call to that
        /// handler returns without acting.
        /// </summary>
        private bool _validating = false;
        /// <summary>
        /// True while the DataSource is being swapped or sorted, so SelectionChanged does not
        /// refresh the fields from intermediate rows.
        /// </summary>
        private bool _chargementGrid = false;

        /// <summary>
        /// Builds the designer controls, then enables the year box and its label, which the
        /// designer leaves disabled.
        /// </summary>
        public ucEtablissements()
        {
            InitializeComponent();

            cbAnnee.Enabled = true;
            lblAnnee.Enabled = true;

            // The year can only be the current year or the next one: with ANNEE_EN_COURS = N, the
            // list holds N and N+1.
            cbAnnee.Items.Add(Etat.ANNEE_EN_COURS);
            cbAnnee.Items.Add(Etat.ANNEE_EN_COURS + 1);
        }

        /// <summary>
        /// Relabels the two status buttons according to Etat.ChampPMSI and shows the ENC
        /// participation group only outside SSR and HAD. Enter calls this handler on every entry,
        /// so the labels follow a change of field.
        /// </summary>
        private void ucEtablissements_Load(object sender, EventArgs e)
        {
            
                    //Libellé du statut
                    if (Etat.ChampPMSI == DOMAINE.champPMSI.SSR)
                    {
                        rdbDAF.Text = "DAF";
                        rdbOQN.Text = "OQN";
                    }
                    // For MCO and HAD the same two buttons, still mapped to Statut.dgf and
                    // Statut.oqn, get the ex-DG and ex-OQN labels.
                    if (Etat.ChampPMSI == DOMAINE.champPMSI.MCO || Etat.ChampPMSI == DOMAINE.champPMSI.HAD)
                    {
                        rdbDAF.Text = "ex-DG";
                        rdbOQN.Text = "ex-OQN";
                    }

                    //Participation à l'ENC
                   if (Etat.ChampPMSI == DOMAINE.champPMSI.SSR || Etat.ChampPMSI == DOMAINE.champPMSI.HAD)
                   {
                       // While the group is hidden, its buttons have no effect on saving:
                       // EnregistrerEtablissement sets ParticipationEnc to true for any field
                       // except MCO.
                       gbParticipationEnc.Visible = false;                   
                   }
                    else
                    {
                        // Defaults the answer to yes. For MCO, AfficherEtablissement then
                        // overwrites it from the selected establishment.
                        rdbEncOui.Checked = true;
                    }    


        }

        /// <summary>
        /// Runs each time the control gains focus. It re-applies the labels, loads the current
        /// establishment from the service if Etat has none yet, adds the grid columns once and
        /// rebinds the list with the current establishment selected.
        /// </summary>
        private void ucEtablissements_Enter(object sender, EventArgs e)
        {
            try
            {
                ucEtablissements_Load(this, new EventArgs());

                // Recup de l'établissement courant
                if (Etat.EtabEnCours == null)
                {
                    // Stores the service's current establishment in the shared Etat, so later
                    // entries reuse it without asking the service again.
                    Etat.EtabEnCours = _srvEtab.RecupererEtabEnCours();
                }
                _IdentEnCours = Etat.EtabEnCours;
                // The columns must exist before binding, because ChargerListeEtab turns
                // AutoGenerateColumns off.
                InitialiserColonnes();
                // An empty string makes ChargerListeEtab select the row whose FINESS_year key
                // matches the current establishment.
                ChargerListeEtab("");
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// When focus leaves the control, runs the same unsaved-changes check as a grid row change,
        /// passing the selected row's index. The handler only acts when the control is visible and
        /// the grid itself is focused.
        /// </summary>
        private void ucEtablissements_Leave(object sender, EventArgs e)
        {
            if (grEtablissements.SelectedRows.Count > 0)
            {
                grEtablissements_RowValidating(sender, new DataGridViewCellCancelEventArgs(0, grEtablissements.SelectedRows[0].Index));
            }
        }

        /// <summary>
        /// Ajoute un établissement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAjouter_Click(object sender, EventArgs e)
        {
            try
            {
                Ajouter();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Supprime l'établissement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSupprimer_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a wait cursor while the confirmation, the service delete and any directory
                // removal run.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                Supprimer();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Valide la saisie de l'établissement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btValider_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // False means the save does not, by itself, make this establishment current.
                // EnregistrerEtablissement still switches to it when the FINESS, year, status or
                // MCO participation changed.
                EnregistrerEtablissement(false);
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Annule la saisie en cours
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAnnuler_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-empty first cell marks a saved establishment, so cancelling just reloads
                // its stored values into the fields. Otherwise the row is the blank entry row from
                // Ajouter.
                if ((_IdentEnCours != null) && (grEtablissements.CurrentRow != null)
                    && (grEtablissements.CurrentRow.Cells[0].Value.ToString() != string.Empty))
                {
                    AfficherEtablissement();
                }
                else
                {
                    // On the blank entry row, Supprimer removes that grid row if another row
                    // exists. The reload then rebuilds the list from the service.
                    Supprimer();
                    ChargerListeEtab("");
                }

            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Enregistre puis sélectionne l'établissement comme établissement en cours
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSelectionner_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                if (grEtablissements != null)
                {
                    // Passing true forces the save path even when nothing was edited, so an
                    // unchanged row can still be made the current establishment.
                    EnregistrerEtablissement(true);
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Charge les établissements
        /// </summary>
        /// <param name="finessASelectionner"></param>
        private void ChargerListeEtab(String finessASelectionner)
        {
            // Reloads the list from the service and rebinds it, keeping the user's sort column and
            // direction. It then selects the row whose FINESS_year key matches the argument,
            // falling back to the first row, or starts a new entry when the list is empty.
            ListSortDirection listSortDirection = ListSortDirection.Ascending;

            int indexColTri = 0;
            int ligneACharger = 0;

            try
            {   
                    // On essaye de conserver l'établissement sélectionné si on l'a créé depuis l'écran sinon
                    // on prend par défaut l'établissement courant
                    if (string.IsNullOrEmpty(finessASelectionner))
                    {
                        // Keys are FINESS + "_" + Annee. For example, FINESS 123456789 with year N
                        // gives "123456789_N", and the row search below builds keys the same way.
                        finessASelectionner = Etat.EtabEnCours != null ? Etat.EtabEnCours.FINESS + "_" + Etat.EtabEnCours.Annee : "";
                    }
                    // Replaces the list object, so a blank entry added earlier by Ajouter is not
                    // carried over.
                    _listeEtab = _srvEtab.RecupererLesEtablissement();

                    // The sort state is read before rebinding so that the same column and
                    // direction can be re-applied afterwards.
                    if (grEtablissements.SortOrder == SortOrder.Descending)
                    {
                        listSortDirection = ListSortDirection.Descending;
                    }

                    if (grEtablissements.SortedColumn != null)
                    {
                        indexColTri = grEtablissements.SortedColumn.Index;
                    }

                    // Suppresses SelectionChanged while binding and sorting move the current row.
                    _chargementGrid = true;

                    grEtablissements.AutoGenerateColumns = false;
                    grEtablissements.DataSource = _listeEtab;
                    grEtablissements.Refresh();
                    // With no prior sorted column, column 0 (Finess) is used with the ascending
                    // default.
                    grEtablissements.Sort(grEtablissements.Columns[indexColTri], listSortDirection);

                    _chargementGrid = false;

                    if (grEtablissements.Rows.Count > 0)
                    {

                        // On recherche la ligne à sélectionner
                        for (int i = 0; i < grEtablissements.Rows.Count; i++)
                        {
                            String finessAnnee = ((Etablissement)grEtablissements.Rows[i].DataBoundItem).FINESS 
                                + "_" + ((Etablissement)grEtablissements.Rows[i].DataBoundItem).Annee;
                            if (finessAnnee == finessASelectionner)
                            {
                                ligneACharger = i;
                                break;
                            }
                        }

                        // With full-row selection, setting CurrentCell selects that row.
                        // AfficherEtablissement is called directly, so the fields match the row
                        // whether or not a selection event fired.
                        grEtablissements.CurrentCell = grEtablissements.Rows[ligneACharger].Cells[0];
                        AfficherEtablissement();
                    }
                    else
                    {
                        // Empty list: opens a blank entry row so the first establishment can be
                        // typed in.
                        Ajouter();
                    }
                    // Choosing another current establishment is only offered when the list holds
                    // more than one entry.
                    btSelectionner.Enabled = _listeEtab.Count > 1;
               
            }
            catch (AramisInfoException aInf)
            {
                // Informational exceptions go up to the calling handler. Any other exception is
                // passed to TraiterErreur.
                throw aInf;
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
        }



        /// <summary>
        /// Adds the four bound columns once. The Count &gt; 1 guard leaves existing columns alone
        /// on later Enter calls.
        /// </summary>
        private void InitialiserColonnes()
        {
            try
            {
                if (grEtablissements.Columns.Count > 1)
                {
                    return;
                }

                // DataPropertyName ties each column to an Etablissement property, since
                // auto-generation is turned off.
                DataGridViewTextBoxColumn cFiness = new DataGridViewTextBoxColumn();
                cFiness.DataPropertyName = "FINESS";
                cFiness.HeaderText = "Finess";
                cFiness.ReadOnly = true;
                cFiness.Width = 80;
                cFiness.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(cFiness);

                DataGridViewTextBoxColumn cRaisonSociale = new DataGridViewTextBoxColumn();
                cRaisonSociale.DataPropertyName = "RaisonSociale";
                cRaisonSociale.HeaderText = "Raison sociale";
                cRaisonSociale.ReadOnly = true;
                cRaisonSociale.Width = 320;
                cRaisonSociale.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(cRaisonSociale);

                DataGridViewTextBoxColumn cAnnee = new DataGridViewTextBoxColumn();
                cAnnee.DataPropertyName = "Annee";
                cAnnee.HeaderText = "Année";
                cAnnee.ReadOnly = true;
                cAnnee.Width = 60;
                cAnnee.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(cAnnee);

                // EtabCourant is shown as a checkbox, so the row flagged as current is ticked.
                DataGridViewCheckBoxColumn cEtabCourant = new DataGridViewCheckBoxColumn();
                cEtabCourant.DataPropertyName = "EtabCourant";
                cEtabCourant.HeaderText = "Etablissement en cours";
                cEtabCourant.ReadOnly = true;
                cEtabCourant.Width = 80;
                cEtabCourant.SortMode = DataGridViewColumnSortMode.Automatic;
                grEtablissements.Columns.Add(cEtabCourant);
            }
            catch (Exception e)
            {
                TraiterErreur(e);
            }
        }

        /// <summary>
        /// Ligne modifiée dans la grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grEtablissements_SelectionChanged(object sender, EventArgs e)
        {
            // Refreshes the fields from the newly selected row, except while the grid is being
            // rebound.
            try
            {
                if (!_chargementGrid)
                {
                    AfficherEtablissement();
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Before the grid leaves a row, offers to save edited fields and removes an abandoned
        /// blank entry. Setting e.Cancel keeps the grid on that row.
        /// </summary>
        private void grEtablissements_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // On passe ici en cas de mise à jour en IHM et pas de clic dans la grille donc pas de focus
                if ((!_validating) && this.Visible && grEtablissements.Focused)
                {
                    // The flag blocks nested calls while the dialog and the save below run.
                    _validating = true;
                    try
                    {
                        // On doit vérifier si la saisie a été modifiée
                        if (SaisieModifiee())
                        {
                            if (MessageEnc.MessageAsk("Confirmation", "Voulez vous enregistrer la saisie en cours?"))
                            {
                                // A failed save cancels the row change so the fields can be
                                // corrected. VerifierSaisie messages arrive as exceptions and
                                // reach the outer catch, which also cancels.
                                e.Cancel = !EnregistrerEtablissement(false);
                            }
                            else
                            {
                                // Si la saisie n'a pas été validée est que les infos sont vides alors on supprime la ligne
                                if (_listeEtab[grEtablissements.CurrentRow.Index].FINESS == string.Empty)
                                {
                                    // Declining to save a never-saved blank row removes it from
                                    // the bound list, using the grid's current row index.
                                    _listeEtab.RemoveAt(grEtablissements.CurrentRow.Index);
                                    e.Cancel = true;
                                }
                            }
                        }
                        else
                        {
                            // Si la saisie est vide (ni valeur) et qu'on lui donne le focus on supprime la ligne créée par Ajouter
                            if ((grEtablissements.SelectedRows.Count > 0)
                                && (_listeEtab[grEtablissements.CurrentRow.Index].FINESS == string.Empty))
                            {
                                _listeEtab.RemoveAt(grEtablissements.CurrentRow.Index);
                                e.Cancel = true;
                            }
                        }
                    }
                    finally
                    {
                        // Reset in finally, so an exception does not leave this handler
                        // permanently disabled.
                        _validating = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error keeps the grid on the current row and shows the message.
                e.Cancel = true;
                AfficherErreur(ex);
            }
        }

        private void grEtablissements_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (grEtablissements.SortOrder != SortOrder.Ascending)
                {
                    grEtablissements.Sort(grEtablissements.Columns[e.ColumnIndex], ListSortDirection.Descending);
                }
                else
                {
                    grEtablissements.Sort(grEtablissements.Columns[e.ColumnIndex], ListSortDirection.Ascending);
                }
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }
        #region Private

        /// <summary>
        /// Ajoute un nouvel établissement
        /// </summary>
        private void Ajouter()
        {
            // Appends a blank Etablissement as a new entry row and selects it, after offering to
            // save pending edits. Only one blank row is allowed at a time.
            try
            {
                // A last row whose first cell is empty is already a blank entry row, so no second
                // one is added.
                if ((grEtablissements.Rows.Count > 0) && (grEtablissements.Rows[grEtablissements.Rows.Count - 1].Cells[0].Value.ToString() == string.Empty))
                {
                    return;
                }

                // On propose d'enregistrer l'établissement en cours
                if (SaisieModifiee())
                {
                    if (MessageEnc.MessageAsk("Confirmation", "Voulez vous enregistrer la saisie en cours?"))
                    {
                        // If the user agreed to save but the save fails, no row is added and the
                        // edits stay on screen.
                        if (!EnregistrerEtablissement(false))
                        {
                            return;
                        }
                    }
                }

                // The grid is unbound and rebound around the Add so that it picks up the appended
                // item. _chargementGrid keeps SelectionChanged quiet meanwhile.
                _chargementGrid = true;
                grEtablissements.DataSource = null;
                grEtablissements.Refresh();

                Etablissement etab = new Etablissement();

                _listeEtab.Add(etab);

                grEtablissements.DataSource = _listeEtab;
                grEtablissements.Refresh();

                _chargementGrid = false;

                // Selects the last row and shows it in the fields, then puts the cursor in the
                // FINESS box for typing.
                grEtablissements.CurrentCell = grEtablissements.Rows[grEtablissements.Rows.Count - 1].Cells[0];
                AfficherEtablissement();

                txtFiness.Focus();
            }
            catch (AramisInfoException aInf)
            {
                throw aInf;
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
        }

        /// <summary>
        /// For a saved row, confirms the deletion, deletes _IdentEnCours through the service,
        /// removes it from the list and removes its working directory. If it was the current
        /// establishment, another one is made current; if none remains, the menu is reloaded and a
        /// blank entry opened. For a blank entry row, it only removes that grid row.
        /// </summary>
        public bool Supprimer()
        {
            bool bRes = false;
            try
            {
                if (grEtablissements.CurrentRow != null)
                {
                    if (grEtablissements.CurrentRow.Cells[0].Value.ToString() != string.Empty)
                    {
                        if (MessageEnc.MessageAsk("Confirmation", "Etes vous certain de vouloir supprimer cet établissement ?"))
                        {

                            // Keeps a reference for the comparison and the directory removal,
                            // which happen after the item has left the list.
                            Etablissement etabSupprimer = _IdentEnCours;

                            _srvEtab.SupprimerEtablissement(_IdentEnCours);

                            _listeEtab.Remove(_IdentEnCours);

                            // Establishments are matched on FINESS concatenated with year. If the
                            // deleted one is Etat.EtabEnCours, a replacement current establishment
                            // has to be chosen.
                            if (Etat.EtabEnCours.FINESS + Etat.EtabEnCours.Annee == etabSupprimer.FINESS + etabSupprimer.Annee)
                            {
                                #region Supprimé établissement courant

                                if (_listeEtab.Count > 0)
                                {

                                    // The first remaining establishment is saved as current
                                    // (second argument true), Etat.BaseEtab is closed, and Etat is
                                    // pointed to it before the reload selects its row.
                                    _srvEtab.Enregistrer(_listeEtab[0], true);
                                    Etat.BaseEtab.FermetureBase();
                                    Etat.EtabEnCours = _listeEtab[0];
                                    ChargerListeEtab(_listeEtab[0].FINESS + "_" + _listeEtab[0].Annee);
                                    ((frmAramisBase)this.ParentForm).MAJ_InfoTitre();
                                    MessageEnc.MessageInfo("Information", "Nouvel établissement courant : " + Etat.EtabEnCours.FINESS + " Année : " + Etat.EtabEnCours.Annee);

                                }
                                else
                                {
                                    // Plus d'établissement
                                    Etat.BaseEtab.FermetureBase();
                                    // No establishment left: Etat is cleared, the parent form
                                    // rebuilds its menu and title, and Ajouter opens an empty
                                    // entry row.
                                    Etat.EtabEnCours = null;
                                    ((frmAramisBase)this.ParentForm).RechargerMenu();
                                    ((frmAramisBase)this.ParentForm).MAJ_InfoTitre();
                                    Ajouter();
                                }
                                #endregion
                            }
                            else
                            {
                                // Deleting an establishment that is not current just reloads the
                                // list, reselecting the current one.
                                ChargerListeEtab("");
                            }

                            // On supprime le répertoire de travail de l'établissement supprimé
                            if (System.IO.Directory.Exists(etabSupprimer.CheminEtablissement))
                            {
                                try
                                {
                                    // Recursive delete. Failures are swallowed, so a directory
                                    // that cannot be removed neither undoes nor reports the
                                    // deletion.
                                    System.IO.Directory.Delete(etabSupprimer.CheminEtablissement, true);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // Ligne de saisie
                        if (grEtablissements.Rows.Count > 1)
                        {
                            // Blank entry row: removed only when another row remains, and the new
                            // current row is then marked selected.
                            grEtablissements.Rows.RemoveAt(grEtablissements.CurrentRow.Index);
                            if (grEtablissements.CurrentRow != null)
                            {
                                grEtablissements.CurrentRow.Selected = true;
                            }
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
            return bRes;
        }

        /// <summary>
        /// Enregistre l'établissement et le sélectionne comme établissement en cours en fonction du paramètres
        /// </summary>
        /// <param name="selectEtabCourant"></param>
        /// <returns></returns>
        private bool EnregistrerEtablissement(bool selectEtabCourant)
        {
            // Validates the fields and saves them into _IdentEnCours. It returns true when nothing
            // changed or the save completed, and false otherwise. Validation messages are thrown
            // as AramisInfoException to the caller.
            bool bEnregOk = false;
            EtapeSrv etapeSrv = new EtapeSrv();

            try
            {
                bool bIdentModifiee = false;
                string sCheminAModifier = null;

                // selectEtabCourant forces a save even without edits, which is how btSelectionner
                // makes an unchanged row current.
                if (SaisieModifiee() || selectEtabCourant)
                {
                    if (VerifierSaisie())
                    {
                        // Si c'est un nouvel établissement
                        if (_IdentEnCours == null)
                        {
                            // SaisieModifiee has just set _IdentEnCours from the selected row. A
                            // new object is created only when nothing was bound.
                            _IdentEnCours = new Etablissement();
                        }

                        // Pas d'établissement en cours au moment de la saisie alors on sélectionne 
                        // l'établissement enregistré.
                        if ((Etat.EtabEnCours != null) && (string.IsNullOrEmpty(Etat.EtabEnCours.FINESS)))
                        {
                            selectEtabCourant = true;
                        }

                        // Si changement du Finess, de l'année, du statut ou de la participation à l'ENC
                        if ((_IdentEnCours.FINESS + _IdentEnCours.Annee != txtFiness.Text + cbAnnee.Text)
                            || ((rdbDAF.Checked && (_IdentEnCours.Statut != Statut.dgf))
                            || ((rdbOQN.Checked && (_IdentEnCours.Statut != Statut.oqn)
                            || (Etat.ChampPMSI == DOMAINE.champPMSI.MCO && ((rdbEncOui.Checked && !_IdentEnCours.ParticipationEnc) || (rdbEncNon.Checked && _IdentEnCours.ParticipationEnc)))))))
                        {

                            bIdentModifiee = true;
                            selectEtabCourant = true;

                            // Reset du trimestre et du mois
                            _IdentEnCours.PeriodeAnnee = 0;
                            _IdentEnCours.PeriodeMois = 0;
                        }

                        // The old CheminEtablissement is read before the fields are overwritten
                        // below, and only for an existing establishment whose FINESS changes. This
                        // lets the old working directory be removed after saving.
                        if (!string.IsNullOrEmpty(_IdentEnCours.FINESS) && _IdentEnCours.FINESS != txtFiness.Text)
                        {
                            sCheminAModifier = _IdentEnCours.CheminEtablissement;
                        }

                        _IdentEnCours.FINESS = txtFiness.Text;
                        _IdentEnCours.RaisonSociale = txtRaisonSociale.Text;
                        _IdentEnCours.Statut = (rdbDAF.Checked ? Statut.dgf : Statut.oqn);
                        // Once flagged current, an establishment stays flagged. Otherwise the flag
                        // takes the value of selectEtabCourant.
                        _IdentEnCours.EtabCourant = (_IdentEnCours.EtabCourant ? true : selectEtabCourant);
                        _IdentEnCours.Annee = cbAnnee.Text;

                        // Outside MCO participation is set to true. Only MCO reads the radio
                        // buttons.
                        _IdentEnCours.ParticipationEnc = true;
                        if (Etat.ChampPMSI == DOMAINE.champPMSI.MCO)
                        {
                            _IdentEnCours.ParticipationEnc = rdbEncOui.Checked ? true : false;
                        }

                        // The second argument tells the service whether to make this establishment
                        // the current one.
                        _srvEtab.Enregistrer(_IdentEnCours, selectEtabCourant);

                        // Maj tout de suite car utilisé pour validation aprés
                        if (Etat.EtabEnCours != null && Etat.EtabEnCours.FINESS + Etat.EtabEnCours.Annee == _IdentEnCours.FINESS + _IdentEnCours.Annee)
                        {
                            Etat.EtabEnCours.RaisonSociale = _IdentEnCours.RaisonSociale;
                            Etat.EtabEnCours.ParticipationEnc = _IdentEnCours.ParticipationEnc;

                            Etat.EtabEnCours.Statut = _IdentEnCours.Statut;
                        }

                        // On modifie également la base EtabCourant
                        if (!string.IsNullOrEmpty(sCheminAModifier))
                        {
                            // FINESS change: Etat.BaseEtab is closed and Etat points to the edited
                            // object.
                            Etat.BaseEtab.FermetureBase();
                            Etat.EtabEnCours = _IdentEnCours;
                        }

                        if (selectEtabCourant)
                        {
                            Etat.EtabEnCours = _IdentEnCours;
                        }

                        //si (selectEtabCourant) et changement des paramètres de l'étab 
                        if (selectEtabCourant)
                        {
                            if (bIdentModifiee)
                            {
                                // An identity change on the establishment being made current calls
                                // EtapeSrv.ValiderEtape for step A_IDENT_ETAB.
                                etapeSrv.ValiderEtape(EnumEtape.A_IDENT_ETAB);
                            }
                        }

                        // The reload reselects the saved row by its new FINESS_year key and
                        // refreshes the current-establishment ticks.
                        ChargerListeEtab(_IdentEnCours.FINESS + "_" + _IdentEnCours.Annee);

                        // Si le Finess d'un établissement existant a changé on supprime l'ancien 
                        // répertoire de travail de l'établissement
                        if (!string.IsNullOrEmpty(sCheminAModifier) && System.IO.Directory.Exists(sCheminAModifier))
                        {
                            try
                            {
                                // The old directory is removed after the reload. Errors are
                                // swallowed, so they do not affect the result.
                                System.IO.Directory.Delete(sCheminAModifier, true);
                            }
                            catch (Exception)
                            {
                            }
                        }


                        //Information de changement d'établissement seulement si l'on sélectionne un nouvel établissement
                        if (selectEtabCourant)
                        {
                            ((frmAramisBase)this.ParentForm).MAJ_InfoTitre();
                            // The message reads Etat after the updates above, so it names the
                            // establishment that is now current.
                            MessageEnc.MessageInfo("Information", "Etablissement courant : "
                                + Etat.EtabEnCours.FINESS + "  Année : " + Etat.EtabEnCours.Annee);
                        }
                        else
                        {
                            MessageEnc.MessageInfo("Information", "Enregistrement effectué.");
                        }
                        // Reached only after the save and the reload have run.
                        bEnregOk = true;
                    }
                }
                else
                {
                    // Pas de changement alors OK
                    bEnregOk = true;
                }

            }
            catch (AramisInfoException aInf)
            {
                throw aInf;
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }

            return bEnregOk;
        }

        /// <summary>
        /// Affiche les infos de l'établissement
        /// </summary>
        private void AfficherEtablissement()
        {
            // Copies the selected row's Etablissement into the fields. If its FINESS is empty,
            // which is how a blank entry row appears, the fields are cleared instead.
            try
            {
                if (grEtablissements.SelectedRows.Count > 0)
                {
                    // Without a selected row, the previously held _IdentEnCours is shown.
                    _IdentEnCours = (Etablissement)grEtablissements.SelectedRows[0].DataBoundItem;
                }

                if ((_IdentEnCours != null) && (_IdentEnCours.FINESS != string.Empty))
                {
                    txtFiness.Text = _IdentEnCours.FINESS;
                    txtRaisonSociale.Text = _IdentEnCours.RaisonSociale;
                    // Both buttons are set, so a status other than dgf or oqn leaves neither
                    // checked, and VerifierSaisie then asks for one.
                    rdbDAF.Checked = (_IdentEnCours.Statut == Statut.dgf);
                    rdbOQN.Checked = (_IdentEnCours.Statut == Statut.oqn);
                    cbAnnee.Text = _IdentEnCours.Annee.ToString();
                    // Participation is only loaded for MCO, matching SaisieModifiee and
                    // EnregistrerEtablissement, which only read the buttons for MCO.
                    if (Etat.ChampPMSI == DOMAINE.champPMSI.MCO)
                    {
                        rdbEncOui.Checked = _IdentEnCours.ParticipationEnc;
                        rdbEncNon.Checked = !_IdentEnCours.ParticipationEnc;
                    }
                }
                else
                {
                    txtFiness.Text = "";
                    txtRaisonSociale.Text = "";
                    rdbDAF.Checked = false;
                    rdbOQN.Checked = false;
                    // A blank entry defaults the year to ANNEE_EN_COURS, the first combo item. The
                    // participation buttons keep their previous state.
                    cbAnnee.Text = Convert.ToString(Etat.ANNEE_EN_COURS);
                }
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
        }

        /// <summary>
        /// Vérifie si les champs de saisie ont changé
        /// </summary>
        /// <returns></returns>
        private bool SaisieModifiee()
        {
            // Compares the fields with the selected row's Etablissement and returns true on any
            // difference, or false when no row is selected. As a side effect it resets
            // _IdentEnCours to the selected item, which EnregistrerEtablissement relies on.
            bool bSaisie = false;

            try
            {
                if (grEtablissements.SelectedRows.Count <= 0)
                {
                    bSaisie = false;
                }
                else
                {
                    _IdentEnCours = grEtablissements.SelectedRows.Count <= 0 ? null : (Etablissement)grEtablissements.SelectedRows[0].DataBoundItem;

                    if (_IdentEnCours == null)
                    {
                        return false;
                    }

                    // Si une des valeurs a été modifiée
                    bSaisie = (!txtFiness.Text.Equals(_IdentEnCours.FINESS)
                        || !txtRaisonSociale.Text.Equals(_IdentEnCours.RaisonSociale)
                        || !cbAnnee.Text.Equals(_IdentEnCours.Annee));

                    // A status counts as changed only when a button is checked and differs from
                    // the stored one. With neither checked, as on a blank row, no change is
                    // reported here.
                    if (!bSaisie)
                    {
                        if ((rdbDAF.Checked) && (_IdentEnCours.Statut != Statut.dgf))
                        {
                            bSaisie = true;
                        }
                        else
                            if ((rdbOQN.Checked) && (_IdentEnCours.Statut != Statut.oqn))
                            {
                                bSaisie = true;
                            }
                    }

                    if (!bSaisie)
                    {
                        // ENC participation is only compared for MCO, where it is actually saved
                        // from the buttons.
                        if (Etat.ChampPMSI == DOMAINE.champPMSI.MCO)
                        {
                            if ((rdbEncOui.Checked) && (_IdentEnCours.ParticipationEnc == false))
                            {
                                bSaisie = true;
                            }
                            else if ((rdbEncNon.Checked) && (_IdentEnCours.ParticipationEnc == true))
                            {
                                bSaisie = true;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }
            return bSaisie;
        }

        /// <summary>
        /// Vérifie la cohérence de la saisie
        /// </summary>
        /// <returns></returns>
        public bool VerifierSaisie()
        {
            // Checks the fields before a save: the FINESS_year key must be unique among the other
            // rows, the FINESS must pass EtablissementSrv.VerifFiness, the raison sociale must not
            // be empty, and a status must be chosen. Failures are thrown as AramisInfoException.
            // The method returns false only when no row is selected or an unexpected error occurs.
            bool bSaisieOk = false;
            try
            {
                if (grEtablissements.SelectedRows.Count <= 0)
                {
                    return false;
                }
                // Collects the FINESS_year key of each list entry except the edited one, compared
                // by Id. Nothing is added when _IdentEnCours is null.
                Dictionary<string, int> dicEtablissement = new Dictionary<string, int>();

                // Vérif que le couple Finess / année est unique
                foreach (Etablissement etab in _listeEtab)
                {
                    if (_IdentEnCours != null)
                    {
                        if (_IdentEnCours.Id != etab.Id)
                        {
                            dicEtablissement.Add(etab.FINESS + "_" + etab.Annee, etab.Id);
                        }
                    }
                }

                // The typed FINESS is trimmed and upper-cased for the lookup. For example, " 12ab
                // " with year N is looked up as "12AB_N".
                if (dicEtablissement.ContainsKey(txtFiness.Text.Trim().ToUpper() + "_" + cbAnnee.Text))
                {
                    throw new AramisInfoException("Un établissement avec ce Finess et cette année existe déjà");
                }

                // The trim is written back, so the saved FINESS has no surrounding spaces.
                txtFiness.Text = txtFiness.Text.Trim();
                if (!EtablissementSrv.VerifFiness(txtFiness.Text))
                {
                    throw new AramisInfoException("Le FINESS n'est pas valide.");
                }

                if (string.IsNullOrEmpty(txtRaisonSociale.Text))
                {
                    throw new AramisInfoException("La raison sociale est obligatoire.");
                }

                if (!rdbDAF.Checked && !rdbOQN.Checked)
                {
                    throw new AramisInfoException("Le statut est obligatoire.");
                }

                bSaisieOk = true;
            }
            catch (AramisInfoException aInf)
            {
                // Sets the dialog title before rethrowing, so the caller shows the message as an
                // input error.
                aInf.TitreFenetre = "Saisie incorrecte";
                throw aInf;
            }
            catch (Exception exc)
            {
                TraiterErreur(exc);
            }

            return bSaisieOk;
        }
        #endregion
    }
}
