/*
 * Packages a list of ENC files into an ePOP archive and then either sends it with the ePOP client
 * or exports it as a .pop.zip basket into the establishment backup folder. GenererArchiveEpop does
 * the packaging: it copies the files into a Temp folder beside the first file, fills the archive
 * metadata from the current establishment and PMSI field, builds and checks the archive, copies it
 * to the export folder and records it in FichierZip. EnvoyerEPMSI and ExporterArchiveEpop each
 * call it first. File names follow PrefixeNomFichier, which is built from FINESS, the year and an
 * optional TEST suffix.
 */
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ePOP3;
using Quatevia.ePOP3.Network;
using Quatevia.ePOP3.UI;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    /// <summary>
    /// Class TransmissionBaseSrv
    /// </summary>
    public class TransmissionBaseSrv
    {
        /// <summary>
        /// Fichier ZIP
        /// </summary>
        private FileInfo _fichierZip;

        /// <summary>
        /// Fichier à exporter
        /// </summary>
        protected FileInfo _fichierExportZip = null;

        /// <summary>
        /// Fichier ZIP
        /// </summary>
        public FileInfo FichierZip
        {
            // Null until GenererArchiveEpop has succeeded on this instance.
            get { return this._fichierZip; }
        }

        /// <summary>
        /// Fichier à exporter
        /// </summary>
        public FileInfo FichierExportZip
        {
            get
            {
                // Recomputed on every read from the backup folder and the name prefix, for example
                // <backup>\F1.<year>.pop.zip. Each read overwrites whatever path
                // ExporterArchiveEpop stored.
                this._fichierExportZip = new FileInfo(Etat.EtabEnCours.RepSauvegarde + "\\" + this.PrefixeNomFichier + ".pop.zip");
                return this._fichierExportZip;
            }
        }

        private string PrefixeNomFichier
        {
            get
            {
                // Gives "<FINESS>.<year>", or "<FINESS>.<year>.TEST" in test mode. The year comes
                // from Etat.ANNEE_EN_COURS.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    return Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS + ".TEST";
                }
                else
                {
                    return Etat.EtabEnCours.FINESS + "." + Etat.ANNEE_EN_COURS;
                }
            }
        }
        /// <summary>
        /// Champ PMSI
        /// </summary>
        protected string _champ = "";

        /// <summary>
        /// Signature de l'application utilisant la librairie d'envoi ePOP OUTILS
        /// </summary>
        protected string _signatureAppli = "";

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="signatureAppli">Signature de l'application utilisant la librairie d'envoi ePOP OUTILS</param>
        public TransmissionBaseSrv(string signatureAppli)
        {
            // The PMSI field is captured once in lower case, for example "ssr". A later change of
            // Etat.ChampPMSI does not affect this instance.
            this._champ = Etat.ChampPMSI.ToString().ToLower();
            this._signatureAppli = signatureAppli;
        }

        /// <summary>
        /// Générer l'archive ENCC à envoyer
        /// </summary>
        /// <param name="listeFichier">list des fichiers à envoyer</param>
        public void GenererArchiveEpop(ArrayList listeFichier)
        {
            // Checked before the try, so the empty-list error is not rewrapped. A null list throws
            // NullReferenceException here.
            if (listeFichier.Count <= 0)
            {
                throw new AramisException("Pas de fichier à archiver", "GenererArchiveEpop");
            }
            string cheminFichier = "", fichierTmp = "";
            try
            {
                // The archive path is rep plus the prefix with no separator added, so RepExportENC
                // must end with a separator. For example, "...\Export\" gives
                // "...\Export\F1.<year>.encssr.zip".
                string rep = Etat.EtabEnCours.RepExportENC;
                if (!Directory.Exists(rep))
                    Directory.CreateDirectory(rep);
                //Chemin & nom de l'archive
                this._fichierZip = new FileInfo(rep + PrefixeNomFichier + ".enc" + _champ + ".zip");
                //creation repertoire temp 
                string cheminTmp = new FileInfo(listeFichier[0].ToString()).DirectoryName + "\\Temp\\";
                // The Temp folder sits beside the first listed file. It is emptied when present
                // because the File.Copy below does not overwrite and would throw on a leftover
                // file.
                if (!Directory.Exists(cheminTmp)) Directory.CreateDirectory(cheminTmp);
                //On vide s'il y a déjà des choses
                else ViderDossier(cheminTmp);
                //Chemin & nom du chemin temporaire
                string archivePath = cheminTmp + PrefixeNomFichier + ".enc" + this._champ + ".zip";
                //on crée l'archive
                ePOPArchive _archive = new ePOPArchive();
                // The archive year comes from PeriodeAnnee, whereas file names use
                // Etat.ANNEE_EN_COURS.
                _archive.Annee = (Etat.EtabEnCours.PeriodeAnnee).ToString();
                _archive.Finess = Etat.EtabEnCours.FINESS;

                // The period is "TEST" in test mode and "12" otherwise.
                if (Etat.EtabEnCours.PeriodeModeTest == true)
                {
                    _archive.Periode = "TEST";
                }
                else
                {
                    _archive.Periode = "12";
                }
                _archive.ArchiveFilePath = archivePath;
                _archive.Statut = Etat.EtabEnCours.Statut.ToString().ToLower();
                _archive.ApplicationCible = "enc";
                _archive.ChampPMSI = this._champ;
                _archive.TypeArchive = "aramis";
                // The generator identity comes from the running application's product name and
                // version.
                _archive.ApplicationGeneratrice = Application.ProductName + " " + Application.ProductVersion;
                _archive.SignatureApplicationGeneratrice = _signatureAppli;
                // Always a single-part archive, numbered 0.
                _archive.NbPartiesArchive = "1";
                _archive.NumeroArchive = "0";
                _archive.DatafileName = "Data.zip";
                //ajout des fichiers
                ArrayList lstToZip = new ArrayList(listeFichier.Count);
                Int32 i = 0;
                foreach (string fichier in listeFichier)
                {
                    FileInfo _fileinfo = new FileInfo(fichier);
                    cheminFichier = _fileinfo.FullName;
                    // Listed files that are missing on disk are skipped without error. Two files
                    // with the same name from different folders collide in Temp, and the second
                    // copy throws.
                    if (File.Exists(fichier))
                    {
                        fichierTmp = cheminTmp + _fileinfo.Name;
                        File.Copy(cheminFichier, fichierTmp);
                        lstToZip.Add(fichierTmp);
                        i++;
                        _archive.ajoutFichier(fichierTmp);
                    }
                }
                lstToZip.TrimToSize();
                // The copied paths go into a string array for CalculVersion, whose result becomes
                // the archive ID.
                string[] lstVersion = new string[lstToZip.Count];
                int j = 0;
                //creation du nouveau tableau de string
                foreach (string fichier in lstToZip)
                {
                    lstVersion[j] = fichier;
                    j++;
                }
                lstToZip.Clear();
                _archive.ArchiveID = ControlIntegrite.ControlIntegrite.CalculVersion(lstVersion);
                //création du dossier temporaire
                if (!Directory.Exists(cheminTmp + "Tmp\\")) Directory.CreateDirectory(cheminTmp + "Tmp\\");
                // Tmp\ under Temp serves as the archive's working folder. ViderDossier later
                // empties Temp but not this subfolder.
                _archive.RepertoireTemporaire = cheminTmp + "Tmp\\";
                //on construit l'archive
                _archive.construitArchive();
                // verifieArchive runs on the built file before it is copied out.
                _archive.verifieArchive(archivePath);
                _archive.razArchive();
                _archive = null;
                //déplacement du fichier enc dans le repertoire EXPORT
                if (!Directory.Exists(this._fichierZip.DirectoryName))
                    Directory.CreateDirectory(this._fichierZip.DirectoryName);
                // Overwrite is allowed, so a new generation replaces the previous archive of the
                // same name in the export folder.
                File.Copy(archivePath, this._fichierZip.FullName, true);
                // Temp is emptied only on success. After a failure its files stay until the next
                // call clears them.
                ViderDossier(cheminTmp);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "Création de l'archive");
            }
            finally
            {
                fichierTmp = null;
                cheminFichier = null;
            }

        }

        /// <summary>
        /// Envoyer un lot de fichier via ePOP au MSSA
        /// </summary>
        /// <param name="listeFichier"></param>	
        public bool EnvoyerEPMSI(ArrayList listeFichier, string envEPmsi)
        {
            try
            {
                // Rebuilds the archive on every call, then sends that one file as a basket using
                // client settings loaded from file.
                this.GenererArchiveEpop(listeFichier);
                Basket _panier = new Basket(string.Empty);
                _panier.AddFile(this.FichierZip.FullName);
                _panier.Comments = string.Empty;
                EPOPClientConfiguration settings = new EPOPClientConfiguration();
                settings.LoadFromFile();

                // The environment name is compared case-insensitively. DEVEL and VALID each select
                // their own endpoint, and any other value sets EpmsiURL to an empty string. A null
                // name throws and is rewrapped as AramisException.
                if (envEPmsi.ToUpper() == "DEVEL")
                {
                    settings.EpmsiURL = "https://devel-epmsi.example/";
                }
                else if (envEPmsi.ToUpper() == "VALID")
                {
                    settings.EpmsiURL = "https://valid-epmsi.example/";
                }
                else
                {
                    settings.EpmsiURL = "";
                }
                // The journal path joins CheminEtablissement and the REP_LOG setting with no
                // separator added. The old journal is deleted so the log covers only this
                // transmission, and a failed delete is ignored so sending still goes ahead.
                string journalPath = Etat.EtabEnCours.CheminEtablissement + ConfigurationManager.AppSettings["REP_LOG"] + "JournalTransmission.txt";
                if (File.Exists(journalPath))
                {
                    try { File.Delete(journalPath); }
                    catch { }
                }
                _panier.EventLog = new NetworkEventLog(journalPath);
                // Returns the transmitter's result unchanged.
                return ClientTransmitter.TransmitBasket(_panier, settings);
            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "EnvoyerEPMSI");
            }

        }

        /// <summary>
        /// Exporter le fichier ENCC sous forme zip
        /// </summary>
        /// <param name="listeFichier">Liste de fichiers ENCC à exporter</param>
        public bool ExporterArchiveEpop(ArrayList listeFichier)
        {

            // Regenerates the archive, wraps it in a basket and exports it into RepSauvegarde.
            // Returns true or throws AramisException.
            bool result = false;
            try
            {
                // Removes the archive left by an earlier call on this instance. On the first call
                // FichierZip is null and this step is skipped.
                if (this.FichierZip != null && File.Exists(this.FichierZip.FullName))
                    File.Delete(this.FichierZip.FullName);

                this.GenererArchiveEpop(listeFichier);

                if (!Directory.Exists(Etat.EtabEnCours.RepSauvegarde))
                {
                    Directory.CreateDirectory(Etat.EtabEnCours.RepSauvegarde);
                }

                //initialisation du panier
                Basket _panier = new Basket(string.Empty);
                _panier.AddFile(this.FichierZip.FullName);
                _panier.Comments = string.Empty;
                _panier.Export(Etat.EtabEnCours.RepSauvegarde);
                // The exported file is taken to be BasketPath plus ".pop.zip".
                this._fichierExportZip = new FileInfo(_panier.BasketPath + ".pop.zip");

                string filePath = _fichierExportZip.FullName;
                // Every ".12." in the full path, directories included, is removed, so
                // "F1.<year>.12.pop.zip" becomes "F1.<year>.pop.zip". An existing target is
                // deleted first because File.Move throws when the destination exists.
                if (filePath.Contains(".12."))
                {
                    FileInfo newFic = new FileInfo(filePath.Replace(".12.", "."));
                    if (File.Exists(newFic.FullName))
                        File.Delete(newFic.FullName);

                    File.Move(filePath, newFic.FullName);
                }


                result = true;

            }
            catch (Exception ex)
            {
                throw new AramisException(ex, "ExporterArchiveEpop");
            }
            return result;
        }

        /// <summary>
        /// Deletes every file in RepExportENC whose extension is not exactly ".zip". The comparison
        /// is case-sensitive, so ".ZIP" files are deleted too. Subfolders are left alone.
        /// </summary>
        private static void SupprFicExport()
        {
            foreach (string _fichier in Directory.GetFiles(Etat.EtabEnCours.RepExportENC))
            {
                FileInfo f = new FileInfo(_fichier);
                if (f.Extension != ".zip")
                    File.Delete(_fichier);
            }
        }

        /// <summary>
        /// Creates the folder when missing, then deletes its files but not its subfolders. The
        /// first file that cannot be deleted stops the loop with AramisException, and files deleted
        /// before it stay deleted.
        /// </summary>
        private static void ViderDossier(string rep)
        {
            //s'il n'existe pas, il faut le faire aussi
            if (!Directory.Exists(rep)) Directory.CreateDirectory(rep);
            //si le dossier existe on vide son contenu
            DirectoryInfo _dossier = new DirectoryInfo(rep);
            FileInfo[] _fichiers = _dossier.GetFiles();
            try
            {
                for (int i = 0; i < _fichiers.Length; i++)
                {
                    _fichiers[i].Delete();
                }
            }
            //si le fichier est ouvert on ne pas supprimer le fichier
            catch (Exception ex)
            {
                throw new AramisException(ex, "ViderDossier");
            }
        }
    }
}
