namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class ucParamEpop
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
            this.gbParamEpop = new System.Windows.Forms.GroupBox();
            this.ciParamEpop = new Quatevia.ePOP3.UI.ConfigurationInterface();
            this.btnEnregistrer = new System.Windows.Forms.Button();
            this.gbParamEpop.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbParamEpop
            // 
            this.gbParamEpop.Controls.Add(this.ciParamEpop);
            this.gbParamEpop.Controls.Add(this.btnEnregistrer);
            this.gbParamEpop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbParamEpop.Location = new System.Drawing.Point(0, 0);
            this.gbParamEpop.Name = "gbParamEpop";
            this.gbParamEpop.Size = new System.Drawing.Size(509, 299);
            this.gbParamEpop.TabIndex = 0;
            this.gbParamEpop.TabStop = false;
            this.gbParamEpop.Text = "Paramètres de connexion à la plateforme";
            // 
            // ciParamEpop
            // 
            this.ciParamEpop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ciParamEpop.BackColor = System.Drawing.Color.Transparent;
            this.ciParamEpop.Location = new System.Drawing.Point(6, 20);
            this.ciParamEpop.Name = "ciParamEpop";
            this.ciParamEpop.Size = new System.Drawing.Size(403, 241);
            this.ciParamEpop.TabIndex = 0;
            // 
            // btnEnregistrer
            // 
            this.btnEnregistrer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnregistrer.Location = new System.Drawing.Point(415, 264);
            this.btnEnregistrer.Name = "btnEnregistrer";
            this.btnEnregistrer.Size = new System.Drawing.Size(86, 25);
            this.btnEnregistrer.TabIndex = 1;
            this.btnEnregistrer.Text = "Enregistrer";
            this.btnEnregistrer.UseVisualStyleBackColor = true;
            this.btnEnregistrer.Click += new System.EventHandler(this.btnEnregistrer_Click);
            // 
            // ucParamEpop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbParamEpop);
            this.Name = "ucParamEpop";
            this.Size = new System.Drawing.Size(509, 299);
            this.Load += new System.EventHandler(this.ucParamEpop_Load);
            this.gbParamEpop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbParamEpop;
        private Quatevia.ePOP3.UI.ConfigurationInterface ciParamEpop;
        private System.Windows.Forms.Button btnEnregistrer;
    }
}
