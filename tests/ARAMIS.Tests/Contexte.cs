using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.ENCC.Aramis.Properties;
using Quatevia.ENCC.Aramis.Service;
using Quatevia.ENCC.AramisBase.DOMAINE;
using Quatevia.ENCC.AramisBase.IHM;
using Quatevia.ENCC.AramisBase.SERVICE;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatevia.ENCC.Aramis.Tests
{
    /// <summary>
    /// Etat du programme tel que Program.Main et la fenêtre principale le préparent,
    /// dans un répertoire de travail neuf pour chaque test.
    /// </summary>
    public abstract class Contexte : IDisposable
    {
        protected const string FINESS = "750712184";

        /// <summary>
        /// Captured before the constructor changes it, so Dispose can hand the previous culture
        /// back to the test runner.
        /// </summary>
        private readonly CultureInfo _cultureAvant = CultureInfo.CurrentCulture;
        /// <summary>
        /// The field initializer runs before the constructor body, so the window exists before
        /// Etat.EventInit is pointed at its InitBaseEtab.
        /// </summary>
        protected readonly Aramis Fenetre = new Aramis();
        protected readonly string Repertoire;

        /// <summary>
        /// Culture du poste sous Windows : française (dates jj/mm/aaaa), séparateur décimal « . » comme le fixe frmAramisBase
        /// </summary>
        protected Contexte()
        {
            // Clone is required: GetCultureInfo returns a read-only culture, and setting
            // NumberDecimalSeparator on it would throw InvalidOperationException.
            CultureInfo culture = (CultureInfo)CultureInfo.GetCultureInfo("fr-FR").Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            CultureInfo.CurrentCulture = culture;

            // Etat and the TreeViewMenu instance are static and shared, so every field a test may
            // change is set again here; this is also why the assembly runs tests one at a time.
            Etat.ChampPMSI = champPMSI.SSR;
            Etat.ANNEE_EN_COURS = 2016;
            // The "N" format gives 32 hex digits with no hyphens, so each test gets its own folder
            // name.
            Repertoire = Path.Combine(Path.GetTempPath(), "aramis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Repertoire);
            // Ends with a backslash, like the program's other folder paths; file names are joined
            // to them by plain concatenation (see CheminFichiers + setting + ".csv").
            Etat.CheminTravail = Repertoire + @"\";
            Etat.EventInit = Fenetre.InitBaseEtab;
            // No-op handler, since the tests have no menu to reload.
            Etat.EventRechargeMenu = delegate { };
            // Starts each test with no current establishment; BaseEtab then falls back to the main
            // database, as DemarrageTests checks.
            Etat.EtabEnCours = null;
            Etat.BaseMain = null;
            TreeViewMenu.GetInstance().MenuXml = Resources.Menu;
            TreeViewMenu.GetInstance().CtrlParent = new Panel();
        }

        /// <summary>
        /// Dossier tenant lieu de plateforme e-PMSI (paramètre PLATEFORME_EPMSI, relatif au dossier du programme)
        /// </summary>
        internal static string Plateforme
        {
            // The setting is written with backslashes. They are swapped for the platform separator
            // and resolved against the program folder, not the current directory. A missing
            // setting throws here.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PLATEFORME_EPMSI"].Replace('\\', Path.DirectorySeparatorChar)); }
        }

        /// <summary>
        /// Crée l'établissement et le rend courant, comme le bouton Valider de ucEtablissements
        /// </summary>
        protected Etablissement CreerEtablissement(string finess, Statut statut)
        {
            Etablissement etab = new Etablissement();
            etab.FINESS = finess;
            etab.RaisonSociale = "Centre SSR Exemple";
            etab.Statut = statut;
            etab.Annee = "2016";
            new EtablissementSrv().Enregistrer(etab, true);
            Etat.EtabEnCours = etab;
            new EtapeSrv().ValiderEtape(EnumEtape.A_IDENT_ETAB);
            return etab;
        }

        /// <summary>
        /// Etablissement DAF courant (FINESS) dont les séjours sont identifiés par le numéro de séjour SSR
        /// </summary>
        protected Etablissement CreerEtablissementParNumSejourSSR()
        {
            Etablissement etab = CreerEtablissement(FINESS, Statut.dgf);
            // Set after the save done in CreerEtablissement, so only the in-memory establishment
            // carries this identification type.
            etab.IdentSej = TypeIdentSejour.NumSejourPMSI;
            return etab;
        }

        /// <summary>
        /// Valide les étapes dans l'ordre donné
        /// </summary>
        protected static void ValiderEtapes(params EnumEtape[] etapes)
        {
            EtapeSrv srv = new EtapeSrv();
            foreach (EnumEtape etape in etapes)
                srv.ValiderEtape(etape);
        }

        /// <summary>
        /// Ecrit le fichier texte dans le répertoire du test ; rend son chemin
        /// </summary>
        protected string Fichier(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(Repertoire, nom);
            // Overwrites any earlier file of the same name. Every line, the last included, gets a
            // line terminator.
            File.WriteAllLines(chemin, lignes);
            return chemin;
        }

        /// <summary>
        /// RHS du séjour dans l'UM 1001, numéro administratif "A" + numéro de séjour ;
        /// dates de présence calculées par RHSSrv comme à l'import PMSI si elles ne sont pas données
        /// </summary>
        protected static void AjouterRHS(string numSejour, string typeHospit, string semaine, string journeesHWE, string journeesWE, string datesPresences = null)
        {
            // For example, stay "1000001" gets administrative number "A1000001".
            InsererRHS(numSejour, "A" + numSejour, typeHospit, semaine, journeesHWE, journeesWE, "1001",
                datesPresences ?? new RHSSrv().CalculerChampDatesPresences(semaine, journeesHWE, journeesWE));
        }

        /// <summary>
        /// Ligne de la table RHS (INSERTION_RHS, table créée par CREATION_TABLE_RHS à la première ligne) ;
        /// les champs non donnés restent vides, dates d'entrée et de sortie comprises
        /// </summary>
        protected static void InsererRHS(string numSejour = null, string numAdministratif = null, string typeHospit = null, string semaine = null,
            string journeesHWE = null, string journeesWE = null, string numUm = null, string datesPresences = null)
        {
            // The table is created on the first insert only, so a test that inserts no RHS has no
            // RHS table.
            if (!Etat.BaseEtab.VerificationTableExist("RHS"))
                Etat.BaseEtab.CreationNouvelleTable(RequeteSSR.CREATION_TABLE_RHS);
            Format rhs = new Format();
            rhs.ChampFormat.Add(new ChampFormat("NumSejourSSR", DbType.String, numSejour));
            rhs.ChampFormat.Add(new ChampFormat("NumAdministratif", DbType.String, numAdministratif));
            rhs.ChampFormat.Add(new ChampFormat("TypeHospit", DbType.String, typeHospit));
            rhs.ChampFormat.Add(new ChampFormat("NumeroSemaine", DbType.String, semaine));
            rhs.ChampFormat.Add(new ChampFormat("JourneeHWE", DbType.String, journeesHWE));
            rhs.ChampFormat.Add(new ChampFormat("JourneeWE", DbType.String, journeesWE));
            rhs.ChampFormat.Add(new ChampFormat("NumUm", DbType.String, numUm));
            rhs.ChampFormat.Add(new ChampFormat("DateEntree", DbType.DateTime, null));
            rhs.ChampFormat.Add(new ChampFormat("DateSortie", DbType.DateTime, null));
            rhs.ChampFormat.Add(new ChampFormat("DatesPresences", DbType.String, datesPresences));
            Etat.BaseEtab.Insertion(RequeteSSR.INSERTION_RHS, rhs);
        }

        /// <summary>
        /// Enregistre les SA du paramétrage ARCAnH (lignes Numero;Type;SuiviSejourHAD;Nom) par SaSrv
        /// </summary>
        protected void ChargerSA(params string[] lignes)
        {
            new SaSrv().Enregistrer(Fichier("sa.txt", lignes));
        }

        /// <summary>
        /// Rattache l'UM de l'établissement (FINESS) à la SAC, comme la correspondance UM-SAC
        /// </summary>
        protected static void RattacherUM(string numUm, string sac)
        {
            // Always a one-line list for the class FINESS.
            new SaSrv().MAJUmSAC(new List<SA> { new SA { Finess_UM = FINESS, NumUm = numUm, Numero = sac } });
        }

        /// <summary>
        /// Codes distincts des erreurs du contrôle, triés
        /// </summary>
        protected static string[] CodesErreur(dsControle ds)
        {
            // Ordinal order, so the fr-FR culture set above cannot change it; "CG001" sorts before
            // "F0-C01". A code that occurs several times is listed once.
            return ds.ERREUR.Rows.Cast<DataRow>().Select(r => r["CodeControle"].ToString()).Distinct().OrderBy(c => c, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Le fichier importé (FichierImportSrv) n'a pas d'erreur bloquante
        /// </summary>
        protected static bool ImportOK(int idFichier)
        {
            return new FichierImportSrv().RecupererFichierImportParId(idFichier).ImportOK;
        }

        /// <summary>
        /// Ferme les bases, retire le répertoire du test et la plateforme e-PMSI, rend la culture d'avant
        /// </summary>
        public void Dispose()
        {
            // The establishment database is closed first; BaseMain is closed after it.
            if (Etat.BaseEtab != null) Etat.BaseEtab.FermetureBase();
            Etat.BaseMain.FermetureBase();
            Etat.EtabEnCours = null;
            Etat.BaseMain = null;
            Directory.Delete(Repertoire, true);
            // The platform folder is a fixed path shared by all tests. It is removed so an archive
            // published by one test is never seen by the next.
            if (Directory.Exists(Plateforme))
                Directory.Delete(Plateforme, true);
            CultureInfo.CurrentCulture = _cultureAvant;
        }
    }
}
