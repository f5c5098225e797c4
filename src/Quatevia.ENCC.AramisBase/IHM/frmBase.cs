using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.COMMON;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Classe de base des fenêtres d'Aramis : gestion commune des erreurs
    /// </summary>
    public class frmBase : Form
    {
        /// <summary>
        /// Affiche une exception à l'utilisateur
        /// Les AramisInfoException sont des messages d'information, les autres des erreurs
        /// </summary>
        /// <param name="ex">Exception à afficher</param>
        public void AfficherErreur(Exception ex)
        {
            AfficherErreur(ex, this.Name);
        }

        /// <summary>
        /// Affichage commun aux fenêtres et aux écrans (ucBase)
        /// </summary>
        /// <param name="ex">Exception à afficher</param>
        /// <param name="contexte">Nom de la fenêtre ou de l'écran, tracé avec l'erreur</param>
        internal static void AfficherErreur(Exception ex, string contexte)
        {
            // Information exceptions show their own title, or "Information" when it is empty, and
            // return before any logging, so they are never traced.
            if (ex is AramisInfoException)
            {
                string titre = ((AramisInfoException)ex).TitreFenetre;
                MessageEnc.MessageInfo(string.IsNullOrEmpty(titre) ? "Information" : titre, ex.Message);
                return;
            }

            // Les AramisException sont tracées à leur création
            if (!(ex is AramisException))
            {
                LogManager.fatal("ERREUR : " + ex.Message);
                LogManager.fatal("Context : " + contexte);
                LogManager.fatal("Stack_trace : " + ex.StackTrace);
            }
            // Every exception that is not an information ends here with the same error dialog,
            // whether it was logged above or not.
            MessageEnc.MessageError("Erreur", ex.Message);
        }
    }
}
