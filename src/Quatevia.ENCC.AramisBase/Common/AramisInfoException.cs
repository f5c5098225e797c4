using System;

namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Unlike AramisException, this type logs nothing, and TitreFenetre stays empty unless the
    /// two-argument constructor sets it.
    /// </summary>
    public class AramisInfoException : Exception
    {
        /// <summary>
        /// Titre de la fenetre
        /// </summary>
        public string TitreFenetre = "";

        /// <summary>
        /// Exception
        /// </summary>
        /// <param name="message">Message d'erreur</param>
        public AramisInfoException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="message">Message d'erreur</param>
        public AramisInfoException(String message, string titreFenetre)
            : base(message)
        {
            TitreFenetre = titreFenetre;
        }
    }
}
