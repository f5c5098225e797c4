// Stand-in de la bibliothèque Quatevia.ePOP3 du fournisseur (non servie par un registre) :
// EPOPClientConfiguration (paramètres de connexion, fichier XML), Basket (panier de fichiers à transmettre
// ou à exporter en "<nom>.pop.zip") et ePOPArchive (archive ePOP : zip contenant Data.zip + Archive.info).
// Formats :
// - configuration : XML (XmlSerializer) de EPOPClientConfiguration, par défaut
//   %APPDATA%\quatevia\epop3\epopclient3config.xml ; fichier absent = valeurs par défaut.
// - archive ePOP : zip contenant DatafileName (Data.zip des fichiers ajoutés) et "Archive.info",
//   lignes "Cle=Valeur" UTF-8 des propriétés renseignées (Finess, Annee, Periode, Statut, ...).
// - panier exporté : "<Finess>.<Annee>.<Periode>.pop.zip" (métadonnées de la première archive du panier),
//   contenant les fichiers du panier et, si Comments est renseigné, "Commentaires.txt".
// La plateforme e-PMSI n'est pas reconstruite : voir Quatevia.ePOP3.Network.cs (paramètre PLATEFORME_EPMSI).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Quatevia.ePOP3.Network;

namespace Quatevia.ePOP3
{
    /// <summary>
    /// Paramètres de connexion du client ePOP
    /// </summary>
    public class EPOPClientConfiguration
    {
        public EPOPClientConfiguration()
        {
            FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "quatevia", "epop3", "epopclient3config.xml");
            EpmsiURL = "";
            EpmsiUser = "";
            EpmsiPassword = "";
            EpopServerIP = "";
            EpopServerPort = 3358;
            ProxyHost = "";
            ProxyUser = "";
            ProxyPassword = "";
            TempPath = "";
        }

        public bool DirectConnect { get; set; }
        public bool EncryptTransmission { get; set; }
        public string EpmsiUser { get; set; }
        public string EpmsiPassword { get; set; }
        public string EpmsiURL { get; set; }
        public string EpopServerIP { get; set; }
        public int EpopServerPort { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }
        public string TempPath { get; set; }
        public bool UseProxy { get; set; }
        public bool UseProxyAutentification { get; set; }

        /// <summary>
        /// Fichier XML de la configuration
        /// </summary>
        [XmlIgnore]
        public string FileName { get; set; }

        /// <summary>
        /// Charge la configuration depuis FileName (valeurs inchangées si le fichier n'existe pas)
        /// </summary>
        public void LoadFromFile()
        {
            if (!File.Exists(FileName))
                return;

            EPOPClientConfiguration lue;
            using (FileStream fs = File.OpenRead(FileName))
            {
                lue = (EPOPClientConfiguration)new XmlSerializer(typeof(EPOPClientConfiguration)).Deserialize(fs);
            }
            foreach (PropertyInfo p in typeof(EPOPClientConfiguration).GetProperties())
            {
                if (p.Name != "FileName")
                    p.SetValue(this, p.GetValue(lue));
            }
        }

