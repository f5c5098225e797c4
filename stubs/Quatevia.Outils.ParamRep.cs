// Stand-in de la bibliothèque Quatevia.Outils.ParamRep du fournisseur (non servie par un registre) :
// ParamRepertoire (répertoire de travail et de sauvegarde de l'utilisateur, export/import des paramètres)
// et Properties.Settings (paramètres utilisateur RepertoireTravail, RepertoireSauvegarde).
// Export des paramètres : zip contenant "ParamRep.info" (lignes "Application=..." et "Date=...") et les
// fichiers du dossier %LOCALAPPDATA%\QUATEVIA (paramètres utilisateur .NET des programmes QUATEVIA), chemins
// relatifs à ce dossier ; l'import refuse un zip sans "ParamRep.info" et extrait le reste dans le dossier donné.
using System;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Quatevia.Outils.ParamRep
{
    /// <summary>
    /// Paramétrage des répertoires de l'application
    /// </summary>
    public class ParamRepertoire
    {
        private const string NOM_INFO = "ParamRep.info";

        private static string _repTravailDefaut = string.Empty;

        /// <summary>
        /// Méthode appelée après l'enregistrement des répertoires
        /// </summary>
        public delegate void DelegEnregistrer();

        /// <summary>
        /// Méthode appelée après l'enregistrement des répertoires (positionnée par l'application)
        /// </summary>
        public static DelegEnregistrer MethodeDelegEnregistrer;

        /// <summary>
        /// Fichier (relatif au répertoire de travail) dont la présence signale un répertoire de travail
        /// </summary>
        public static string FichierVerifPresence { get; set; }

        public ParamRepertoire()
        {
        }

        /// <summary>
        /// Initialisation du répertoire de travail par défaut et du fichier de vérification de présence
        /// </summary>
        public ParamRepertoire(string repTravailDefaut, string fichierBD, string repSauvegardeDefaut)
        {
            _repTravailDefaut = repTravailDefaut;
            FichierVerifPresence = fichierBD;
        }

        /// <summary>
        /// Répertoire de travail enregistré (le répertoire par défaut s'il n'y en a pas)
        /// </summary>
        public string RepertoireTravail
        {
            get
            {
                string rep = Properties.Settings.Default.RepertoireTravail;
                return string.IsNullOrEmpty(rep) ? _repTravailDefaut : rep;
            }
        }

        /// <summary>
        /// Enregistre les répertoires puis appelle MethodeDelegEnregistrer
        /// </summary>
        public static void SaveParamRepertoire(string repTravail, string repSauvegarde, string fichierVerifPresence)
        {
            Properties.Settings.Default.RepertoireTravail = repTravail;
            Properties.Settings.Default.RepertoireSauvegarde = repSauvegarde;
            Properties.Settings.Default.Save();
            if (!string.IsNullOrEmpty(fichierVerifPresence))
                FichierVerifPresence = fichierVerifPresence;

            if (MethodeDelegEnregistrer != null)
                MethodeDelegEnregistrer();
        }

        /// <summary>
        /// Vérifie que l'utilisateur peut écrire dans le répertoire
        /// </summary>
        public static bool VerifAuthorisationRep(string repertoire)
        {
            try
            {
                string essai = Path.Combine(repertoire, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(essai, string.Empty);
                File.Delete(essai);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Exporte les paramètres utilisateur dans un zip
        /// </summary>
        public static bool ExporterParametre(string application, string fichierZip)
        {
            try
            {
                Properties.Settings.Default.Save();
                string dossier = DossierParametres;
                if (File.Exists(fichierZip))
                    File.Delete(fichierZip);
                using (ZipArchive zip = ZipFile.Open(fichierZip, ZipArchiveMode.Create))
                {
                    using (StreamWriter sw = new StreamWriter(zip.CreateEntry(NOM_INFO).Open(), new UTF8Encoding(false)))
                    {
                        sw.WriteLine("Application=" + application);
                        sw.WriteLine("Date=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    }
                    if (Directory.Exists(dossier))
                    {
                        string racine = Path.GetFullPath(dossier).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        foreach (string fichier in Directory.GetFiles(dossier, "*", SearchOption.AllDirectories))
                        {
                            string relatif = Path.GetFullPath(fichier).Substring(racine.Length).Replace(Path.DirectorySeparatorChar, '/');
                            zip.CreateEntryFromFile(fichier, relatif);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Importe les paramètres utilisateur d'un zip exporté dans le dossier indiqué
        /// </summary>
        public static bool ImporterParametre(string fichierZip, string dossier)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(fichierZip))
                {
                    if (zip.GetEntry(NOM_INFO) == null)
                        return false;
                    foreach (ZipArchiveEntry entree in zip.Entries)
                    {
                        if (entree.FullName == NOM_INFO || entree.Name == string.Empty)
                            continue;
                        string cible = Path.Combine(dossier, entree.FullName.Replace('/', Path.DirectorySeparatorChar));
                        Directory.CreateDirectory(Path.GetDirectoryName(cible));
                        entree.ExtractToFile(cible, true);
                    }
                }
                Properties.Settings.Default.Reload();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string DossierParametres
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUATEVIA"); }
        }
    }
}

namespace Quatevia.Outils.ParamRep.Properties
{
    /// <summary>
    /// Paramètres utilisateur des répertoires
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RepertoireTravail
        {
            get { return (string)this["RepertoireTravail"]; }
            set { this["RepertoireTravail"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RepertoireSauvegarde
        {
            get { return (string)this["RepertoireSauvegarde"]; }
            set { this["RepertoireSauvegarde"] = value; }
        }

        /// <summary>
        /// Valeur du paramètre dans la version précédente de l'application ; null si le fournisseur
        /// de paramètres ne la connaît pas (sous Mono, ApplicationSettingsBase.GetPreviousVersion lève NotImplementedException)
        /// </summary>
        public new object GetPreviousVersion(string propertyName)
        {
            try
            {
                return base.GetPreviousVersion(propertyName);
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }
    }
}
