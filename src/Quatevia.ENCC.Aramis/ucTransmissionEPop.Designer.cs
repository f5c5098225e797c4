namespace Quatevia.ENCC.Aramis
{
    partial class ucTransmissionEPop
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.fbdExport = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.edSignatureEPOP = new System.Windows.Forms.TextBox();
            this.edSignatureApp = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btExport = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btEnvoyer = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lnkParamEpop = new System.Windows.Forms.LinkLabel();
            this.ucParamEpop = new Quatevia.ENCC.AramisBase.IHM.ucParamEpop();
            this.gbListeFic = new System.Windows.Forms.GroupBox();
            this.lvFicTrans = new System.Windows.Forms.ListView();
            this.colFichier = new System.Windows.Forms.ColumnHeader();
            this.colNumLigne = new System.Windows.Forms.ColumnHeader();
            this.lblTitre = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbListeFic.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.edSignatureEPOP );
            this.groupBox3.Controls.Add( this.edSignatureApp );
            this.groupBox3.Controls.Add( this.label4 );
            this.groupBox3.Controls.Add( this.label3 );
            this.groupBox3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.groupBox3.Location = new System.Drawing.Point( 12, 336 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 568, 80 );
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Informations ";
            this.groupBox3.Visible = false;
            // 
            // edSignatureEPOP
            // 
            this.edSignatureEPOP.Location = new System.Drawing.Point( 292, 50 );
            this.edSignatureEPOP.Name = "edSignatureEPOP";
            this.edSignatureEPOP.ReadOnly = true;
            this.edSignatureEPOP.Size = new System.Drawing.Size( 264, 21 );
            this.edSignatureEPOP.TabIndex = 5;
            // 
            // edSignatureApp
            // 
            this.edSignatureApp.Location = new System.Drawing.Point( 12, 50 );
            this.edSignatureApp.Name = "edSignatureApp";
            this.edSignatureApp.ReadOnly = true;
            this.edSignatureApp.Size = new System.Drawing.Size( 264, 21 );
            this.edSignatureApp.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label4.Location = new System.Drawing.Point( 292, 20 );
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding( 4 );
            this.label4.Size = new System.Drawing.Size( 264, 24 );
            this.label4.TabIndex = 3;
            this.label4.Text = "Signature de e-POP";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label3.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label3.Location = new System.Drawing.Point( 12, 20 );
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding( 4 );
            this.label3.Size = new System.Drawing.Size( 264, 24 );
            this.label3.TabIndex = 2;
            this.label3.Text = "Signature d'Aramis";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btExport
            // 
            this.btExport.Location = new System.Drawing.Point( 390, 99 );
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size( 75, 23 );
            this.btExport.TabIndex = 4;
            this.btExport.Text = "E&xporter";
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler( this.btnExporter_Click );
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point( 292, 24 );
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding( 8 );
            this.label2.Size = new System.Drawing.Size( 264, 72 );
            this.label2.TabIndex = 3;
            this.label2.Text = "Cliquez sur ce bouton pour constituer\r\nune archive à destination de la plateforme";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btEnvoyer
            // 
            this.btEnvoyer.Location = new System.Drawing.Point( 93, 99 );
            this.btEnvoyer.Name = "btEnvoyer";
            this.btEnvoyer.Size = new System.Drawing.Size( 85, 23 );
            this.btEnvoyer.TabIndex = 2;
            this.btEnvoyer.Text = "&Transmettre";
            this.btEnvoyer.UseVisualStyleBackColor = true;
            this.btEnvoyer.Click += new System.EventHandler( this.btnTransmissionEPmsi_Click );
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point( 12, 24 );
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding( 8 );
            this.label1.Size = new System.Drawing.Size( 264, 72 );
            this.label1.TabIndex = 1;
            this.label1.Text = "Cliquez sur ce bouton pour transmettre les\r\ninformations saisies dans Aramis vers la\r\nplateforme de l'QUATEVIA";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.btExport );
            this.groupBox1.Controls.Add( this.label2 );
            this.groupBox1.Controls.Add( this.btEnvoyer );
            this.groupBox1.Controls.Add( this.label1 );
            this.groupBox1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.groupBox1.Location = new System.Drawing.Point( 12, 205 );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size( 568, 125 );
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Envoi vers la plateforme";
            // 
            // lnkParamEpop
            // 
            this.lnkParamEpop.AutoSize = true;
            this.lnkParamEpop.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lnkParamEpop.Location = new System.Drawing.Point( 21, 440 );
            this.lnkParamEpop.Name = "lnkParamEpop";
            this.lnkParamEpop.Size = new System.Drawing.Size( 252, 15 );
            this.lnkParamEpop.TabIndex = 48;
            this.lnkParamEpop.TabStop = true;
            this.lnkParamEpop.Text = "Paramètres de connexion à à la plateforme...";
            this.lnkParamEpop.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lnkParamEpop_LinkClicked );
            // 
            // ucParamEpop
            // 
            this.ucParamEpop.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.ucParamEpop.Location = new System.Drawing.Point( 14, 438 );
            this.ucParamEpop.Name = "ucParamEpop";
            this.ucParamEpop.Size = new System.Drawing.Size( 509, 299 );
            this.ucParamEpop.TabIndex = 47;
            // 
            // gbListeFic
            // 
            this.gbListeFic.Controls.Add( this.lvFicTrans );
            this.gbListeFic.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.gbListeFic.Location = new System.Drawing.Point( 7, 34 );
            this.gbListeFic.Name = "gbListeFic";
            this.gbListeFic.Size = new System.Drawing.Size( 568, 161 );
            this.gbListeFic.TabIndex = 50;
            this.gbListeFic.TabStop = false;
            this.gbListeFic.Text = "Récapitulatif des fichiers qui seront transmis :";
            // 
            // lvFicTrans
            // 
            this.lvFicTrans.AutoArrange = false;
            this.lvFicTrans.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.colFichier,
            this.colNumLigne} );
            this.lvFicTrans.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
            this.lvFicTrans.FullRowSelect = true;
            this.lvFicTrans.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFicTrans.Location = new System.Drawing.Point( 6, 21 );
            this.lvFicTrans.Name = "lvFicTrans";
            this.lvFicTrans.Size = new System.Drawing.Size( 556, 129 );
            this.lvFicTrans.TabIndex = 49;
            this.lvFicTrans.UseCompatibleStateImageBehavior = false;
            this.lvFicTrans.View = System.Windows.Forms.View.Details;
            // 
            // colFichier
            // 
            this.colFichier.Text = "Fichier";
            this.colFichier.Width = 376;
            // 
            // colNumLigne
            // 
            this.colNumLigne.Text = "Nb de ligne";
            this.colNumLigne.Width = 100;
            // 
            // lblTitre
            // 
            this.lblTitre.AutoSize = true;
            this.lblTitre.Font = new System.Drawing.Font( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.lblTitre.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblTitre.Location = new System.Drawing.Point( 0, 0 );
            this.lblTitre.Name = "lblTitre";
            this.lblTitre.Size = new System.Drawing.Size( 262, 20 );
            this.lblTitre.TabIndex = 53;
            this.lblTitre.Text = "Transmission vers la plateforme";
            // 
            // ucTransmissionEPop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.lblTitre );
            this.Controls.Add( this.gbListeFic );
            this.Controls.Add( this.lnkParamEpop );
            this.Controls.Add( this.ucParamEpop );
            this.Controls.Add( this.groupBox3 );
            this.Controls.Add( this.groupBox1 );
            this.Name = "ucTransmissionEPop";
            this.Size = new System.Drawing.Size( 591, 740 );
            this.Load += new System.EventHandler( this.TransmissionEPop_Load );
            this.Enter += new System.EventHandler( this.TransmissionEPop_Enter );
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout( false );
            this.gbListeFic.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private System.Windows.Forms.FolderBrowserDialog fbdExport;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox edSignatureEPOP;
        private System.Windows.Forms.TextBox edSignatureApp;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btExport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btEnvoyer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel lnkParamEpop;
        private Quatevia.ENCC.AramisBase.IHM.ucParamEpop ucParamEpop;
        private System.Windows.Forms.GroupBox gbListeFic;
        private System.Windows.Forms.ListView lvFicTrans;
        private System.Windows.Forms.ColumnHeader colFichier;
        private System.Windows.Forms.ColumnHeader colNumLigne;
        private System.Windows.Forms.Label lblTitre;
    }
}
