using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.COMMON;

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
            AfficherErreur(ex);
        }

        /// <summary>
        /// Affiche une exception à l'utilisateur
        /// Les AramisInfoException sont des messages d'information, les autres des erreurs
        /// </summary>
        /// <param name="ex">Exception à afficher</param>
        public void AfficherErreur(Exception ex)
        {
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
                LogManager.fatal("Context : " + this.Name);
                LogManager.fatal("Stack_trace : " + ex.StackTrace);
            }
            MessageEnc.MessageError("Erreur", ex.Message);
        }
    }
}
