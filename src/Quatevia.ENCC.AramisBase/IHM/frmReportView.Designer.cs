namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class frmReportView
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
            this.wbRapport = new System.Windows.Forms.WebBrowser();
            this.pnlBas = new System.Windows.Forms.Panel();
            this.lkbHtml = new System.Windows.Forms.LinkLabel();
            this.lkbCSV = new System.Windows.Forms.LinkLabel();
            this.btnFermer = new System.Windows.Forms.Button();
            this.pnlBas.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbRapport
            // 
            this.wbRapport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbRapport.Location = new System.Drawing.Point(0, 0);
            this.wbRapport.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbRapport.Name = "wbRapport";
            this.wbRapport.Size = new System.Drawing.Size(784, 521);
            this.wbRapport.TabIndex = 0;
            // 
            // pnlBas
            // 
            this.pnlBas.Controls.Add(this.lkbHtml);
            this.pnlBas.Controls.Add(this.lkbCSV);
            this.pnlBas.Controls.Add(this.btnFermer);
            this.pnlBas.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBas.Location = new System.Drawing.Point(0, 521);
            this.pnlBas.Name = "pnlBas";
            this.pnlBas.Size = new System.Drawing.Size(784, 40);
            this.pnlBas.TabIndex = 1;
            // 
            // lkbHtml
            // 
            this.lkbHtml.AutoSize = true;
            this.lkbHtml.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lkbHtml.Location = new System.Drawing.Point(12, 13);
            this.lkbHtml.Name = "lkbHtml";
            this.lkbHtml.Size = new System.Drawing.Size(217, 15);
            this.lkbHtml.TabIndex = 0;
            this.lkbHtml.TabStop = true;
            this.lkbHtml.Text = "Ouvrir le rapport dans le navigateur";
            this.lkbHtml.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbHtml_LinkClicked);
            // 
            // lkbCSV
            // 
            this.lkbCSV.AutoSize = true;
            this.lkbCSV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lkbCSV.Location = new System.Drawing.Point(260, 13);
            this.lkbCSV.Name = "lkbCSV";
            this.lkbCSV.Size = new System.Drawing.Size(190, 15);
            this.lkbCSV.TabIndex = 1;
            this.lkbCSV.TabStop = true;
            this.lkbCSV.Text = "Ouvrir le rapport au format CSV";
            this.lkbCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbCSV_LinkClicked);
            // 
            // btnFermer
            // 
            this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFermer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnFermer.Location = new System.Drawing.Point(691, 9);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(81, 23);
            this.btnFermer.TabIndex = 2;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // frmReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFermer;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.wbRapport);
            this.Controls.Add(this.pnlBas);
            this.MinimizeBox = false;
            this.Name = "frmReportView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rapport";
            this.Load += new System.EventHandler(this.frmReportView_Load);
            this.pnlBas.ResumeLayout(false);
            this.pnlBas.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbRapport;
        private System.Windows.Forms.Panel pnlBas;
        private System.Windows.Forms.LinkLabel lkbHtml;
        private System.Windows.Forms.LinkLabel lkbCSV;
        private System.Windows.Forms.Button btnFermer;
    }
}
