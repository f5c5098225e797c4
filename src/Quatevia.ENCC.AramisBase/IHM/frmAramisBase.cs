using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using log4net;
using Quatevia.ENCC.AramisBase.Common;
using Quatevia.ENCC.AramisBase.SERVICE;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.COMMON;
using Quatevia.Outils.ParamRep;
using Quatevia.ePmsiInfo;
using Quatevia.ePOP3;
using Quatevia.ePOP3.Tools;
using System.Threading.Tasks;
using System.Net;

namespace Quatevia.ENCC.AramisBase.IHM
{
    /// <summary>
    /// Classe spécialisée contenant la partie IHM des fonctions spécifiques
    /// Code regroupé actuellement dans cette classe pour la gestion des procédures vitales
    /// comme la base commune.
    /// </summary>
    public partial class frmAramisBase : frmBase
    {
        #region Attributs

        private EtablissementSrv _srvIdentification;		// Service d'acces aux données
		private ParamSrv _srvParam;		            // Service d'acces aux données
        private string _menuXML;                     // Fichier XML contenant le menu

        // Repertoire de travail
        private ParamRepertoire _paramRep = new ParamRepertoire();

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur
        /// </summary>
        public frmAramisBase()
        {
        }

        /// <summary>
        /// Constructeur d'intialisation barre de menu
        /// </summary>
        /// <param name="menuXML"></param>
        public frmAramisBase(string menuXML)
        {
            InitializeComponent();
            _menuXML = menuXML;

            // Initialisation du fichier de vérif présence du fichier de base de données
            // Ce paramétrage doit se faire avant la isnantce de la méthode GServiceLocator.ParamRep
            new ParamRepertoire(Etat.RepTravailDefaut
                                , (ConfigurationManager.AppSettings["REP_BD"] + ConfigurationManager.AppSettings["NOM_BD"])
                                , "");
            // Must be set before any settings or base access below, since the default directory is
            // saved from here on.
            ParamRepertoire.FichierVerifPresence = ConfigurationManager.AppSettings["REP_BD"] + ConfigurationManager.AppSettings["NOM_BD"];

            // Si fichier de base de données non existant
            if (!File.Exists(Etat.RepTravailDefaut + ConfigurationManager.AppSettings["REP_BD"] + ConfigurationManager.AppSettings["NOM_BD"]))
            {
                // With no database file, stored directory settings are discarded and the default
                // working directory is written back.
                Quatevia.Outils.ParamRep.Properties.Settings.Default.Reset();
                ParamRepertoire.SaveParamRepertoire(Etat.RepTravailDefaut, "", "");
            }
            else
            {
                // Si nouvelle version de l'application : repiorisation des paramètres depuis la précédente application
                Version version = Assembly.GetEntryAssembly().GetName().Version;
                // The settings only match the current year's major version. An empty
                // RepertoireTravail means these settings are new after an upgrade, so the previous
                // version's value is carried over once and saved.
                if (version.Major == Etat.ANNEE_EN_COURS && Quatevia.Outils.ParamRep.Properties.Settings.Default.RepertoireTravail == "")
                {
                    object previousVersion = Quatevia.Outils.ParamRep.Properties.Settings.Default.GetPreviousVersion("RepertoireTravail");
                    if (previousVersion != null && previousVersion.ToString() != string.Empty)
                    {
                        Quatevia.Outils.ParamRep.Properties.Settings.Default.RepertoireTravail = previousVersion.ToString();
                        Quatevia.Outils.ParamRep.Properties.Settings.Default.Save();
                    }
                    else
                    {
                        // No usable previous value: the default directory is persisted so this
                        // branch is not taken again.
                        ParamRepertoire.SaveParamRepertoire(Etat.RepTravailDefaut, "", "");
                    }
                }
            }

            // Récupération du répertoire de travail
            if (!string.IsNullOrEmpty(Quatevia.Outils.ParamRep.Properties.Settings.Default.RepertoireTravail))
            {
                // An empty setting leaves Etat.CheminTravail at its current value.
                Etat.CheminTravail = Quatevia.Outils.ParamRep.Properties.Settings.Default.RepertoireTravail;
            }

            // Si le répertoire n'existe pas, on utilise le répertoire par défaut
            if (!Directory.Exists(Etat.CheminTravail))
            {
                try
                {
                    // Creates missing parent folders too. On failure the default directory is used
                    // and persisted, so the message is not shown on every start.
                    Directory.CreateDirectory(Etat.CheminTravail);
                }
                catch (Exception)
                {
                    COMMON.MessageEnc.MessageError("Erreur application", "Le répertoire de travail contenant les données du logiciel ne peut pas être atteint : \n"
                                                + Etat.CheminTravail
                                                + "\n\nLe logiciel utilisera le répertoire par défaut suivant :\n"
                                                + Etat.RepTravailDefaut
                                                + "\n\nNB : Le répetoire de travail est modifiable via le menu Paramétrage");

                    Etat.CheminTravail = Etat.RepTravailDefaut;
                    ParamRepertoire.SaveParamRepertoire(Etat.RepTravailDefaut, "", "");
                }
            }

            // Lien de la méthode virtuelle InitBaseEtab et subscribe
            // Important : Mettre le Subscribe avant l'appel à cette méthode
            // Car il est possible que cette méthode déclenche un évent qui ferait appel au Subscribe
            Etat.EventInit = new Etat.RoutineInitBase(this.InitBaseEtab);
            Etat.EventRechargeMenu = new Etat.RoutineRechargeMenu(RechargerMenu);

            // Override du séparateur décimal pour éviter les erreurs au niveau des controles de saisie
            CultureInfo c = (CultureInfo)Application.CurrentCulture.Clone();
            // The clone is needed because the current culture instance is read-only and changing
            // its NumberFormat would throw. Only the decimal separator changes: "1.5" parses,
            // while dates and group separators keep the user's culture.
            c.NumberFormat.NumberDecimalSeparator = ".";
            CultureInfo.CurrentCulture = c;    
        }

