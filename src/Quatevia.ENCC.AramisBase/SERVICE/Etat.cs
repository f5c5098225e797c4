/*
 * Holds application-wide state as static members: the working folder, the PMSI field, the
 * reference year, the open databases and the current establishment. Assigning EtabEnCours drives
 * the switch between establishments. It closes the previous database, opens the establishment's
 * own file, calls EventInit when that file is new, loads the geographic FINESS list and calls
 * EventRechargeMenu when the FINESS or the year changed. BaseEtab falls back to the lazily opened
 * main database while no establishment database is open. CheminTravail and EventInit must be set
 * before an establishment with a FINESS is assigned.
 */
using System;
using System.Windows.Forms;
using Quatevia.ENCC.AramisBase.DOMAINE;
using System.IO;
using Quatevia.ENCC.AramisBase.DAL;
using System.Configuration;
using Quatevia.ENCC.AramisBase.SERVICE;

namespace Quatevia.ENCC.AramisBase.SERVICE
{
    public static class Etat
    {
        //Gestion des FICHIERS
        static FileInfo _fi = new FileInfo(Application.ExecutablePath);
        /// <summary>
        /// Directory of the running executable, with a trailing backslash, used to locate bundled
        /// resources such as the geographic FINESS list.
        /// </summary>
        public static string CheminApplication = _fi.DirectoryName + @"\";

        public static bool ConflitUtilisateur = false;

        public static string DernierCheminSelection;
        
        /// <summary>
        /// Callbacks supplied by the host: RoutineInitBase is called after a new establishment
        /// database file is opened, and RoutineRechargeMenu after the current establishment
        /// changes.
        /// </summary>
        public delegate void RoutineInitBase();
        public delegate void RoutineRechargeMenu();
        static RoutineInitBase _eventInit;
        static RoutineRechargeMenu _eventRechargeMenu;

        public static RoutineInitBase EventInit
        {
            get { return Etat._eventInit; }
            set { Etat._eventInit = value; }
        }

        public static RoutineRechargeMenu EventRechargeMenu
        {
            get { return Etat._eventRechargeMenu; }
            set { Etat._eventRechargeMenu = value; }
        }

        private static Etablissement _etabEnCours;
        public static Etablissement EtabEnCours
        {
            get 
            {
                // Never returns null. When no establishment is held, an empty Etablissement is
                // created and kept, so even after assigning null, a read yields a fresh empty
                // instance.
                if (_etabEnCours == null) _etabEnCours = new Etablissement();
                return Etat._etabEnCours; 
            }
            set 
            {
                // Computed before the assignment. The switch counts as a change when either side
                // is null or when the concatenation FINESS+Annee differs: the same FINESS with the
                // same Annee is no change, while the same FINESS with another Annee is a change.
                bool changementEtab = value == null || Etat._etabEnCours == null || (Etat._etabEnCours.FINESS + Etat._etabEnCours.Annee != value.FINESS + value.Annee);

               
                Etat._etabEnCours = value;
                
                if (Etat._etabEnCours != null)
                {                    
                    // An establishment with an empty FINESS is stored, but the open database, the
                    // geo list and the menu are left untouched.
                    if (!string.IsNullOrEmpty(Etat._etabEnCours.FINESS))
                    {                        
                        // CheminEtablissement throws when Etat.CheminTravail is empty, so the
                        // working folder must be set before assigning.
                        string fichierBase = Etat._etabEnCours.CheminEtablissement + @"BD\Data_" + Etat._etabEnCours.FINESS + ".sq3";
                        if (_eventInit == null)
                            throw new Exception("la méthode déléguée 'RoutineInitBase' doit être renseignée");

                        // Existence is checked before GestionBase is built on the path, so
                        // EventInit runs only for a database file that was absent beforehand.
                        bool nouvelleBase = !File.Exists(fichierBase);
                        // The previous database is closed before the field is replaced by the new
                        // one.
                        if(_baseEtab != null)
                            _baseEtab.FermetureBase();

                        BaseEtab = new GestionBase(new FileInfo(fichierBase));

                        if (nouvelleBase)
                            _eventInit();

                        // MCO reads the geographic list from the new database and HAD builds it in
                        // code; for any other field, the list stays as it was on the assigned
                        // object.
                        if (ChampPMSI == champPMSI.MCO)
                            _etabEnCours.ListEtabGeo = new EtablissementGeoSrv().ObtenirListeEtabGeo(_etabEnCours.FINESS);
                        else if (ChampPMSI == champPMSI.HAD)
                            _etabEnCours.ListEtabGeo = new EtablissementGeoSrv().ObtenirListeEtabGeoHAD(_etabEnCours.FINESS);

                        // EventRechargeMenu is invoked without a null check, so it must be
                        // assigned whenever an establishment can change.
                        if (changementEtab)
                            _eventRechargeMenu();
                    }                    
                }
                else
                {
                    // Clearing the establishment closes its database and makes BaseEtab fall back
                    // to BaseMain.
                    if (_baseEtab != null)
                        _baseEtab.FermetureBase();
                    Etat.BaseEtab = null;
                }
            }
        }

