using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.COMMON;

namespace Quatevia.ENCC.AramisBase.COMMON
{
    /// <summary>
    /// Each method shows a modal box and blocks the calling thread until the user closes it.
    /// </summary>
    public class MessageEnc
    {
        /// <summary>
        /// Affiche un message d'information
        /// </summary>
        /// <param name="titre">Titre de la boîte de dialogue</param>
        /// <param name="message">Message à afficher</param>
        /// <returns>Void</returns>
        public static void MessageInfo(string titre, string message)
        {
            // MessageBox.Show takes the text before the caption, the reverse of this method's
            // parameter order.
            MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Affiche un message de Question Oui/Non
        /// </summary>
        /// <param name="message">Message à afficher</param>
        /// <returns> Oui ou Non</returns>
        public static bool MessageAsk(string titre, string message)
        {
            // Any result other than Yes returns false.
            if (MessageBox.Show(message, titre, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Affiche un message d'erreur
        /// </summary>
        /// <param name="titre">Titre de la boîte de dialogue</param>
        /// <param name="message">Message à afficher</param>
        /// <returns>Void</returns>
        public static void MessageError(string titre, string message)
        {
            MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
