namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class frmAccueil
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitre = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.chkNePlusAfficher = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point(12, 9);
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size(284, 20);
            this.lblTitre.TabIndex = 0;
            this.lblTitre.Text = "Bienvenue dans ARAMIS SSR 2016";
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblMessage.Location = new System.Drawing.Point(12, 40);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(520, 250);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "Ce logiciel permet aux établissements participant à l\'Etude Nationale de Coûts (ENC) SSR " +
                "de préparer et de transmettre leurs données 2016.\r\n\r\n" +
                "Les étapes du menu de gauche sont à réaliser dans l\'ordre :\r\n" +
                "   - identification de l\'établissement,\r\n" +
                "   - import des données PMSI et du paramétrage ARCAnH,\r\n" +
                "   - identification des séjours et correspondance UM-SAC,\r\n" +
                "   - import des fichiers de charges et de consommations,\r\n" +
                "   - transmission des données sur la plateforme.\r\n\r\n" +
                "Une étape devient accessible dès que les étapes qui la précèdent sont validées. " +
                "Chaque fichier importé est contrôlé : le rapport des erreurs est accessible par le lien " +
                "affiché à côté du fichier, les erreurs bloquantes doivent être corrigées avant de poursuivre.\r\n\r\n" +
                "Le manuel d\'utilisation est disponible dans le menu « ? ».";
            // 
            // chkNePlusAfficher
            // 
            this.chkNePlusAfficher.AutoSize = true;
            this.chkNePlusAfficher.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkNePlusAfficher.Location = new System.Drawing.Point(15, 302);
            this.chkNePlusAfficher.Name = "chkNePlusAfficher";
            this.chkNePlusAfficher.Size = new System.Drawing.Size(191, 19);
            this.chkNePlusAfficher.TabIndex = 2;
            this.chkNePlusAfficher.Text = "Ne plus afficher ce message";
            this.chkNePlusAfficher.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnOK.Location = new System.Drawing.Point(451, 298);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmAccueil
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 333);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkNePlusAfficher);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblTitre);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccueil";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message d\'accueil";
            this.Load += new System.EventHandler(this.frmAccueil_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitre;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox chkNePlusAfficher;
        private System.Windows.Forms.Button btnOK;
    }
}
