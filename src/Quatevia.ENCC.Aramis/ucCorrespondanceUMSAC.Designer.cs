namespace Quatevia.ENCC.Aramis
{
    partial class ucCorrespondanceUMSAC : Quatevia.ENCC.AramisBase.IHM.ucBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCorrespondanceUMSAC));
            this.ofdUmSac = new System.Windows.Forms.OpenFileDialog();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.btnImprimer = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.NumUm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumeroSAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NumSAC = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifParcoursPatient = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.ifUmSac = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.rdbSaisieManuel = new System.Windows.Forms.RadioButton();
            this.rdbFichierCorresp = new System.Windows.Forms.RadioButton();
            this.rdbFichierParcours = new System.Windows.Forms.RadioButton();
            this.lblTitre = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Location = new System.Drawing.Point(639, 593);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(80, 23);
            this.btnEnregistrer.TabIndex = 2;
            this.btnEnregistrer.Text = "&Enregistrer";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Visible = false;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnImprimer
            // 
            this.btnImprimer.Image = ((System.Drawing.Image)(resources.GetObject("btnImprimer.Image")));
            this.btnImprimer.Location = new System.Drawing.Point(675, 132);
            this.btnImprimer.Name = "btnImprimer";
            this.btnImprimer.Size = new System.Drawing.Size(44, 39);
            this.btnImprimer.TabIndex = 11;
            this.btnImprimer.UseVisualStyleBackColor = true;
            this.btnImprimer.Visible = false;
            this.btnImprimer.Click += new System.EventHandler(this.btnImprimer_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumUm,
            this.NumeroSAC,
            this.NumSAC,
            this.Nom,
            this.Id,
            this.Type});
            this.dataGridView1.Enabled = false;
            this.dataGridView1.Location = new System.Drawing.Point(4, 132);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(715, 455);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdCorrespondanceUmSac_DataBindingComplete);
            // 
            // NumUm
            // 
            this.NumUm.DataPropertyName = "NumUm";
            this.NumUm.HeaderText = "Numero d\'um";
            this.NumUm.Name = "NumUm";
            this.NumUm.ReadOnly = true;
            // 
            // NumeroSAC
            // 
            this.NumeroSAC.DataPropertyName = "Numero";
            this.NumeroSAC.HeaderText = "Numero SAC";
            this.NumeroSAC.Name = "NumeroSAC";
            this.NumeroSAC.Visible = false;
            // 
            // NumSAC
            // 
            this.NumSAC.HeaderText = "Numero";
            this.NumSAC.Name = "NumSAC";
            this.NumSAC.Width = 450;
            // 
            // Nom
            // 
            this.Nom.DataPropertyName = "Nom";
            this.Nom.HeaderText = "Nom";
            this.Nom.Name = "Nom";
            this.Nom.Visible = false;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.Visible = false;
            // 
            // Type
            // 
            this.Type.DataPropertyName = "Type";
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.Visible = false;
            // 
            // ifParcoursPatient
            // 
            this.ifParcoursPatient.BtEnregistrerVisible = true;
            this.ifParcoursPatient.CheminTextBox = "";
            this.ifParcoursPatient.Enabled = false;
            this.ifParcoursPatient.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.E_UMSAC;
            this.ifParcoursPatient.FichierObligatoire = false;
            this.ifParcoursPatient.FicImport = null;
            this.ifParcoursPatient.Location = new System.Drawing.Point(4, 720);
            this.ifParcoursPatient.MethodeImport = null;
            this.ifParcoursPatient.Name = "ifParcoursPatient";
            this.ifParcoursPatient.NomFichierExportCSV = null;
            this.ifParcoursPatient.NomFichierHtml = null;
            this.ifParcoursPatient.Size = new System.Drawing.Size(726, 92);
            this.ifParcoursPatient.TabIndex = 8;
            this.ifParcoursPatient.TitreRapport = null;
            this.ifParcoursPatient.Visible = false;
            // 
            // ifUmSac
            // 
            this.ifUmSac.BtEnregistrerVisible = true;
            this.ifUmSac.CheminTextBox = "";
            this.ifUmSac.EtapeEnCours = Quatevia.ENCC.AramisBase.DOMAINE.EnumEtape.E_UMSAC;
            this.ifUmSac.FichierObligatoire = false;
            this.ifUmSac.FicImport = null;
            this.ifUmSac.Location = new System.Drawing.Point(4, 622);
            this.ifUmSac.MethodeImport = null;
            this.ifUmSac.Name = "ifUmSac";
            this.ifUmSac.NomFichierExportCSV = null;
            this.ifUmSac.NomFichierHtml = null;
            this.ifUmSac.Size = new System.Drawing.Size(726, 92);
            this.ifUmSac.TabIndex = 7;
            this.ifUmSac.TitreRapport = null;
            this.ifUmSac.Visible = false;
            // 
            // rdbSaisieManuel
            // 
            this.rdbSaisieManuel.AutoSize = true;
            this.rdbSaisieManuel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbSaisieManuel.ForeColor = System.Drawing.Color.Black;
            this.rdbSaisieManuel.Location = new System.Drawing.Point(10, 32);
            this.rdbSaisieManuel.Name = "rdbSaisieManuel";
            this.rdbSaisieManuel.Size = new System.Drawing.Size(286, 19);
            this.rdbSaisieManuel.TabIndex = 14;
            this.rdbSaisieManuel.TabStop = true;
            this.rdbSaisieManuel.Text = "Saisie manuelle de la correspondance UM-SAC";
            this.rdbSaisieManuel.UseVisualStyleBackColor = true;
            this.rdbSaisieManuel.CheckedChanged += new System.EventHandler(this.rdbSaisieManuel_CheckedChanged);
            // 
            // rdbFichierCorresp
            // 
            this.rdbFichierCorresp.AutoSize = true;
            this.rdbFichierCorresp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbFichierCorresp.ForeColor = System.Drawing.Color.Black;
            this.rdbFichierCorresp.Location = new System.Drawing.Point(10, 62);
            this.rdbFichierCorresp.Name = "rdbFichierCorresp";
            this.rdbFichierCorresp.Size = new System.Drawing.Size(299, 19);
            this.rdbFichierCorresp.TabIndex = 15;
            this.rdbFichierCorresp.TabStop = true;
            this.rdbFichierCorresp.Text = "Import du fichier de correspondance UM-SAC";
            this.rdbFichierCorresp.UseVisualStyleBackColor = true;
            this.rdbFichierCorresp.CheckedChanged += new System.EventHandler(this.rdbFichierCorresp_CheckedChanged);
            // 
            // rdbFichierParcours
            // 
            this.rdbFichierParcours.AutoSize = true;
            this.rdbFichierParcours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbFichierParcours.ForeColor = System.Drawing.Color.Black;
            this.rdbFichierParcours.Location = new System.Drawing.Point(10, 92);
            this.rdbFichierParcours.Name = "rdbFichierParcours";
            this.rdbFichierParcours.Size = new System.Drawing.Size(448, 19);
            this.rdbFichierParcours.TabIndex = 16;
            this.rdbFichierParcours.TabStop = true;
            this.rdbFichierParcours.Text = "Import du fichier de parcours des patients dans les SAC (en avertir l\'QUATEVIA)";
            this.rdbFichierParcours.UseVisualStyleBackColor = true;
            this.rdbFichierParcours.CheckedChanged += new System.EventHandler(this.rdbFichierParcours_CheckedChanged);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(-1, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(215, 20);
            this.lblTitre.TabIndex = 51;
            this.lblTitre.Text = "Correspondance UM-SAC";
            // 
            // ucCorrespondanceUMSAC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.rdbFichierParcours);
            this.Controls.Add(this.rdbFichierCorresp);
            this.Controls.Add(this.rdbSaisieManuel);
            this.Controls.Add(this.btnImprimer);
            this.Controls.Add(this.ifParcoursPatient);
            this.Controls.Add(this.ifUmSac);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.dataGridView1);
            this.Name = "ucCorrespondanceUMSAC";
            this.Size = new System.Drawing.Size(730, 843);
            this.Load += new System.EventHandler(this.ucCorrespondanceUMSAC_Load);
            this.Enter += new System.EventHandler(this.ucCorrespondanceUMSAC_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.OpenFileDialog ofdUmSac;
        private AramisBase.IHM.ucImportFichier ifUmSac;
        private AramisBase.IHM.ucImportFichier ifParcoursPatient;
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.Button btnImprimer;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumUm;
        private System.Windows.Forms.DataGridViewTextBoxColumn NumeroSAC;
        private System.Windows.Forms.DataGridViewComboBoxColumn NumSAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nom;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Type;
        private System.Windows.Forms.RadioButton rdbSaisieManuel;
        private System.Windows.Forms.RadioButton rdbFichierCorresp;
        private System.Windows.Forms.RadioButton rdbFichierParcours;
        private System.Windows.Forms.Label lblTitre;
    }
}
