/*
 * Groups a menu node's tag, the control it shows and its EnumEtape into one record. All three
 * values are set in the constructor and can be replaced through the properties.
 */
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.DOMAINE;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Ecran du menu : nom du contrôle (tag du noeud), contrôle affiché et étape associée
    /// </summary>
    public class ControleSpecifique
    {
        private string _tag;
        private Control _ctrl;
        private EnumEtape _etape;

        /// <summary>
        /// No argument is checked, so a null tag or control is stored as given.
        /// </summary>
        public ControleSpecifique(string tag, Control ctrl, EnumEtape etape)
        {
            _tag = tag;
            _ctrl = ctrl;
            _etape = etape;
        }

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public Control Ctrl
        {
            get { return _ctrl; }
            set { _ctrl = value; }
        }

        public EnumEtape Etape
        {
            get { return _etape; }
            set { _etape = value; }
        }
    }
}
