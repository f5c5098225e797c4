/*
 * Builds the application's navigation menu from an XML description and shows, in a host container,
 * the user control linked to the selected entry. Each XML Menu element is turned into a tree node,
 * a control instance created by reflection from its type name and a step (Etape), and these three
 * are kept together so a click can find its control. The step service then decides, per entry,
 * whether the control is enabled and whether the node shows the red or the green icon. MenuXml and
 * CtrlParent must be set before the control loads, because loading parses the XML at once and
 * selects the first entry. The step table is created before steps are read or saved.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace Quatevia.ENCC.AramisBase.IHM
{
    public partial class TreeViewMenu : ucBase
    {
        #region Attributs private
        /// <summary>
        /// Single shared instance handed out by GetInstance; the constructor is private, so every
        /// caller works on this one menu.
        /// </summary>
        private static TreeViewMenu _treeView;
        /// <summary>
        /// XML source of the menu; each Menu element must carry the nom, control and etape
        /// attributes read by RemplirTreeview.
        /// </summary>
        private string _menuXml;
        /// <summary>
        /// Container that receives the control of the selected entry; it is emptied on every click.
        /// </summary>
        private Control _ctrlParent;
        /// <summary>
        /// Tag, control and step for each Menu element, rebuilt by RemplirTreeview; the tag is the
        /// control type name, also stored on the node, and is the key that links a node to its
        /// control.
        /// </summary>
        private List<ControleSpecifique> _lstCtrlSpe = new List<ControleSpecifique>();
        private EtapeSrv _srvEtape = new EtapeSrv();
        /// <summary>
        /// Steps found in the menu, keyed by the step name; a repeated step overwrites the earlier
        /// entry, and the dictionary is never cleared, so entries stay across reloads.
        /// </summary>
        private Dictionary<string, Etape> _lstEtape = new Dictionary<string, Etape>();
        #endregion

        #region Attributs Get Set
        public string MenuXml
        {
            get { return _menuXml; }
            set { _menuXml = value; }
        }
        public Control CtrlParent
        {
            get { return _ctrlParent; }
            set { _ctrlParent = value; }
        }
        #endregion

        /// <summary>
        /// Creates the instance on first call and returns the same one afterwards.
        /// </summary>
        public static TreeViewMenu GetInstance() {
            if (_treeView  == null) {
                _treeView = new TreeViewMenu();
            }
            return _treeView;
        }

        #region Constructeur
        private TreeViewMenu()
        {
            InitializeComponent();
        }
        #endregion

        #region Evenement
        /// <summary>
        /// Evenement de chargement du tree view dans le menu
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void TreeViewMenu_Load(object sender, EventArgs e)
		{
            // The step table must exist before CreerEtapes checks for and saves steps, and before
            // GererAffichageMenu reads them.
            _srvEtape.CreationTableEtape();
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(_menuXml);
            // Filling the tree also fills _lstEtape, which CreerEtapes saves next, so this call
            // must come first.
            RemplirTreeview(xmlDocument.SelectNodes("descendant::Menu"), null);                
            CreerEtapes();
            trvMenu.ExpandAll();
            // Replays a click on the first root node so a control is shown at start; this needs at
            // least one root node after filtering.
            trvMenu_NodeMouseClick(this, new TreeNodeMouseClickEventArgs(trvMenu.Nodes[0], MouseButtons.None, 0, 0, 0));
        }
        #endregion

        /// <summary>
        /// Evenement de lancement du control user select dans le tree view
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void trvMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {

                // The host is emptied first, so an entry with an empty tag or no matching control
                // leaves it blank.
                _ctrlParent.Controls.Clear();
                // Adds every stored control whose tag equals the node tag; the tag is the type
                // name from the XML control attribute.
                if (!string.IsNullOrEmpty(e.Node.Tag.ToString()))
                {                    
                    for (int i = 0; i < _lstCtrlSpe.Count; i++)
                    {
                        if (e.Node.Tag.ToString() == _lstCtrlSpe[i].Tag)
                        {
                            _ctrlParent.Controls.Add(_lstCtrlSpe[i].Ctrl);
                            _lstCtrlSpe[i].Ctrl.Select();
                        }
                    }
                }
                trvMenu.SelectedNode = e.Node;
                // Icons and enabled state are refreshed on each click, so step changes made by the
                // shown control appear right away.
                GererAffichageMenu();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Rechargement du tree view
        /// </summary>
        public void RechargerUserControle()
        {
            // Rebuilding the tree also creates new control instances, so the control still
            // displayed belongs to the previous build.
            RechargerTreeView();
            foreach (TreeNode node in trvMenu.Nodes)
            {
                // Matches the string form of the displayed control against each root node tag;
                // this requires the host to hold at least one control, and if nothing matches the
                // current selection is kept.
                if (_ctrlParent.Controls[0].ToString() == node.Tag.ToString())
                {
                    // The old instance is disposed because the replayed click below shows the
                    // fresh instance built by RechargerTreeView.
                    _ctrlParent.Controls[0].Dispose();
                    trvMenu.SelectedNode = node;
                    break;
                }
            }

            trvMenu_NodeMouseClick(this, new TreeNodeMouseClickEventArgs(trvMenu.SelectedNode, MouseButtons.None, 0, 0, 0));
        }

        /// <summary>
        /// Gère l'affichage du menu en fonction des étapes activés
        /// </summary>
        public void GererAffichageMenu()
        {
            try
            {
                trvMenu.Refresh();
                
                // For each stored control, only the first root node with the same tag is updated;
                // the inner loop is left after it.
                foreach (ControleSpecifique ctrlsp in _lstCtrlSpe)
                {                    
                    foreach (TreeNode node in trvMenu.Nodes)
                    {
                        if (node.Tag.ToString() == ctrlsp.Tag)
                        { 
                            // Icon index 0 is the red image and 1 the green one, as set in the
                            // image list; a missing step and a step that is not accessible both
                            // give red and a disabled control.
                            Etape etape = _srvEtape.RecupererEtape(ctrlsp.Etape);
                            if (etape == null)
                            {
                                // Ctrl can be null when reflection did not find the type, so it is
                                // only touched when present.
                                if (ctrlsp.Ctrl != null)
                                {
                                    ctrlsp.Ctrl.Enabled = false;
                                }

                                node.ImageIndex = 0;
                                node.SelectedImageIndex = 0;
                                break; 
                            }
                            if (!etape.Accessible)
                            {
                                if (ctrlsp.Ctrl != null)
                                {
                                    ctrlsp.Ctrl.Enabled = false;
                                }
                                node.ImageIndex = 0;
                                node.SelectedImageIndex = 0;
                                break;
                            }
                            else
                            {
                                if (ctrlsp.Ctrl != null)
                                {
                                    ctrlsp.Ctrl.Enabled = true;
                                }
                                node.ImageIndex = 1;
                                node.SelectedImageIndex = 1;
                            }
                            break;
                        }
                    }
                }
                trvMenu.Refresh();
            }
            catch (Exception ex)
            {
                // Errors here go to TraiterErreur, not to the dialog used by the click handler.
                TraiterErreur(ex);
            }
        }

        /// <summary>
        /// Recharger le tree view
        /// </summary>
        public void RechargerTreeView()
        {
            trvMenu.Nodes.Clear();            
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(_menuXml);
            RemplirTreeview(xmlDocument.SelectNodes("descendant::Menu"), null);
            Etape etapeIdentEtab = _srvEtape.RecupererEtape(EnumEtape.A_IDENT_ETAB);
            // Steps are recreated only when the identification step is missing or not accessible;
            // CreerEtapes then does nothing if that step already exists.
            if (etapeIdentEtab == null || !etapeIdentEtab.Accessible)
            {
                CreerEtapes();
            }
            trvMenu.ExpandAll();
        }

        /// <summary>
        /// Creation des etapes (lors du premier demarrage)
        /// </summary>
        public void CreerEtapes()
        {
            // Runs only on a first start, detected by the absence of the identification step in
            // storage.
            if (!_srvEtape.EtapeExist(EnumEtape.A_IDENT_ETAB))
            {
                List<Etape> lstEtape = new List<Etape>();
                foreach(var etapeMenu in _lstEtape.Values)
                {
                    lstEtape.Add(etapeMenu);
                }
                // Saves one step per distinct step found in the menu, then MAJTouteEtape(false) is
                // applied to all of them before the identification step is set on its own.
                _srvEtape.EnregistrerEtapes(lstEtape);
                _srvEtape.MAJTouteEtape(false);
                // Without a current establishment or with an empty FINESS, the identification step
                // is rewritten with an Etape built with true, false; otherwise it is validated
                // through ValiderEtape.
                if (Etat.EtabEnCours == null || Etat.EtabEnCours.FINESS == "")
                {
                    _srvEtape.MAJEtape(new Etape(EnumEtape.A_IDENT_ETAB, true, false));
                }
                else
                {                    
                    _srvEtape.ValiderEtape(EnumEtape.A_IDENT_ETAB);
                }
            }
        }

        /// <summary>
        /// Remplissage du tree view
        /// </summary>
        /// <param name="xmlNodeList">XmlNodeList xmlNodeList</param>
        /// <param name="node">TreeNode node</param>
        private void RemplirTreeview(XmlNodeList xmlNodeList, TreeNode node)
        {
            // Owner-drawn text makes the tree raise DrawNode, so trvMenu_DrawNode paints every
            // label.
            trvMenu.DrawMode = TreeViewDrawMode.OwnerDrawText;
            object obj = null;
            _lstCtrlSpe.Clear();
            trvMenu.Nodes.Clear();
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                node = new TreeNode();
                node.Text = xmlNode.Attributes["nom"].Value;
                node.Tag = xmlNode.Attributes["control"].Value;
                // Type names that do not contain AramisBase are created from the entry assembly,
                // the others from the assembly of the calling method; Assembly.CreateInstance
                // returns null when the type is not found.
                if (node.Tag.ToString().IndexOf("AramisBase") < 0)
                {
                    Assembly asm = Assembly.GetEntryAssembly();
                    obj = asm.CreateInstance(xmlNode.Attributes["control"].Value);
                }
                else
                {
                    Assembly asm = Assembly.GetCallingAssembly();
                    obj = asm.CreateInstance(xmlNode.Attributes["control"].Value);
                }
                Control ctrl = (Control)obj;
                EnumEtape etape = Etape.ConverToEnumEtape(xmlNode.Attributes["etape"].Value);
                _lstCtrlSpe.Add(new ControleSpecifique(xmlNode.Attributes["control"].Value, ctrl, etape));
                Etape etapeMenu = new Etape(etape, false);
                // Keyed by the step name, so two entries with the same step leave only the last
                // Etape built.
                if (_lstEtape.ContainsKey(etapeMenu.TypeEtape.ToString()))
                {
                    _lstEtape[etapeMenu.TypeEtape.ToString()] = etapeMenu;
                }
                else
                {
                    _lstEtape.Add(etapeMenu.TypeEtape.ToString(), etapeMenu);
                }

                if (xmlNode.HasChildNodes)
                {                    
                    // Child elements are processed by a recursive call with the current node.
                    RemplirTreeview(xmlNode.ChildNodes, node);
                }
                // When a current establishment does not take part (ParticipationEnc false), only
                // the steps A_IDENT_ETAB, B_IMPORT, D_IDENT_SEJ, G_TRANSMISSION and the
                // ucConsommationUO control are shown; with no current establishment every entry is
                // shown.
                if (Etat.EtabEnCours != null &&
                    !Etat.EtabEnCours.ParticipationEnc)
                {
                    if (etape == EnumEtape.A_IDENT_ETAB ||
                        etape == EnumEtape.B_IMPORT ||
                        etape == EnumEtape.D_IDENT_SEJ ||
                        etape == EnumEtape.G_TRANSMISSION ||
                        node.Tag.ToString() == "Quatevia.ENCC.Aramis.ucConsommationUO")
                    {
                        trvMenu.Nodes.Add(node);
                    }
                }
                else
                {
                    trvMenu.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Dessin du texte d'un noeud du tree view
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">DrawTreeNodeEventArgs e</param>
        private void trvMenu_DrawNode( 
            System.Object sender, DrawTreeNodeEventArgs e)
        {
            // The drawing area keeps the node width and loses 5 or 11 pixels at top and bottom;
            // with an item height of 40 a two-line label gets 30 pixels and a single-line label
            // 18, which puts the line about in the middle.
            if (e.Node.Text.Contains(Environment.NewLine))
            {
                e.Graphics.DrawString(e.Node.Text,
                    trvMenu.Font, Brushes.Black,
                    Rectangle.Inflate(e.Bounds, 0, -5));
            }
            else
            {
                e.Graphics.DrawString(e.Node.Text,
                    trvMenu.Font, Brushes.Black,
                    Rectangle.Inflate(e.Bounds, 0, -11));
            }
        }
    }
}