        private static GestionBase _baseMain = null;
        public static GestionBase BaseMain
        {
            get
            {
                // Opened on first use from NomBDDPrincipale, so its path is fixed by CheminTravail
                // at that moment; changing CheminTravail later does not reopen it.
                if (_baseMain == null)
                    _baseMain = new GestionBase(new FileInfo(NomBDDPrincipale));
                return Etat._baseMain;
            }
            set
            {
                 Etat._baseMain = value;
            }
        }
        
        private static GestionBase _baseEtab = null;
        public static GestionBase BaseEtab
        {
            get
            {
                // Without an establishment database, every caller of BaseEtab, including
                // EtablissementGeoSrv, works on the main database.
                if (_baseEtab != null)
                    return Etat._baseEtab;
                else
                    return Etat.BaseMain;
            }
            set
            {
                 Etat._baseEtab = value;
            }
        }

        public static string CheminTravail = "";        

        private static champPMSI _champPMSI;
        public static champPMSI ChampPMSI
        {
            get { return Etat._champPMSI; }
            set { Etat._champPMSI = value; }
        }

        public static int ANNEE_EN_COURS;

        public static DateTime PremJourPMSI_SSR
        {
            get
            {
                // Returns one of two fixed dates: the first when the current establishment's
                // PeriodeAnnee equals ANNEE_EN_COURS, and the second otherwise, including for the
                // default -1.
                if (EtabEnCours == null || EtabEnCours.PeriodeAnnee == ANNEE_EN_COURS)
                    return new DateTime(2016, 1, 4);
                else
                    return new DateTime(2017, 1, 2);
            }
        }
        public static DateTime DerJourPMSI_SSR
        {
            get
            {
                // Makes the same choice as PremJourPMSI_SSR, between two fixed end dates.
                if (EtabEnCours == null || EtabEnCours.PeriodeAnnee == ANNEE_EN_COURS)
                    return new DateTime(2017, 1, 1);
                else
                    return new DateTime(2017, 12, 31);
            }
        }

        /// <summary>
        /// Chemin du repertoire de travail par défaut
        /// </summary>
        public static string RepTravailDefaut
        {
            // Built under the user's roaming application data folder, with the ChampPMSI enum name
            // and ANNEE_EN_COURS in the folder names, and ends with a backslash.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ATIH\ARAMIS_" + ChampPMSI + @"\DATA_" + ANNEE_EN_COURS + @"\"; }
        }

        /// <summary>
        /// Chemin de la base de donnée principale
        /// </summary>
        public static string NomBDDPrincipale
        {
            get
            {
                // Trailing backslashes are trimmed before REP_BD and NOM_BD are appended, so with
                // CheminTravail "W\" the name is "W" followed by the two setting values. An empty
                // CheminTravail uses RepTravailDefaut in the same way.
                if (!string.IsNullOrEmpty(CheminTravail))
                    return CheminTravail.TrimEnd(@"\".ToCharArray()) + ConfigurationManager.AppSettings["REP_BD"] + ConfigurationManager.AppSettings["NOM_BD"];
                else
                    return RepTravailDefaut.TrimEnd(@"\".ToCharArray()) + ConfigurationManager.AppSettings["REP_BD"] + ConfigurationManager.AppSettings["NOM_BD"];
            }
        }
    }
}
