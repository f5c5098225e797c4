namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class ucEtablissements
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        private void InitializeComponent()
        {
            this.rdbOQN = new System.Windows.Forms.RadioButton();
            this.rdbDAF = new System.Windows.Forms.RadioButton();
            this.lblTitre = new System.Windows.Forms.Label();
            this.gbListeEtab = new System.Windows.Forms.GroupBox();
            this.grEtablissements = new System.Windows.Forms.DataGridView();
            this.btAjouter = new System.Windows.Forms.Button();
            this.btSupprimer = new System.Windows.Forms.Button();
            this.gbEtab = new System.Windows.Forms.GroupBox();
            this.pnSaisie = new System.Windows.Forms.Panel();
            this.lblAnnee = new System.Windows.Forms.Label();
            this.cbAnnee = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btSelectionner = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRaisonSociale = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtFiness = new System.Windows.Forms.TextBox();
            this.gbParticipationEnc = new System.Windows.Forms.GroupBox();
            this.rdbEncNon = new System.Windows.Forms.RadioButton();
            this.rdbEncOui = new System.Windows.Forms.RadioButton();
            this.btAnnuler = new System.Windows.Forms.Button();
            this.btValider = new System.Windows.Forms.Button();
            this.gbListeEtab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grEtablissements)).BeginInit();
            this.gbEtab.SuspendLayout();
            this.pnSaisie.SuspendLayout();
            this.gbParticipationEnc.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbOQN
            // 
            this.rdbOQN.AutoSize = true;
            this.rdbOQN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbOQN.Location = new System.Drawing.Point(281, 62);
            this.rdbOQN.Name = "rdbOQN";
            this.rdbOQN.Size = new System.Drawing.Size(52, 19);
            this.rdbOQN.TabIndex = 13;
            this.rdbOQN.TabStop = true;
            this.rdbOQN.Text = "OQN";
            this.rdbOQN.UseVisualStyleBackColor = true;
            // 
            // rdbDAF
            // 
            this.rdbDAF.AutoSize = true;
            this.rdbDAF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbDAF.Location = new System.Drawing.Point(213, 62);
            this.rdbDAF.Name = "rdbDAF";
            this.rdbDAF.Size = new System.Drawing.Size(48, 19);
            this.rdbDAF.TabIndex = 12;
            this.rdbDAF.TabStop = true;
            this.rdbDAF.Text = "DAF";
            this.rdbDAF.UseVisualStyleBackColor = true;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(272, 20);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Paramétrage des établissements";
            // 
            // gbListeEtab
            // 
            this.gbListeEtab.BackColor = System.Drawing.Color.Transparent;
            this.gbListeEtab.Controls.Add(this.grEtablissements);
            this.gbListeEtab.Controls.Add(this.btAjouter);
            this.gbListeEtab.Controls.Add(this.btSupprimer);
            this.gbListeEtab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbListeEtab.Location = new System.Drawing.Point(13, 34);
            this.gbListeEtab.Name = "gbListeEtab";
            this.gbListeEtab.Size = new System.Drawing.Size(635, 201);
            this.gbListeEtab.TabIndex = 0;
            this.gbListeEtab.TabStop = false;
            this.gbListeEtab.Text = "Liste des établissements :";
            // 
            // grEtablissements
            // 
            this.grEtablissements.AllowUserToAddRows = false;
            this.grEtablissements.AllowUserToDeleteRows = false;
            this.grEtablissements.AllowUserToOrderColumns = true;
            this.grEtablissements.AllowUserToResizeRows = false;
            this.grEtablissements.CausesValidation = false;
            this.grEtablissements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grEtablissements.Location = new System.Drawing.Point(7, 19);
            this.grEtablissements.MultiSelect = false;
            this.grEtablissements.Name = "grEtablissements";
            this.grEtablissements.ReadOnly = true;
            this.grEtablissements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grEtablissements.Size = new System.Drawing.Size(618, 147);
            this.grEtablissements.StandardTab = true;
            this.grEtablissements.TabIndex = 1;
            this.grEtablissements.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grEtablissements_RowValidating);
            this.grEtablissements.SelectionChanged += new System.EventHandler(this.grEtablissements_SelectionChanged);
            // 
            // btAjouter
            // 
            this.btAjouter.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btAjouter.Location = new System.Drawing.Point(176, 172);
            this.btAjouter.Name = "btAjouter";
            this.btAjouter.Size = new System.Drawing.Size(75, 23);
            this.btAjouter.TabIndex = 2;
            this.btAjouter.Text = "Ajouter";
            this.btAjouter.UseVisualStyleBackColor = true;
            this.btAjouter.Click += new System.EventHandler(this.btAjouter_Click);
            // 
            // btSupprimer
            // 
            this.btSupprimer.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btSupprimer.Location = new System.Drawing.Point(289, 172);
            this.btSupprimer.Name = "btSupprimer";
            this.btSupprimer.Size = new System.Drawing.Size(75, 23);
            this.btSupprimer.TabIndex = 3;
            this.btSupprimer.Text = "Supprimer";
            this.btSupprimer.UseVisualStyleBackColor = true;
            this.btSupprimer.Click += new System.EventHandler(this.btSupprimer_Click);
            // 
            // gbEtab
            // 
            this.gbEtab.Controls.Add(this.pnSaisie);
            this.gbEtab.Controls.Add(this.btAnnuler);
            this.gbEtab.Controls.Add(this.btValider);
            this.gbEtab.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.gbEtab.Location = new System.Drawing.Point(13, 251);
            this.gbEtab.Name = "gbEtab";
            this.gbEtab.Size = new System.Drawing.Size(635, 295);
            this.gbEtab.TabIndex = 0;
            this.gbEtab.TabStop = false;
            this.gbEtab.Text = "Données établissement";
            // 
            // pnSaisie
            // 
            this.pnSaisie.BackColor = System.Drawing.Color.Transparent;
            this.pnSaisie.Controls.Add(this.lblAnnee);
            this.pnSaisie.Controls.Add(this.cbAnnee);
            this.pnSaisie.Controls.Add(this.label8);
            this.pnSaisie.Controls.Add(this.btSelectionner);
            this.pnSaisie.Controls.Add(this.label4);
            this.pnSaisie.Controls.Add(this.txtRaisonSociale);
            this.pnSaisie.Controls.Add(this.rdbOQN);
            this.pnSaisie.Controls.Add(this.rdbDAF);
            this.pnSaisie.Controls.Add(this.label5);
            this.pnSaisie.Controls.Add(this.txtFiness);
            this.pnSaisie.Controls.Add(this.gbParticipationEnc);
            this.pnSaisie.Location = new System.Drawing.Point(0, 15);
            this.pnSaisie.Name = "pnSaisie";
            this.pnSaisie.Size = new System.Drawing.Size(625, 220);
            this.pnSaisie.TabIndex = 0;
            // 
            // lblAnnee
            // 
            this.lblAnnee.AutoSize = true;
            this.lblAnnee.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblAnnee.Location = new System.Drawing.Point(6, 92);
            this.lblAnnee.Name = "lblAnnee";
            this.lblAnnee.Size = new System.Drawing.Size(42, 15);
            this.lblAnnee.TabIndex = 16;
            this.lblAnnee.Text = "Année";
            // 
            // cbAnnee
            // 
            this.cbAnnee.Enabled = false;
            this.cbAnnee.FormattingEnabled = true;
            this.cbAnnee.Location = new System.Drawing.Point(145, 88);
            this.cbAnnee.Name = "cbAnnee";
            this.cbAnnee.Size = new System.Drawing.Size(59, 23);
            this.cbAnnee.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label8.Location = new System.Drawing.Point(4, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Statut";
            // 
            // btSelectionner
            // 
            this.btSelectionner.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btSelectionner.Location = new System.Drawing.Point(376, 69);
            this.btSelectionner.Name = "btSelectionner";
            this.btSelectionner.Size = new System.Drawing.Size(172, 42);
            this.btSelectionner.TabIndex = 14;
            this.btSelectionner.Text = "Définir en tant qu'établissement courant";
            this.btSelectionner.UseVisualStyleBackColor = false;
            this.btSelectionner.Click += new System.EventHandler(this.btSelectionner_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label4.Location = new System.Drawing.Point(4, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "Raison Sociale";
            // 
            // txtRaisonSociale
            // 
            this.txtRaisonSociale.ForeColor = System.Drawing.Color.MidnightBlue;
            this.txtRaisonSociale.Location = new System.Drawing.Point(145, 32);
            this.txtRaisonSociale.MaxLength = 200;
            this.txtRaisonSociale.Name = "txtRaisonSociale";
            this.txtRaisonSociale.Size = new System.Drawing.Size(477, 21);
            this.txtRaisonSociale.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label5.Location = new System.Drawing.Point(4, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Finess";
            // 
            // txtFiness
            // 
            this.txtFiness.BackColor = System.Drawing.SystemColors.Window;
            this.txtFiness.ForeColor = System.Drawing.Color.MidnightBlue;
            this.txtFiness.Location = new System.Drawing.Point(145, 4);
            this.txtFiness.MaxLength = 9;
            this.txtFiness.Name = "txtFiness";
            this.txtFiness.Size = new System.Drawing.Size(80, 21);
            this.txtFiness.TabIndex = 10;
            // 
            // gbParticipationEnc
            // 
            this.gbParticipationEnc.Controls.Add(this.rdbEncNon);
            this.gbParticipationEnc.Controls.Add(this.rdbEncOui);
            this.gbParticipationEnc.ForeColor = System.Drawing.Color.MidnightBlue;
            this.gbParticipationEnc.Location = new System.Drawing.Point(4, 138);
            this.gbParticipationEnc.Name = "gbParticipationEnc";
            this.gbParticipationEnc.Size = new System.Drawing.Size(545, 55);
            this.gbParticipationEnc.TabIndex = 18;
            this.gbParticipationEnc.TabStop = false;
            this.gbParticipationEnc.Text = "Etablissement participant à l'ENC";
            // 
            // rdbEncNon
            // 
            this.rdbEncNon.AutoSize = true;
            this.rdbEncNon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdbEncNon.Location = new System.Drawing.Point(90, 26);
            this.rdbEncNon.Name = "rdbEncNon";
            this.rdbEncNon.Size = new System.Drawing.Size(361, 19);
            this.rdbEncNon.TabIndex = 1;
            this.rdbEncNon.TabStop = true;
            this.rdbEncNon.Text = "NON - l'établissement souhaite seulement recueillir les SIIPS ";
            this.rdbEncNon.UseVisualStyleBackColor = true;
            // 
            // rdbEncOui
            // 
            this.rdbEncOui.AutoSize = true;
            this.rdbEncOui.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdbEncOui.Location = new System.Drawing.Point(9, 26);
            this.rdbEncOui.Name = "rdbEncOui";
            this.rdbEncOui.Size = new System.Drawing.Size(46, 19);
            this.rdbEncOui.TabIndex = 0;
            this.rdbEncOui.TabStop = true;
            this.rdbEncOui.Text = "OUI";
            this.rdbEncOui.UseVisualStyleBackColor = true;
            // 
            // btAnnuler
            // 
            this.btAnnuler.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btAnnuler.Location = new System.Drawing.Point(326, 254);
            this.btAnnuler.Name = "btAnnuler";
            this.btAnnuler.Size = new System.Drawing.Size(75, 26);
            this.btAnnuler.TabIndex = 21;
            this.btAnnuler.Text = "Annuler";
            this.btAnnuler.UseVisualStyleBackColor = true;
            this.btAnnuler.Click += new System.EventHandler(this.btAnnuler_Click);
            // 
            // btValider
            // 
            this.btValider.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btValider.Location = new System.Drawing.Point(154, 254);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(75, 26);
            this.btValider.TabIndex = 20;
            this.btValider.Text = "Valider";
            this.btValider.UseVisualStyleBackColor = true;
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // ucEtablissements
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbEtab);
            this.Controls.Add(this.gbListeEtab);
            this.Controls.Add(this.lblTitre);
            this.Name = "ucEtablissements";
            this.Size = new System.Drawing.Size(685, 574);
            this.Load += new System.EventHandler(this.ucEtablissements_Load);
            this.Enter += new System.EventHandler(this.ucEtablissements_Enter);
            this.Leave += new System.EventHandler(this.ucEtablissements_Leave);
            this.gbListeEtab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grEtablissements)).EndInit();
            this.gbEtab.ResumeLayout(false);
            this.pnSaisie.ResumeLayout(false);
            this.pnSaisie.PerformLayout();
            this.gbParticipationEnc.ResumeLayout(false);
            this.gbParticipationEnc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbOQN;
        private System.Windows.Forms.RadioButton rdbDAF;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.GroupBox gbListeEtab;
        private System.Windows.Forms.Button btAjouter;
        private System.Windows.Forms.Button btSupprimer;
        private System.Windows.Forms.GroupBox gbEtab;
        private System.Windows.Forms.Panel pnSaisie;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btSelectionner;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRaisonSociale;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtFiness;
        private System.Windows.Forms.Button btAnnuler;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.DataGridView grEtablissements;
        private System.Windows.Forms.Label lblAnnee;
        private System.Windows.Forms.ComboBox cbAnnee;
        private System.Windows.Forms.GroupBox gbParticipationEnc;
        private System.Windows.Forms.RadioButton rdbEncNon;
        private System.Windows.Forms.RadioButton rdbEncOui;
    }
}
