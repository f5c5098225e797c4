using System;
using System.Windows.Forms;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Classe de base des écrans (user controls) d'Aramis : gestion commune des erreurs
    /// </summary>
    public class ucBase : UserControl
    {
        /// <summary>
        /// Traite une exception levée par un traitement de l'écran : trace et affichage
        /// </summary>
        /// <param name="ex">Exception levée</param>
        public void TraiterErreur(Exception ex)
        {
            // This does the same as AfficherErreur and is kept as a second entry point for
            // screens.
            AfficherErreur(ex);
        }

        /// <summary>
        /// Affiche une exception à l'utilisateur
        /// Les AramisInfoException sont des messages d'information, les autres des erreurs
        /// </summary>
        /// <param name="ex">Exception à afficher</param>
        public void AfficherErreur(Exception ex)
        {
            // Screens share the window rule for display and logging, with the control's Name as
            // context.
            frmBase.AfficherErreur(ex, this.Name);
        }
    }
}
