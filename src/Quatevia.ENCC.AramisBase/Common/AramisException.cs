/*
 * Exception that logs itself when created: each constructor writes the message and the caller's
 * context as fatal entries through LogManager, so the throw site needs no separate logging call.
 */
using System;
using Quatevia.ENCC.AramisBase.COMMON;

namespace Quatevia.ENCC.AramisBase.Common
{
    /// <summary>
    /// Class spécifique de gestion des exeptions Aramis
    /// </summary>
    public class AramisException : Exception
    {
        /// <summary>
        /// Logs two lines, the message and then the context.
        /// </summary>
        public AramisException(string message, string Context)
            : base(message)
        {
            LogManager.fatal("EXCEPTION : " + message);
            LogManager.fatal("CONTEXT : " + Context);
        }
        /// <summary>
        /// Exception
        /// </summary>
        /// <param name="innerException">exception interne</param>
        /// <param name="Context">Contexte de l'erreur</param>
        public AramisException(Exception innerException, string Context)
            : base(innerException.Message, innerException)
        {
            // Reuses the inner exception's message and adds its stack trace as a third line.
            LogManager.fatal("ERREUR : " + innerException.Message);
            LogManager.fatal("Context : " + Context);
            if (innerException != null)
            {
                LogManager.fatal("Stack_trace : " + innerException.StackTrace);
            }
        }
    }
}
