namespace Quatevia.ENCC.AramisBase.IHM
{
    partial class TreeViewMenu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TreeViewMenu));
            this.trvMenu = new System.Windows.Forms.TreeView();
            this.ImagesTreeView = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // trvMenu
            // 
            this.trvMenu.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.trvMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trvMenu.FullRowSelect = true;
            this.trvMenu.HideSelection = false;
            this.trvMenu.ImageIndex = 0;
            this.trvMenu.ImageList = this.ImagesTreeView;
            this.trvMenu.Indent = 19;
            this.trvMenu.ItemHeight = 40;
            this.trvMenu.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(185)))), ((int)(((byte)(235)))));
            this.trvMenu.Location = new System.Drawing.Point(0, 0);
            this.trvMenu.Margin = new System.Windows.Forms.Padding(0);
            this.trvMenu.Name = "trvMenu";
            this.trvMenu.SelectedImageIndex = 0;
            this.trvMenu.ShowNodeToolTips = true;
            this.trvMenu.ShowPlusMinus = false;
            this.trvMenu.ShowRootLines = false;
            this.trvMenu.Size = new System.Drawing.Size(297, 337);
            this.trvMenu.TabIndex = 0;
            this.trvMenu.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.trvMenu_DrawNode);
            this.trvMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvMenu_NodeMouseClick);
            // 
            // ImagesTreeView
            // 
            this.ImagesTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImagesTreeView.ImageStream")));
            this.ImagesTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.ImagesTreeView.Images.SetKeyName(0, "nav_plain_red.ico");
            this.ImagesTreeView.Images.SetKeyName(1, "nav_plain_green.ico");
            // 
            // TreeViewMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trvMenu);
            this.Name = "TreeViewMenu";
            this.Size = new System.Drawing.Size(297, 337);
            this.Load += new System.EventHandler(this.TreeViewMenu_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList ImagesTreeView;
        public System.Windows.Forms.TreeView trvMenu;
    }
}