        /// <summary>
        /// Enregistre la configuration dans FileName
        /// </summary>
        public void SaveToFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            using (FileStream fs = File.Create(FileName))
            {
                new XmlSerializer(typeof(EPOPClientConfiguration)).Serialize(fs, this);
            }
        }
    }

    /// <summary>
    /// Panier de fichiers à transmettre à la plateforme
    /// </summary>
    public class Basket
    {
        private readonly string _nom;
        private readonly List<string> _fichiers = new List<string>();

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="nom">Nom du panier ; vide : tiré de la première archive ajoutée</param>
        public Basket(string nom)
        {
            _nom = nom;
        }

        /// <summary>
        /// Commentaire joint au panier
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// Chemin du panier exporté (sans l'extension ".pop.zip")
        /// </summary>
        public string BasketPath { get; private set; }

        /// <summary>
        /// Journal de la transmission
        /// </summary>
        public NetworkEventLog EventLog { get; set; }

        /// <summary>
        /// Transmetteur créé par Connect
        /// </summary>
        public ClientTransmitter Transmitter { get; private set; }

        internal List<string> Fichiers
        {
            get { return _fichiers; }
        }

        /// <summary>
        /// Ajoute un fichier au panier
        /// </summary>
        public void AddFile(string fichier)
        {
            _fichiers.Add(fichier);
        }

        /// <summary>
        /// Nom du panier : celui donné, sinon "Finess.Annee.Periode" de la première archive
        /// </summary>
        internal string Nom
        {
            get
            {
                if (!string.IsNullOrEmpty(_nom))
                    return _nom;
                if (_fichiers.Count == 0)
                    throw new InvalidOperationException("Le panier est vide.");

                Dictionary<string, string> meta = ePOPArchive.LireMetadonnees(_fichiers[0]);
                if (meta.ContainsKey("Finess") && meta.ContainsKey("Annee") && meta.ContainsKey("Periode"))
                    return meta["Finess"] + "." + meta["Annee"] + "." + meta["Periode"];
                return Path.GetFileNameWithoutExtension(_fichiers[0]);
            }
        }

        /// <summary>
        /// Exporte le panier dans le dossier : "&lt;nom&gt;.pop.zip"
        /// </summary>
        public void Export(string dossier)
        {
            string chemin = Path.Combine(dossier, Nom);
            string fichierPop = chemin + ".pop.zip";
            if (File.Exists(fichierPop))
                File.Delete(fichierPop);

            using (ZipArchive zip = ZipFile.Open(fichierPop, ZipArchiveMode.Create))
            {
                foreach (string fichier in _fichiers)
                {
                    zip.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                }
                if (!string.IsNullOrEmpty(Comments))
                {
                    using (StreamWriter sw = new StreamWriter(zip.CreateEntry("Commentaires.txt").Open(), new UTF8Encoding(false)))
                    {
                        sw.Write(Comments);
                    }
                }
            }
            BasketPath = chemin;
        }

        /// <summary>
        /// Connexion directe à e-PMSI
        /// </summary>
        public void Connect(string epmsiURL, string epmsiUser, string epmsiPassword, bool useProxy, string proxyHost, int proxyPort,
                            bool useProxyAutentification, string proxyUser, string proxyPassword)
        {
            Transmitter = new ClientTransmitter(epmsiURL, epmsiUser);
        }

        /// <summary>
        /// Connexion par un serveur ePOP
        /// </summary>
        public void Connect(string epopServerIP, int epopServerPort, string epmsiUser, string epmsiPassword, bool encryptTransmission)
        {
            Transmitter = new ClientTransmitter(epopServerIP + ":" + epopServerPort, epmsiUser);
        }

        /// <summary>
        /// Signature de la librairie ePOP : MD5 (hexadécimal majuscule) du fichier de cet assembly
        /// </summary>
        public static string CalculateEpopSigning()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(File.ReadAllBytes(typeof(Basket).Assembly.Location));
                StringBuilder signature = new StringBuilder();
                foreach (byte b in hash)
                {
                    signature.Append(b.ToString("X2"));
                }
                return signature.ToString();
            }
        }
    }

    /// <summary>
    /// Archive ePOP : zip contenant DatafileName (les fichiers ajoutés) et les métadonnées Archive.info
    /// </summary>
    public class ePOPArchive
    {
        internal const string NOM_METADONNEES = "Archive.info";

        private readonly List<string> _fichiers = new List<string>();

        public string Annee { get; set; }
        public string Finess { get; set; }
        public string Periode { get; set; }
        public string ArchiveFilePath { get; set; }
        public string Statut { get; set; }
        public string ApplicationCible { get; set; }
        public string ChampPMSI { get; set; }
        public string TypeArchive { get; set; }
        public string ApplicationGeneratrice { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string DatafileName { get; set; }
        public string ArchiveID { get; set; }
        public string RepertoireTemporaire { get; set; }

        /// <summary>
        /// Ajoute un fichier aux données de l'archive
        /// </summary>
        public void ajoutFichier(string fichier)
        {
            _fichiers.Add(fichier);
        }

        private string CheminDonnees
        {
            get { return Path.Combine(RepertoireTemporaire, DatafileName); }
        }

        /// <summary>
        /// Construit ArchiveFilePath : DatafileName (zip des fichiers ajoutés) + Archive.info
        /// </summary>
        public void construitArchive()
        {
            if (File.Exists(CheminDonnees))
                File.Delete(CheminDonnees);
            using (ZipArchive donnees = ZipFile.Open(CheminDonnees, ZipArchiveMode.Create))
            {
                foreach (string fichier in _fichiers)
                {
                    donnees.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                }
            }

            if (File.Exists(ArchiveFilePath))
                File.Delete(ArchiveFilePath);
            using (ZipArchive archive = ZipFile.Open(ArchiveFilePath, ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(CheminDonnees, DatafileName);
                using (StreamWriter sw = new StreamWriter(archive.CreateEntry(NOM_METADONNEES).Open(), new UTF8Encoding(false)))
                {
                    string[,] meta = {
                        { "Finess", Finess }, { "Annee", Annee }, { "Periode", Periode }, { "Statut", Statut },
                        { "ApplicationCible", ApplicationCible }, { "ChampPMSI", ChampPMSI }, { "TypeArchive", TypeArchive },
                        { "ApplicationGeneratrice", ApplicationGeneratrice }, { "SignatureApplicationGeneratrice", SignatureApplicationGeneratrice },
                        { "NbPartiesArchive", NbPartiesArchive }, { "NumeroArchive", NumeroArchive },
                        { "DatafileName", DatafileName }, { "ArchiveID", ArchiveID } };
                    for (int i = 0; i < meta.GetLength(0); i++)
                    {
                        if (meta[i, 1] != null)
                            sw.WriteLine(meta[i, 0] + "=" + meta[i, 1]);
                    }
                }
            }
        }

        /// <summary>
        /// Vérifie l'archive construite : métadonnées et données présentes, chaque fichier ajouté
        /// dans les données avec sa taille ; exception sinon
        /// </summary>
        public void verifieArchive(string cheminArchive)
        {
            using (ZipArchive archive = ZipFile.OpenRead(cheminArchive))
            {
                ZipArchiveEntry entreeDonnees = archive.GetEntry(DatafileName);
                if (entreeDonnees == null || archive.GetEntry(NOM_METADONNEES) == null)
                    throw new InvalidDataException("L'archive " + cheminArchive + " est incomplète (" + DatafileName + " ou " + NOM_METADONNEES + " absent).");

                using (ZipArchive donnees = new ZipArchive(entreeDonnees.Open(), ZipArchiveMode.Read))
                {
                    foreach (string fichier in _fichiers)
                    {
                        ZipArchiveEntry entree = donnees.GetEntry(Path.GetFileName(fichier));
                        if (entree == null || entree.Length != new FileInfo(fichier).Length)
                            throw new InvalidDataException("Le fichier " + Path.GetFileName(fichier) + " est absent ou altéré dans l'archive " + cheminArchive + ".");
                    }
                }
            }
        }

        /// <summary>
        /// Remise à zéro : liste des fichiers vidée, données temporaires supprimées
        /// </summary>
        public void razArchive()
        {
            _fichiers.Clear();
            if (!string.IsNullOrEmpty(RepertoireTemporaire) && !string.IsNullOrEmpty(DatafileName) && File.Exists(CheminDonnees))
                File.Delete(CheminDonnees);
        }

        /// <summary>
        /// Lit les métadonnées (Archive.info) d'une archive ePOP ; vide si le fichier n'en est pas une
        /// </summary>
        internal static Dictionary<string, string> LireMetadonnees(string cheminArchive)
        {
            Dictionary<string, string> meta = new Dictionary<string, string>();
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(cheminArchive))
                {
                    ZipArchiveEntry entree = archive.GetEntry(NOM_METADONNEES);
                    if (entree == null)
                        return meta;
                    using (StreamReader sr = new StreamReader(entree.Open(), Encoding.UTF8))
                    {
                        string ligne;
                        while ((ligne = sr.ReadLine()) != null)
                        {
                            int pos = ligne.IndexOf('=');
                            if (pos > 0)
                                meta[ligne.Substring(0, pos)] = ligne.Substring(pos + 1);
                        }
                    }
                }
            }
            catch (InvalidDataException)
            {
                // pas un zip : pas de métadonnées
            }
            return meta;
        }
    }
}
