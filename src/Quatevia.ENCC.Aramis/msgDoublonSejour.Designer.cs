namespace Quatevia.ENCC.Aramis
{
    partial class msgDoublonSejour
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
            this.dgvDoublons = new System.Windows.Forms.DataGridView();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLibelle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErreur = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lnkRapport = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoublons)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(660, 40);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "Des numéros de séjour administratifs correspondent à plusieurs numéros de séjour SSR.";
            // 
            // dgvDoublons
            // 
            this.dgvDoublons.AllowUserToAddRows = false;
            this.dgvDoublons.AllowUserToDeleteRows = false;
            this.dgvDoublons.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDoublons.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDoublons.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colLibelle,
            this.colErreur});
            this.dgvDoublons.Location = new System.Drawing.Point(12, 55);
            this.dgvDoublons.Name = "dgvDoublons";
            this.dgvDoublons.ReadOnly = true;
            this.dgvDoublons.RowHeadersVisible = false;
            this.dgvDoublons.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDoublons.Size = new System.Drawing.Size(660, 250);
            this.dgvDoublons.TabIndex = 1;
            // 
            // colCode
            // 
            this.colCode.DataPropertyName = "CodeControle";
            this.colCode.HeaderText = "Code";
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            this.colCode.Width = 60;
            // 
            // colLibelle
            // 
            this.colLibelle.DataPropertyName = "NomControle";
            this.colLibelle.HeaderText = "Libellé";
            this.colLibelle.Name = "colLibelle";
            this.colLibelle.ReadOnly = true;
            this.colLibelle.Width = 280;
            // 
            // colErreur
            // 
            this.colErreur.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colErreur.DataPropertyName = "Erreur";
            this.colErreur.HeaderText = "Séjour";
            this.colErreur.Name = "colErreur";
            this.colErreur.ReadOnly = true;
            // 
            // lnkRapport
            // 
            this.lnkRapport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkRapport.AutoSize = true;
            this.lnkRapport.Location = new System.Drawing.Point(12, 318);
            this.lnkRapport.Name = "lnkRapport";
            this.lnkRapport.Size = new System.Drawing.Size(200, 13);
            this.lnkRapport.TabIndex = 2;
            this.lnkRapport.TabStop = true;
            this.lnkRapport.Text = "Consulter le rapport des séjours en doublon...";
            this.lnkRapport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRapport_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(597, 313);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // msgDoublonSejour
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 348);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lnkRapport);
            this.Controls.Add(this.dgvDoublons);
            this.Controls.Add(this.lblMessage);
            this.MinimizeBox = false;
            this.Name = "msgDoublonSejour";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import des données PMSI - Séjours en doublon";
            this.Load += new System.EventHandler(this.msgDoublonSejour_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDoublons)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.DataGridView dgvDoublons;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLibelle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colErreur;
        private System.Windows.Forms.LinkLabel lnkRapport;
        private System.Windows.Forms.Button btnOK;
    }
}
