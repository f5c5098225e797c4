// Stand-in de la bibliothèque Quatevia.ePOP3 du fournisseur (non servie par un registre) :
// espace Quatevia.ePOP3.Tools, Library.CreateProxy (proxy HTTP des paramètres de connexion ePOP).
using System.Net;

namespace Quatevia.ePOP3.Tools
{
    /// <summary>
    /// Outils de la librairie ePOP
    /// </summary>
    public static class Library
    {
        /// <summary>
        /// Crée le proxy décrit par les paramètres de connexion (null sans proxy)
        /// </summary>
        public static WebProxy CreateProxy(bool useProxy, string proxyHost, int proxyPort, bool useProxyAutentification, string proxyUser, string proxyPassword)
        {
            if (!useProxy)
                return null;

            WebProxy proxy = new WebProxy(proxyHost, proxyPort);
            if (useProxyAutentification)
                proxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
            return proxy;
        }
    }
}
