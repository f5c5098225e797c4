namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class ucImportFichier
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

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitreFichier = new System.Windows.Forms.Label();
            this.txtChemin = new System.Windows.Forms.TextBox();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.lkbRapport = new System.Windows.Forms.LinkLabel();
            this.lkbCSV = new System.Windows.Forms.LinkLabel();
            this.lblResultat = new System.Windows.Forms.Label();
            this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // lblTitreFichier
            // 
            this.lblTitreFichier.AutoEllipsis = true;
            this.lblTitreFichier.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitreFichier.Location = new System.Drawing.Point(3, 4);
            this.lblTitreFichier.Name = "lblTitreFichier";
            this.lblTitreFichier.Size = new System.Drawing.Size(728, 17);
            this.lblTitreFichier.TabIndex = 0;
            // 
            // txtChemin
            // 
            this.txtChemin.Location = new System.Drawing.Point(6, 27);
            this.txtChemin.Name = "txtChemin";
            this.txtChemin.Size = new System.Drawing.Size(470, 20);
            this.txtChemin.TabIndex = 1;
            // 
            // btnParcourir
            // 
            this.btnParcourir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnParcourir.Location = new System.Drawing.Point(482, 25);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(32, 23);
            this.btnParcourir.TabIndex = 2;
            this.btnParcourir.Text = "...";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnEnregistrer.Location = new System.Drawing.Point(520, 25);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(81, 23);
            this.btnEnregistrer.TabIndex = 3;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Enabled = false;
            this.btnAnnuler.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnAnnuler.Location = new System.Drawing.Point(607, 25);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(115, 23);
            this.btnAnnuler.TabIndex = 4;
            this.btnAnnuler.Text = "Annuler l\'import";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // lkbRapport
            // 
            this.lkbRapport.AutoEllipsis = true;
            this.lkbRapport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lkbRapport.Location = new System.Drawing.Point(3, 56);
            this.lkbRapport.Name = "lkbRapport";
            this.lkbRapport.Size = new System.Drawing.Size(250, 17);
            this.lkbRapport.TabIndex = 5;
            this.lkbRapport.TabStop = true;
            this.lkbRapport.Text = "Rapport des erreurs";
            this.lkbRapport.Visible = false;
            this.lkbRapport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbRapport_LinkClicked);
            // 
            // lkbCSV
            // 
            this.lkbCSV.AutoSize = true;
            this.lkbCSV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lkbCSV.Location = new System.Drawing.Point(259, 56);
            this.lkbCSV.Name = "lkbCSV";
            this.lkbCSV.Size = new System.Drawing.Size(137, 15);
            this.lkbCSV.TabIndex = 6;
            this.lkbCSV.TabStop = true;
            this.lkbCSV.Text = "Rapport au format CSV";
            this.lkbCSV.Visible = false;
            this.lkbCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbCSV_LinkClicked);
            // 
            // lblResultat
            // 
            this.lblResultat.AutoEllipsis = true;
            this.lblResultat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblResultat.Location = new System.Drawing.Point(405, 57);
            this.lblResultat.Name = "lblResultat";
            this.lblResultat.Size = new System.Drawing.Size(326, 17);
            this.lblResultat.TabIndex = 7;
            // 
            // ofdFichier
            // 
            this.ofdFichier.Filter = "Fichiers texte (*.txt;*.csv)|*.txt;*.csv|Tous les fichiers (*.*)|*.*";
            this.ofdFichier.FilterIndex = 2;
            this.ofdFichier.Title = "Fichier à importer";
            // 
            // ucImportFichier
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblResultat);
            this.Controls.Add(this.lkbCSV);
            this.Controls.Add(this.lkbRapport);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnEnregistrer);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.txtChemin);
            this.Controls.Add(this.lblTitreFichier);
            this.Name = "ucImportFichier";
            this.Size = new System.Drawing.Size(737, 84);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitreFichier;
        private System.Windows.Forms.TextBox txtChemin;
        private System.Windows.Forms.Button btnParcourir;
        private System.Windows.Forms.Button btnEnregistrer;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.LinkLabel lkbRapport;
        private System.Windows.Forms.LinkLabel lkbCSV;
        private System.Windows.Forms.Label lblResultat;
        private System.Windows.Forms.OpenFileDialog ofdFichier;
    }
}
