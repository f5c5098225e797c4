namespace Quatevia.ENCC.Aramis
{
    partial class ucIdentificationSejour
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucIdentificationSejour));
            this.rdbNumeroSejourSSR = new System.Windows.Forms.RadioButton();
            this.rdbNumeroAdministratif = new System.Windows.Forms.RadioButton();
            this.rdbNumeroSejourInterne = new System.Windows.Forms.RadioButton();
            this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
            this.lblTitre = new System.Windows.Forms.Label();
            this.panelCadre = new System.Windows.Forms.Panel();
            this.btEnregistrer = new System.Windows.Forms.Button();
            this.ifIdentSej = new Quatevia.ENCC.AramisBase.IHM.ucImportFichier();
            this.panelInfoDoublon = new System.Windows.Forms.Panel();
            this.lblInfoDoublon = new System.Windows.Forms.Label();
            this.panelCadre.SuspendLayout();
            this.panelInfoDoublon.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdbNumeroSejourSSR
            // 
            this.rdbNumeroSejourSSR.AutoSize = true;
            this.rdbNumeroSejourSSR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbNumeroSejourSSR.Location = new System.Drawing.Point(2, 1);
            this.rdbNumeroSejourSSR.Name = "rdbNumeroSejourSSR";
            this.rdbNumeroSejourSSR.Size = new System.Drawing.Size(224, 19);
            this.rdbNumeroSejourSSR.TabIndex = 1;
            this.rdbNumeroSejourSSR.TabStop = true;
            this.rdbNumeroSejourSSR.Text = "Utilisation du numéro de séjour SSR";
            this.rdbNumeroSejourSSR.UseVisualStyleBackColor = true;
            this.rdbNumeroSejourSSR.CheckedChanged += new System.EventHandler(this.rdbNumeroSejourSSR_CheckedChanged);
            // 
            // rdbNumeroAdministratif
            // 
            this.rdbNumeroAdministratif.AutoSize = true;
            this.rdbNumeroAdministratif.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbNumeroAdministratif.Location = new System.Drawing.Point(2, 36);
            this.rdbNumeroAdministratif.Name = "rdbNumeroAdministratif";
            this.rdbNumeroAdministratif.Size = new System.Drawing.Size(212, 19);
            this.rdbNumeroAdministratif.TabIndex = 2;
            this.rdbNumeroAdministratif.TabStop = true;
            this.rdbNumeroAdministratif.Text = "Utilisation du numéro administratif";
            this.rdbNumeroAdministratif.UseVisualStyleBackColor = true;
            this.rdbNumeroAdministratif.CheckedChanged += new System.EventHandler(this.rdbNumeroAdministratif_CheckedChanged);
            // 
            // rdbNumeroSejourInterne
            // 
            this.rdbNumeroSejourInterne.AutoSize = true;
            this.rdbNumeroSejourInterne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.rdbNumeroSejourInterne.Location = new System.Drawing.Point(2, 73);
            this.rdbNumeroSejourInterne.Name = "rdbNumeroSejourInterne";
            this.rdbNumeroSejourInterne.Size = new System.Drawing.Size(247, 19);
            this.rdbNumeroSejourInterne.TabIndex = 3;
            this.rdbNumeroSejourInterne.TabStop = true;
            this.rdbNumeroSejourInterne.Text = "Utilisation d'un numéro de séjour interne";
            this.rdbNumeroSejourInterne.UseVisualStyleBackColor = true;
            this.rdbNumeroSejourInterne.CheckedChanged += new System.EventHandler(this.rdbNumeroSejourInterne_CheckedChanged);
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(0, 0);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(336, 20);
            this.lblTitre.TabIndex = 50;
            this.lblTitre.Text = "Choix du type d'identification des séjours";
            // 
            // panelCadre
            // 
            this.panelCadre.Controls.Add(this.btEnregistrer);
            this.panelCadre.Controls.Add(this.ifIdentSej);
            this.panelCadre.Controls.Add(this.rdbNumeroSejourSSR);
            this.panelCadre.Controls.Add(this.rdbNumeroSejourInterne);
            this.panelCadre.Controls.Add(this.rdbNumeroAdministratif);
            this.panelCadre.Location = new System.Drawing.Point(0, 120);
            this.panelCadre.Name = "panelCadre";
            this.panelCadre.Size = new System.Drawing.Size(738, 263);
            this.panelCadre.TabIndex = 52;
            // 
            // btEnregistrer
            // 
            this.btEnregistrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btEnregistrer.Location = new System.Drawing.Point(328, 218);
            this.btEnregistrer.Name = "btEnregistrer";
            this.btEnregistrer.Size = new System.Drawing.Size(82, 23);
            this.btEnregistrer.TabIndex = 54;
            this.btEnregistrer.Text = "Enregistrer";
            this.btEnregistrer.UseVisualStyleBackColor = true;
            this.btEnregistrer.Click += new System.EventHandler(this.BtEnregistrer_Click);
            // 
            // ifIdentSej
            // 
            this.ifIdentSej.BtEnregistrerVisible = false;
            this.ifIdentSej.CheminTextBox = "";
            this.ifIdentSej.FichierObligatoire = false;
            this.ifIdentSej.FicImport = null;
            this.ifIdentSej.Location = new System.Drawing.Point(4, 90);
            this.ifIdentSej.MethodeImport = null;
            this.ifIdentSej.Name = "ifIdentSej";
            this.ifIdentSej.NomFichierExportCSV = null;
            this.ifIdentSej.NomFichierHtml = null;
            this.ifIdentSej.Size = new System.Drawing.Size(733, 82);
            this.ifIdentSej.TabIndex = 8;
            this.ifIdentSej.TitreRapport = null;
            // 
            // panelInfoDoublon
            // 
            this.panelInfoDoublon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelInfoDoublon.Controls.Add(this.lblInfoDoublon);
            this.panelInfoDoublon.Location = new System.Drawing.Point(2, 32);
            this.panelInfoDoublon.Name = "panelInfoDoublon";
            this.panelInfoDoublon.Size = new System.Drawing.Size(543, 68);
            this.panelInfoDoublon.TabIndex = 53;
            // 
            // lblInfoDoublon
            // 
            this.lblInfoDoublon.AutoSize = true;
            this.lblInfoDoublon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblInfoDoublon.Location = new System.Drawing.Point(3, 17);
            this.lblInfoDoublon.Name = "lblInfoDoublon";
            this.lblInfoDoublon.Size = new System.Drawing.Size(531, 30);
            this.lblInfoDoublon.TabIndex = 52;
            this.lblInfoDoublon.Text = "Vous avez un problème d'unicité entre vos N° de séjours administratifs et vos N° de séjours SSR.\r\nSeule l'utilisation du numéro de séjour SSR est possible pour l'import des fichiers ARAMIS.";
            // 
            // ucIdentificationSejour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInfoDoublon);
            this.Controls.Add(this.panelCadre);
            this.Controls.Add(this.lblTitre);
            this.Name = "ucIdentificationSejour";
            this.Size = new System.Drawing.Size(748, 395);
            this.Load += new System.EventHandler(this.ucIdentificationSejour_Load);
            this.Enter += new System.EventHandler(this.ucIdentificationSejour_Enter);
            this.panelCadre.ResumeLayout(false);
            this.panelCadre.PerformLayout();
            this.panelInfoDoublon.ResumeLayout(false);
            this.panelInfoDoublon.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdbNumeroSejourSSR;
        private System.Windows.Forms.RadioButton rdbNumeroAdministratif;
        private System.Windows.Forms.RadioButton rdbNumeroSejourInterne;
        private System.Windows.Forms.OpenFileDialog ofdFichier;
        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Panel panelCadre;
        private System.Windows.Forms.Panel panelInfoDoublon;
        private System.Windows.Forms.Label lblInfoDoublon;
        private Quatevia.ENCC.AramisBase.IHM.ucImportFichier ifIdentSej;
        private System.Windows.Forms.Button btEnregistrer;
    }
}
