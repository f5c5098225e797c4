// Stand-in de la bibliothèque Quatevia.ControlIntegrite du fournisseur (non servie par un registre) :
// ControlIntegrite.CalculVersion, valeur d'intégrité d'une liste de fichiers (manifeste ARCAnH, ArchiveID ePOP).
// Algorithme : MD5 du contenu brut (octets) des fichiers mis bout à bout, dans l'ordre du tableau,
// rendu en 32 caractères hexadécimaux MAJUSCULES (ex. "0CC175B9C0F1B6A831C399E269772661").
// Le manifeste ARCAnH (manifeste.mnf) porte cette valeur en première ligne,
// calculée sur { Data.TXT, SA_ARCANH.TXT } dans cet ordre.
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Quatevia.ControlIntegrite
{
    /// <summary>
    /// Contrôle d'intégrité des fichiers
    /// </summary>
    public static class ControlIntegrite
    {
        /// <summary>
        /// Calcule la valeur d'intégrité des fichiers (MD5 des contenus concaténés, hexadécimal majuscule)
        /// </summary>
        /// <param name="fichiers">Chemins des fichiers, dans l'ordre du calcul</param>
        public static string CalculVersion(string[] fichiers)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] tampon = new byte[81920];
                foreach (string fichier in fichiers)
                {
                    using (FileStream fs = File.OpenRead(fichier))
                    {
                        int lus;
                        while ((lus = fs.Read(tampon, 0, tampon.Length)) > 0)
                        {
                            md5.TransformBlock(tampon, 0, lus, null, 0);
                        }
                    }
                }
                md5.TransformFinalBlock(new byte[0], 0, 0);

                StringBuilder valeur = new StringBuilder();
                foreach (byte b in md5.Hash)
                {
                    valeur.Append(b.ToString("X2"));
                }
                return valeur.ToString();
            }
        }
    }
}
