// Stand-in de la bibliothèque Quatevia.ePOP3 du fournisseur (non servie par un registre) :
// espace Quatevia.ePOP3.Network, NetworkEventLog (journal de transmission) et ClientTransmitter (envoi d'un panier).
// La plateforme e-PMSI / e-POP n'est pas reconstruite : elle est remplacée par un dossier de ce poste,
// nommé par le paramètre appSettings "PLATEFORME_EPMSI" (variables d'environnement développées, "\" lu comme
// séparateur de dossier, chemin relatif pris depuis le dossier du programme).
// - TestURL : la plateforme répond si ce dossier existe.
// - TransmitBasket : copie les fichiers du panier à la racine de ce dossier, note les étapes dans le journal
//   et rend true ; rend false (raison dans le journal) si le paramètre manque ou si le dossier n'existe pas.
using System;
using System.Configuration;
using System.IO;

namespace Quatevia.ePOP3.Network
{
    /// <summary>
    /// Journal de transmission (fichier texte, une ligne horodatée par étape)
    /// </summary>
    public class NetworkEventLog
    {
        private readonly string _chemin;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="chemin">Fichier du journal</param>
        public NetworkEventLog(string chemin)
        {
            _chemin = chemin;
        }

        internal void Ecrire(string message)
        {
            string dossier = Path.GetDirectoryName(_chemin);
            if (!string.IsNullOrEmpty(dossier))
                Directory.CreateDirectory(dossier);
            File.AppendAllText(_chemin, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + message + Environment.NewLine);
        }
    }

    /// <summary>
    /// Transmission des paniers à la plateforme (dossier PLATEFORME_EPMSI)
    /// </summary>
    public class ClientTransmitter
    {
        private readonly string _adresse;
        private readonly string _utilisateur;

        internal ClientTransmitter(string adresse, string utilisateur)
        {
            _adresse = adresse;
            _utilisateur = utilisateur;
        }

        /// <summary>
        /// Teste la connexion à la plateforme ; exception si elle ne répond pas
        /// </summary>
        public void TestURL()
        {
            string dossier = PlateformeEpmsi.Dossier();
            if (dossier == null)
                throw new InvalidOperationException("Plateforme non paramétrée : paramètre " + PlateformeEpmsi.CLE + " absent.");
            if (!Directory.Exists(dossier))
                throw new IOException("Plateforme injoignable (" + _adresse + ", utilisateur " + _utilisateur + ") : le dossier " + dossier + " n'existe pas.");
        }

        /// <summary>
        /// Transmet les fichiers du panier à la plateforme
        /// </summary>
        /// <returns>true si tous les fichiers ont été déposés</returns>
        public static bool TransmitBasket(Basket panier, EPOPClientConfiguration configuration)
        {
            NetworkEventLog journal = panier.EventLog;
            Journaliser(journal, "Début de la transmission du panier " + panier.Nom);
            Journaliser(journal, (configuration.DirectConnect ? "Connexion directe e-PMSI " + configuration.EpmsiURL
                                                             : "Connexion par le serveur ePOP " + configuration.EpopServerIP + ":" + configuration.EpopServerPort)
                                 + ", utilisateur " + configuration.EpmsiUser);

            string dossier = PlateformeEpmsi.Dossier();
            if (dossier == null)
            {
                Journaliser(journal, "Echec : plateforme non paramétrée (paramètre " + PlateformeEpmsi.CLE + " absent).");
                return false;
            }
            if (!Directory.Exists(dossier))
            {
                Journaliser(journal, "Echec : plateforme injoignable, le dossier " + dossier + " n'existe pas.");
                return false;
            }

            foreach (string fichier in panier.Fichiers)
            {
                try
                {
                    File.Copy(fichier, Path.Combine(dossier, Path.GetFileName(fichier)), true);
                }
                catch (Exception ex)
                {
                    Journaliser(journal, "Echec du dépôt de " + fichier + " : " + ex.Message);
                    throw;
                }
                Journaliser(journal, "Fichier déposé : " + Path.GetFileName(fichier) + " (" + new FileInfo(fichier).Length + " octets)");
            }
            if (!string.IsNullOrEmpty(panier.Comments))
                Journaliser(journal, "Commentaire : " + panier.Comments);
            Journaliser(journal, "Transmission terminée");
            return true;
        }

        private static void Journaliser(NetworkEventLog journal, string message)
        {
            if (journal != null)
                journal.Ecrire(message);
        }
    }

    /// <summary>
    /// Dossier tenant lieu de plateforme e-PMSI (paramètre PLATEFORME_EPMSI)
    /// </summary>
    internal static class PlateformeEpmsi
    {
        internal const string CLE = "PLATEFORME_EPMSI";

        /// <summary>
        /// Chemin du dossier de la plateforme ; null si le paramètre manque
        /// </summary>
        internal static string Dossier()
        {
            string valeur = ConfigurationManager.AppSettings[CLE];
            if (string.IsNullOrEmpty(valeur))
                return null;
            valeur = Environment.ExpandEnvironmentVariables(valeur).Replace('\\', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(valeur))
                valeur = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, valeur);
            return valeur;
        }
    }
}
