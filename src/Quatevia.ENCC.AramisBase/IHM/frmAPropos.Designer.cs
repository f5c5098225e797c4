using System.Drawing;

namespace Quatevia.ENCC.AramisBase.IHM
{
  partial class frmAPropos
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (frmAPropos));
      this.lblVersion = new System.Windows.Forms.Label();
      this.lblProductName = new System.Windows.Forms.Label();
      this.lblSignatureAramis = new System.Windows.Forms.Label();
      this.okButton = new System.Windows.Forms.Button();
      this.lblSignatureEPop = new System.Windows.Forms.Label();
      this.txtEPop = new System.Windows.Forms.TextBox();
      this.txtSignatureAppli = new System.Windows.Forms.TextBox();
      this.logoPictureBox = new System.Windows.Forms.PictureBox();
      this.grbAgora = new System.Windows.Forms.GroupBox();
      this.lblSiteQuateviaENC = new System.Windows.Forms.Label();
      this.lkbInfo = new System.Windows.Forms.LinkLabel();
      this.lblTelech = new System.Windows.Forms.Label();
      this.lnkSiteEnc = new System.Windows.Forms.LinkLabel();
      this.lblAgora1 = new System.Windows.Forms.Label();
      this.lkbAgora = new System.Windows.Forms.LinkLabel();
      this.lblAgora2 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
      this.grbAgora.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblVersion
      // 
      this.lblVersion.AutoSize = true;
      this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold);
      this.lblVersion.Location = new System.Drawing.Point(183, 72);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(55, 15);
      this.lblVersion.TabIndex = 47;
      this.lblVersion.Text = "Version";
      // 
      // lblProductName
      // 
      this.lblProductName.AutoSize = true;
      this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Bold);
      this.lblProductName.Location = new System.Drawing.Point(183, 46);
      this.lblProductName.Name = "lblProductName";
      this.lblProductName.Size = new System.Drawing.Size(86, 15);
      this.lblProductName.TabIndex = 46;
      this.lblProductName.Text = "Nom produit";
      // 
      // lblSignatureAramis
      // 
      this.lblSignatureAramis.AutoSize = true;
      this.lblSignatureAramis.Location = new System.Drawing.Point(12, 417);
      this.lblSignatureAramis.Name = "lblSignatureAramis";
      this.lblSignatureAramis.Size = new System.Drawing.Size(93, 13);
      this.lblSignatureAramis.TabIndex = 41;
      this.lblSignatureAramis.Text = "Signature logiciel :";
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.okButton.Location = new System.Drawing.Point(219, 474);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 39;
      this.okButton.Text = "&OK";
      // 
      // lblSignatureEPop
      // 
      this.lblSignatureEPop.AutoSize = true;
      this.lblSignatureEPop.Location = new System.Drawing.Point(13, 444);
      this.lblSignatureEPop.Name = "lblSignatureEPop";
      this.lblSignatureEPop.Size = new System.Drawing.Size(81, 13);
      this.lblSignatureEPop.TabIndex = 42;
      this.lblSignatureEPop.Text = "Signature EPop";
      // 
      // txtEPop
      // 
      this.txtEPop.Location = new System.Drawing.Point(116, 441);
      this.txtEPop.Name = "txtEPop";
      this.txtEPop.ReadOnly = true;
      this.txtEPop.Size = new System.Drawing.Size(260, 20);
      this.txtEPop.TabIndex = 44;
      // 
      // txtSignatureAppli
      // 
      this.txtSignatureAppli.Location = new System.Drawing.Point(116, 415);
      this.txtSignatureAppli.Name = "txtSignatureAppli";
      this.txtSignatureAppli.ReadOnly = true;
      this.txtSignatureAppli.Size = new System.Drawing.Size(260, 20);
      this.txtSignatureAppli.TabIndex = 43;
      // 
      // logoPictureBox
      // 
      this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
      this.logoPictureBox.Location = new System.Drawing.Point(12, 20);
      this.logoPictureBox.Name = "logoPictureBox";
      this.logoPictureBox.Size = new System.Drawing.Size(124, 96);
      this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.logoPictureBox.TabIndex = 38;
      this.logoPictureBox.TabStop = false;
      // 
      // grbAgora
      // 
      this.grbAgora.Controls.Add(this.lblSiteQuateviaENC);
      this.grbAgora.Controls.Add(this.lkbInfo);
      this.grbAgora.Controls.Add(this.lblTelech);
      this.grbAgora.Controls.Add(this.lnkSiteEnc);
      this.grbAgora.Controls.Add(this.lblAgora1);
      this.grbAgora.Controls.Add(this.lkbAgora);
      this.grbAgora.Controls.Add(this.lblAgora2);
      this.grbAgora.Location = new System.Drawing.Point(12, 122);
      this.grbAgora.Name = "grbAgora";
      this.grbAgora.Size = new System.Drawing.Size(482, 272);
      this.grbAgora.TabIndex = 40;
      this.grbAgora.TabStop = false;
      // 
      // lblSiteQuateviaENC
      // 
      this.lblSiteQuateviaENC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblSiteQuateviaENC.Location = new System.Drawing.Point(6, 26);
      this.lblSiteQuateviaENC.Name = "lblSiteQuateviaENC";
      this.lblSiteQuateviaENC.Size = new System.Drawing.Size(470, 34);
      this.lblSiteQuateviaENC.TabIndex = 33;
      this.lblSiteQuateviaENC.Text = "Vous trouverez sous ce lien l’ensemble de la documentation de l’ENC {0},\r\nnotamme" +
          "nt les formats de fichiers :";
      // 
      // lkbInfo
      // 
      this.lkbInfo.AutoSize = true;
      this.lkbInfo.Location = new System.Drawing.Point(173, 230);
      this.lkbInfo.Name = "lkbInfo";
      this.lkbInfo.Size = new System.Drawing.Size(119, 13);
      this.lkbInfo.TabIndex = 31;
      this.lkbInfo.TabStop = true;
      this.lkbInfo.Text = "Espace téléchargement";
      this.lkbInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbInfo_LinkClicked);
      // 
      // lblTelech
      // 
      this.lblTelech.Location = new System.Drawing.Point(6, 214);
      this.lblTelech.Name = "lblTelech";
      this.lblTelech.Size = new System.Drawing.Size(450, 16);
      this.lblTelech.TabIndex = 30;
      this.lblTelech.Text = "L\'espace de téléchargement présente toutes les mises à jour du logiciel disponibl" +
          "es :";
      // 
      // lnkSiteEnc
      // 
      this.lnkSiteEnc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lnkSiteEnc.AutoSize = true;
      this.lnkSiteEnc.Location = new System.Drawing.Point(101, 64);
      this.lnkSiteEnc.Name = "lnkSiteEnc";
      this.lnkSiteEnc.Size = new System.Drawing.Size(221, 13);
      this.lnkSiteEnc.TabIndex = 32;
      this.lnkSiteEnc.TabStop = true;
      this.lnkSiteEnc.Text = "http://www.portail-enc.example/enc-{0}-donnees-{1}";
      this.lnkSiteEnc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSiteEnc_LinkClicked);
      // 
      // lblAgora1
      // 
      this.lblAgora1.Location = new System.Drawing.Point(6, 122);
      this.lblAgora1.Name = "lblAgora1";
      this.lblAgora1.Size = new System.Drawing.Size(373, 19);
      this.lblAgora1.TabIndex = 25;
      this.lblAgora1.Text = "Pour tout problème concernant ce logiciel, vous disposez  :  ";
      // 
      // lkbAgora
      // 
      this.lkbAgora.AutoSize = true;
      this.lkbAgora.Location = new System.Drawing.Point(152, 139);
      this.lkbAgora.Name = "lkbAgora";
      this.lkbAgora.Size = new System.Drawing.Size(162, 13);
      this.lkbAgora.TabIndex = 26;
      this.lkbAgora.TabStop = true;
      this.lkbAgora.Text = "de la foire aux questions AGORA";
      this.lkbAgora.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbAgora_LinkClicked);
      // 
      // lblAgora2
      // 
      this.lblAgora2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAgora2.Location = new System.Drawing.Point(58, 159);
      this.lblAgora2.Name = "lblAgora2";
      this.lblAgora2.Size = new System.Drawing.Size(418, 18);
      this.lblAgora2.TabIndex = 27;
      this.lblAgora2.Text = "Pour y accéder, veuillez utiliser votre identifiant et mot de passe du site e-PMS" +
          "I";
      // 
      // frmAPropos
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(508, 509);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.lblProductName);
      this.Controls.Add(this.lblSignatureAramis);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.lblSignatureEPop);
      this.Controls.Add(this.txtEPop);
      this.Controls.Add(this.txtSignatureAppli);
      this.Controls.Add(this.logoPictureBox);
      this.Controls.Add(this.grbAgora);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmAPropos";
      this.Padding = new System.Windows.Forms.Padding(9);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "A Propos";
      this.Load += new System.EventHandler(this.APropos_Load);
      ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
      this.grbAgora.ResumeLayout(false);
      this.grbAgora.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Label lblProductName;

    private System.Windows.Forms.Label lblSignatureAramis;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Label lblSignatureEPop;
    private System.Windows.Forms.TextBox txtEPop;
    private System.Windows.Forms.TextBox txtSignatureAppli;
    private System.Windows.Forms.PictureBox logoPictureBox;
    private System.Windows.Forms.GroupBox grbAgora;
    private System.Windows.Forms.Label lblSiteQuateviaENC;
    private System.Windows.Forms.LinkLabel lkbInfo;
    private System.Windows.Forms.Label lblTelech;
    private System.Windows.Forms.LinkLabel lnkSiteEnc;
    private System.Windows.Forms.Label lblAgora1;
    private System.Windows.Forms.LinkLabel lkbAgora;
    private System.Windows.Forms.Label lblAgora2;
  }
}
