namespace Quatevia.ENCC.Aramis
{
    partial class msgErreurRHS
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lnkFichierErreur = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(460, 120);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Le fichier RHS comporte des erreurs bloquantes.";
            // 
            // lnkFichierErreur
            // 
            this.lnkFichierErreur.AutoSize = true;
            this.lnkFichierErreur.Location = new System.Drawing.Point(12, 140);
            this.lnkFichierErreur.Name = "lnkFichierErreur";
            this.lnkFichierErreur.Size = new System.Drawing.Size(170, 13);
            this.lnkFichierErreur.TabIndex = 1;
            this.lnkFichierErreur.TabStop = true;
            this.lnkFichierErreur.Text = "Consulter le détail des erreurs...";
            this.lnkFichierErreur.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFichierErreur_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // msgErreurRHS
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 205);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lnkFichierErreur);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "msgErreurRHS";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import des données PMSI - Erreurs RHS";
            this.Load += new System.EventHandler(this.msgErreurRHS_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.LinkLabel lnkFichierErreur;
        private System.Windows.Forms.Button btnOK;
    }
}
