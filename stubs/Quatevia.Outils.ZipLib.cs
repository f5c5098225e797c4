// Stand-in de la bibliothèque Quatevia.Outils.ZipLib du fournisseur (non servie par un registre) :
// QuateviaZipNetLib, décompression d'une archive zip dans un dossier (fichiers existants écrasés),
// faite avec System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace Quatevia.Outils.ZipLib
{
    /// <summary>
    /// Décompression d'archives zip
    /// </summary>
    public class QuateviaZipNetLib
    {
        /// <summary>
        /// Archive zip à décompresser
        /// </summary>
        public string ZipFileName { get; set; }

        /// <summary>
        /// Dossier de destination
        /// </summary>
        public string OutputFolder { get; set; }

        /// <summary>
        /// Décompresse ZipFileName dans OutputFolder en écrasant les fichiers existants
        /// </summary>
        public void Unzip()
        {
            using (ZipArchive zip = ZipFile.OpenRead(ZipFileName))
            {
                Directory.CreateDirectory(OutputFolder);
                foreach (ZipArchiveEntry entree in zip.Entries)
                {
                    string cible = Path.Combine(OutputFolder, entree.FullName);
                    if (entree.Name == string.Empty)
                    {
                        // Entrée de type dossier
                        Directory.CreateDirectory(cible);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(cible));
                    entree.ExtractToFile(cible, true);
                }
            }
        }
    }
}