        #endregion

        #region Evenements

        /// <summary>
        /// Chargement de l'IHM Aramis 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Aramis_Load(object sender, EventArgs e)
        {
            // The user lock is checked and taken before any establishment data is read.
            try
            {
                // Gestion du verrou utilisateur
                GererVerrouUtilisateur(true);

                // Récupérer les informations générales concernant l'établissement
                _srvIdentification = new EtablissementSrv();
                // After this Etat.EtabEnCours is never null, which InitBaseEtab (reads FINESS) and
                // MAJ_InfoTitre rely on.
                Etat.EtabEnCours = _srvIdentification.RecupererEtabEnCours();

                // Si pas d'établissement en cours on en créé un
                if (Etat.EtabEnCours == null)
                    Etat.EtabEnCours = new Etablissement();

                // Charger l'arbre de navigation
                RechargerMenu();
                TreeViewMenu.GetInstance().GererAffichageMenu();
                InitBaseEtab();


                // Afficher une info dans le titre, en cas d'application de l'annee N+1
                MAJ_InfoTitre();

                // Affichage du menu de message d'accueil uniquement avec un champ SSR
                messageDAccueilToolStripMenuItem.Visible = (Etat.ChampPMSI == champPMSI.SSR);

                // Lancement de message d'accueil également en début de logiciel
                if (Etat.ChampPMSI == champPMSI.SSR)
                {
                    // Shown modally, so the version check below starts only after the welcome
                    // dialog is closed.
                    MAJ_MessageAccueil();
                }

                // The version check runs on a pool thread so a slow or unreachable server does not
                // delay the main window. Its exceptions end in the empty catch.
                Task task = new Task(() => ControlerVersionDispo());
                task.Start();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        private void ControlerVersionDispo()
        {
           
            try
            {
                Version version = Assembly.GetEntryAssembly().GetName().Version;
                string modeApp = "aramis";

                // The establishment status is left at its default. A field other than SSR, HAD or
                // MCO also leaves the field at its default.
                EnumParamEpmsi.StatutEtab statutEtabEpop = default(EnumParamEpmsi.StatutEtab);
                EnumParamEpmsi.ChampPMSI champEpop = default(EnumParamEpmsi.ChampPMSI);
                if (Etat.ChampPMSI == DOMAINE.champPMSI.SSR) { champEpop = EnumParamEpmsi.ChampPMSI.SSR; }
                if (Etat.ChampPMSI == DOMAINE.champPMSI.HAD) { champEpop = EnumParamEpmsi.ChampPMSI.HAD; }
                if (Etat.ChampPMSI == DOMAINE.champPMSI.MCO) { champEpop = EnumParamEpmsi.ChampPMSI.MCO; }

                var annee = Etat.ANNEE_EN_COURS;
                GetVersions gv = new GetVersions(modeApp, statutEtabEpop, champEpop, annee, null);
                ImporterSrv importerSrv = new ImporterSrv();
                EPOPClientConfiguration epopConfig = importerSrv.ConfigParamEpop;
                // Test la connexion
                if (importerSrv.TestConnexion() == false)
                {
                    // Without a connection the check ends silently, with no message.
                    return;
                }
                else
                {
                        if (epopConfig.UseProxy)
                        {
                            // A proxy is built only when the ePOP configuration asks for one, with
                            // credentials when authentication is enabled.
                            gv.Proxy = (IWebProxy)Library.CreateProxy(epopConfig.UseProxy, epopConfig.ProxyHost, epopConfig.ProxyPort, epopConfig.UseProxyAutentification, epopConfig.ProxyUser, epopConfig.ProxyPassword);
                        }
                }

                List<VersionLogiciel> listeVersion = gv.ListeVersionsLogiciel;
                if (listeVersion.Count > 0)
                {
                    // The last entry of the list is taken as the most recent version.
                    VersionLogiciel latestVersion = listeVersion[listeVersion.Count - 1];
                    // Everything except digits and dots is stripped, e.g. "v2016.1.0 beta" gives
                    // "2016.1.0". Fewer than two components throws, and the catch then abandons
                    // the whole check.
                    Version versionDL = new Version(Regex.Replace(latestVersion.Version, "[^0-9.]", ""));
                    bool existVersion = false;
                    foreach (VersionLogiciel logiciel in listeVersion)
                    {
                        // Parsed versions keep undefined parts as -1: "2016.1.0" is not equal to
                        // assembly version 2016.1.0.0, and is lower than it.
                        Version versionLog = new Version(Regex.Replace(logiciel.Version, "[^0-9.]", ""));
                        if(version == versionLog)
                        {
                            existVersion = true;
                        }
                    }
                    // A prompt appears only when the running version is older than the latest one
                    // and matches none of the published versions.
                    if (version < versionDL && existVersion == false)
                    {
                        string titre = "Nouvelle version disponible";
                        string messageBox = "Une nouvelle version du logiciel est disponible sur le site de téléchargement \n Version : " + latestVersion.Version;
                        messageBox += "\n\nSi vous souhaitez être redirigé sur l'espace de téléchargement pour procéder à la mise à jour du logiciel maintenant, cliquez sur « OK »";
                        if (MessageBox.Show(messageBox, titre, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                        {
                            // Opens the download page in the default browser, then closes the main
                            // window so the update can be installed.
                            System.Diagnostics.Process.Start("http://www.telechargement.example/plateformes-de-transmission-et-logiciels/logiciels-espace-de-telechargement#A");
                            Close();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The current user's lock is cleared only without a conflict. Otherwise the other user's
        /// lock stays in the table and still blocks opening.
        /// </summary>
        private void Aramis_FormClosed(object sender, FormClosedEventArgs e)
        {
            // En cas de conflit utilisateur on supprime pas la déclaration dans
            // la table de param. Elle est concerve pour que le logiciel ne puisse s'ouvrir
            if (Etat.ConflitUtilisateur == false)
                _srvParam.EnregistrerUtilEnCours("");

            // Both bases are closed whatever happened during the session.
            Etat.BaseMain.FermetureBase();
            Etat.BaseEtab.FermetureBase();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Recharger les TreeView
        /// </summary>
        public void RechargerMenu()
        {
            TreeViewMenu treeView = TreeViewMenu.GetInstance();
            treeView.MenuXml = _menuXML;
            treeView.CtrlParent = spcAramis.Panel2;
            treeView.Dock = DockStyle.Fill;

            // Positionnement d'une couleur de fond sur le panel
            spcAramis.Panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            // Rechargement du treeview
            treeView.RechargerTreeView();

            
            // Ajout des controles sur le panel 1
            spcAramis.Panel1.Controls.Add(treeView);
            treeView.GererAffichageMenu();
        }

        /// <summary>
        /// Initialisation de la base de l'établissement (méthode virtuelle)
        /// Appelée à la création d'une nouvelle base établissement et au chargement
        /// </summary>
        public virtual void InitBaseEtab()
        {
            // Liste initiale des fichiers à importer de l'établissement
            FichierImportSrv srvFichierImport = new FichierImportSrv();
            // The initial import file list is written only once the establishment has a FINESS and
            // no list exists yet. Repeated calls at load and on base creation therefore add
            // nothing.
            if (!string.IsNullOrEmpty(Etat.EtabEnCours.FINESS) && !srvFichierImport.VerifFichierImportExist())
                srvFichierImport.EnregistrerFichierImporter(srvFichierImport.ListeFichierImportInitial());
        }

        /// <summary>
        /// Calcul de la signature de l'installation du logiciel (exe et dll installés)
        /// </summary>
        /// <param name="environnementPMSI">Environnement PMSI : vide (PROD), DEVEL ou VALID</param>
        /// <returns></returns>
        public virtual string CalcCtlVersion(string environnementPMSI)
        {
            // The signature covers every exe and dll in the executable's folder.
            DirectoryInfo repApplication = new FileInfo(Application.ExecutablePath).Directory;
            List<string> lstFichiers = new List<string>();
            foreach (FileInfo fichier in repApplication.GetFiles("*.exe"))
                lstFichiers.Add(fichier.FullName);
            foreach (FileInfo fichier in repApplication.GetFiles("*.dll"))
                lstFichiers.Add(fichier.FullName);
            lstFichiers.Sort(StringComparer.Ordinal);

            string signature = ControlIntegrite.ControlIntegrite.CalculVersion(lstFichiers.ToArray());
            // Production (empty environment) keeps the bare signature; otherwise it becomes
            // "<signature>-VALID" or "<signature>-DEVEL".
            if (!string.IsNullOrEmpty(environnementPMSI))
                signature = signature + "-" + environnementPMSI;
            return signature;
        }

        /// <summary>
        /// Changement d'établissement par l'utilisateur
        /// </summary>
        public void MAJ_InfoTitre()
        {
            // The last version component is dropped, e.g. ProductVersion "2016.1.0.3" shows
            // "v2016.1.0". The version needs at least one dot, otherwise Substring throws.
            this.Text = Application.ProductName.ToUpper() + " v" + Application.ProductVersion.Substring(0, Application.ProductVersion.LastIndexOf("."));
            // Annee is compared as a string, e.g. with ANNEE_EN_COURS 2016 an establishment with
            // Annee "2017" gets the year banner.
            if (Etat.EtabEnCours != null && !string.IsNullOrEmpty(Etat.EtabEnCours.FINESS)
                            && Etat.EtabEnCours.Annee == Convert.ToString((Etat.ANNEE_EN_COURS + 1)))
            {
                this.Text = this.Text + "  -  " + Etat.EtabEnCours.FINESS + "  " + Etat.EtabEnCours.RaisonSociale + "  ~~~~~~~~    ANNEE " + Convert.ToString((Etat.ANNEE_EN_COURS + 1)) + "    ~~~~~~~~";
            }
            else if (Etat.EtabEnCours != null)
            {
                this.Text = this.Text
                                        + "  -  "
                                        + Etat.EtabEnCours.FINESS
                                        + "  "
                                        + Etat.EtabEnCours.RaisonSociale;
            }
        }

        public void MAJ_MessageAccueil()
        {
            frmAccueil fnAccueil = new frmAccueil();

            string val = new ParamSrv().Obtenir_AfficherAccueil();

            // Only an empty stored value shows the message. The checkbox in frmAccueil stores
            // "NON" to stop it.
            if (string.IsNullOrEmpty(val))
            {
                fnAccueil.ShowDialog();
            }
        }

        /// <summary>
        /// Ouvrir la fenêtre de paramétrage
        /// </summary>
        public void OuvrirParametrage()
        {
            // On peut appeler directement le click du menu comme si il etait cliqué par l'utilisateur
            paramétrageToolStripMenuItem_Click(this, null);
        }

        /// <summary>
        /// Gerer le verrou utilisateur
        /// </summary>
        /// <param name="deverouillageAutorise"></param>
        private void GererVerrouUtilisateur(bool deverouillageAutorise)
        {
            // Gestion du verrou utilisateur
            // On recupere le nom de l'util en cours
            string nomUtil = WindowsIdentity.GetCurrent().Name;
            _srvParam = new ParamSrv();

            // Si non renseigné, on considere que l'application n'est pas utilisé
            string utilConnecte = _srvParam.ObtenirUtilEnCours();
            // An empty value means the application is free. The same Windows account may reopen,
            // e.g. after a crash. Names are compared exactly.
            if (utilConnecte != "" && nomUtil != utilConnecte)
            {
                string message = "L'application est en cours de modification par un autre utilisateur : "
                        + utilConnecte
                        + "\nNous vous invitons à lui demander de quitter l'application pour pouvoir continuer.\n\nSi toutefois le problème persiste, vous devrez contacter l'QUATEVIA et transférer le fichier de la base de données : "
                        + Etat.CheminTravail
                        + ConfigurationManager.AppSettings["REP_BD"];
                MessageEnc.MessageInfo("Conflit utilisateur", message);

                // Holding Ctrl+Shift while the conflict message is dismissed offers a takeover.
                // Answering yes falls through and overwrites the other user's lock below.
                if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) == (Keys.Control | Keys.Shift))
                {
                    if (!MessageEnc.MessageAsk("Suppression du conflit utilisateur", "ATTENTION : la suppression du conflit utilisateur est a utiliser seulement si vous avez la certitude que la personne concernée ne travaille plus sur les données du logiciel.\nSinon des incohérences et des écrasements de données pourraient survenir.\n\nEtes vous certains de vouloir continuer ?"))
                    {
                        // Marked as a conflict so FormClosed does not erase the other user's lock.
                        Etat.ConflitUtilisateur = true;
                        Close();
                        return;
                    }
                }
                else
                {
                    Etat.ConflitUtilisateur = true;
                    Close();
                    return;
                }
            }
            // Also reached when the same user reopens or a takeover is confirmed.
            _srvParam.EnregistrerUtilEnCours(nomUtil);            
        }

        #region Menu

        /// <summary>
        /// Fermer l'application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fermerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }    
        
        /// <summary>
        /// Ouvrir A Propos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aProposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                frmAPropos fnAPropos = new frmAPropos();
                // MAJ, info calcul signing
                try
                {
                    string environnementPMSI = new ParamSrv().ObtenirEnvironnementPMSI();
                    fnAPropos.SignatureApplication = this.CalcCtlVersion(environnementPMSI);
                }
                catch (Exception ex)
                {
                    // Any failure computing the signature is wrapped and reported by the outer
                    // catch, and the dialog is not shown.
                    throw new AramisException(ex, "");
                }

                fnAPropos.SignatureEPop = ePOP3.Basket.CalculateEpopSigning();

                fnAPropos.ShowDialog();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }

        /// <summary>
        /// Ouvre le message d'accueil
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void messageDAccueilToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item is already hidden outside SSR; this check also stops a call made by
            // code.
            if (Etat.ChampPMSI == champPMSI.SSR)
            {
                frmAccueil fnAccueil = new frmAccueil();
                // Opened regardless of the stored "do not show" value, so the user can re-enable
                // it.
                fnAccueil.ShowDialog();
            }
        }

        /// <summary>
        /// Ouvrir le manuel d'utilisation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void manuelDutilisationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FIC_MANUEL is relative to the application folder. A missing file does nothing,
            // without a message.
            string cheminFichier = Etat.CheminApplication + "\\" + ConfigurationManager.AppSettings["FIC_MANUEL"];
            if (File.Exists(cheminFichier))
            {
                System.Diagnostics.Process.Start(cheminFichier);
            } 
        }

        /// <summary>
        /// Ouvrir le manuel d'utilisation des enquêtes CSARR
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void manuelEnqueteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string cheminFichier = Etat.CheminApplication + "\\EnquetesCSARR.pdf";
            if (File.Exists(cheminFichier))
            {
                System.Diagnostics.Process.Start(cheminFichier);
            }
        }

        /// <summary>
        /// Parametrage de l'ensemble
        /// du logiciel Aramis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void paramétrageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // C'est l'appel de la dlg de saisie qui positionne la méthode
                // d'enregistrer le résultat de la saisie dès la validation
                ParamRepertoire.MethodeDelegEnregistrer = new ParamRepertoire.DelegEnregistrer(EnregistrerModifRepertoire);
                frmOptions fnParam = new frmOptions();
                fnParam.ShowDialog();
            }
            catch (Exception ex)
            {
                AfficherErreur(ex);
            }
        }


        /// <summary>
        /// Nothing is reloaded when the working directory is unchanged.
        /// </summary>
        private void EnregistrerModifRepertoire()
        {
            // Si modif des répertoire de travail
            if (Etat.CheminTravail != _paramRep.RepertoireTravail)
            {
                // Déverouillage utilisateur de l'ancienne zone
                _srvParam.EnregistrerUtilEnCours("");
                // Chargement avec le nouveau répertoire de travail
                Etat.CheminTravail = _paramRep.RepertoireTravail;

                // Recharger la base commune
                Etat.BaseMain = null;
                Etat.BaseMain.CreationBase();

                // Recharger la base etab
                Etat.EtabEnCours = null;
                Etat.BaseEtab.CreationBase();

                // Recharger  le verrou sur la nouvelle base
                GererVerrouUtilisateur(false);

                //Recharger le treeview
                TreeViewMenu treeView = TreeViewMenu.GetInstance();
                treeView.RechargerUserControle();

                // May return null here; unlike Aramis_Load no empty Etablissement is substituted,
                // and MAJ_InfoTitre tolerates null.
                Etat.EtabEnCours = _srvIdentification.RecupererEtabEnCours();
                MAJ_InfoTitre();
            }
        }

        #endregion

        #endregion
    }
}
