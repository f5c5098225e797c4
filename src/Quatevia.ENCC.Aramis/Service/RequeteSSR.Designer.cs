namespace Quatevia.ENCC.Aramis.Service {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RequeteSSR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RequeteSSR() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Service.RequeteSSR", typeof(RequeteSSR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE SEJOURDOUBLON (IdRHS INTEGER, NumSejourSSR VARCHAR(7), NumAdministratif VARCHAR(20), Nu....
        /// </summary>
        internal static string CREATE_TABLE_SEJOUR_DOUBLON {
            get {
                return ResourceManager.GetString("CREATE_TABLE_SEJOUR_DOUBLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE UCD (Code VARCHAR(13)).
        /// </summary>
        internal static string CREATE_TABLE_UCD {
            get {
                return ResourceManager.GetString("CREATE_TABLE_UCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE APPAREILROULANT (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), I....
        /// </summary>
        internal static string CREATION_TABLE_APPAREILROULANT {
            get {
                return ResourceManager.GetString("CREATION_TABLE_APPAREILROULANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CCAM (Code VARCHAR(13)).
        /// </summary>
        internal static string CREATION_TABLE_CCAM {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CCAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CHARGEACTLIB (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), Date....
        /// </summary>
        internal static string CREATION_TABLE_CHARGEACTLIB {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGEACTLIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CHARGEDISPOMED (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), Ty....
        /// </summary>
        internal static string CREATION_TABLE_CHARGEDISPOMED {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGEDISPOMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CHARGEMATMED (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), Type....
        /// </summary>
        internal static string CREATION_TABLE_CHARGEMATMED {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGEMATMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CHARGESPEPHARMA (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), T....
        /// </summary>
        internal static string CREATION_TABLE_CHARGESPEPHARMA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CHARGESPEPHARMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CONSOPROTHESE (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), Nom....
        /// </summary>
        internal static string CREATION_TABLE_CONSOPROTHESE {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSOPROTHESE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CONSOSAMTP (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), Nombre....
        /// </summary>
        internal static string CREATION_TABLE_CONSOSAMTP {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSOSAMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CONSOSAMTPMETIER (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), ....
        /// </summary>
        internal static string CREATION_TABLE_CONSOSAMTPMETIER {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSOSAMTPMETIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CONSOSIIPSSAC (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), Num....
        /// </summary>
        internal static string CREATION_TABLE_CONSOSIIPSSAC {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CONSOSIIPSSAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CSARR (Code VARCHAR(7)).
        /// </summary>
        internal static string CREATION_TABLE_CSARR {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CSARR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CSARR_abc (Code VARCHAR(7)).
        /// </summary>
        internal static string CREATION_TABLE_CSARR_abc {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CSARR_abc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CSARRCollectif (Code VARCHAR(7)).
        /// </summary>
        internal static string CREATION_TABLE_CSARRCollectif {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CSARRCollectif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE CSARRMODULATEUR (CSARR VARCHAR(7), Modulateur VARCHAR(2)).
        /// </summary>
        internal static string CREATION_TABLE_CSARRMODULATEUR {
            get {
                return ResourceManager.GetString("CREATION_TABLE_CSARRMODULATEUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE DATERHS (IdRHS INTEGER, Date DATETIME).
        /// </summary>
        internal static string CREATION_TABLE_DATERHS {
            get {
                return ResourceManager.GetString("CREATION_TABLE_DATERHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE PARCOURSPATIENT (Id INTEGER PRIMARY KEY AUTOINCREMENT, IdentifiantSejour VARCHAR(20), N....
        /// </summary>
        internal static string CREATION_TABLE_PPATIENT {
            get {
                return ResourceManager.GetString("CREATION_TABLE_PPATIENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE RHA (Id INTEGER PRIMARY KEY AUTOINCREMENT, NumSeqSej VARCHAR(7), NumSeqRHS VARCHAR(3)).
        /// </summary>
        internal static string CREATION_TABLE_RHA {
            get {
                return ResourceManager.GetString("CREATION_TABLE_RHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE RHS (Id INTEGER PRIMARY KEY AUTOINCREMENT, NumSejourSSR VARCHAR(7), NumSejourInterneAra....
        /// </summary>
        internal static string CREATION_TABLE_RHS {
            get {
                return ResourceManager.GetString("CREATION_TABLE_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CREATE TABLE VERPMSI (Cle VARCHAR(50) PRIMARY KEY, Valeur TEXT).
        /// </summary>
        internal static string CREATION_TABLE_VERPMSI {
            get {
                return ResourceManager.GetString("CREATION_TABLE_VERPMSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO SEJOURDOUBLON (IdRHS, NumSejourSSR, NumAdministratif, NumSejourInterne) SELECT MIN(Id), ....
        /// </summary>
        internal static string INSERT_SEJOUR_DOUBLON {
            get {
                return ResourceManager.GetString("INSERT_SEJOUR_DOUBLON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO DATERHS (IdRHS, Date) VALUES (@id, @Date).
        /// </summary>
        internal static string INSERT_TABLE_DATERHS {
            get {
                return ResourceManager.GetString("INSERT_TABLE_DATERHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO APPAREILROULANT (IdentifiantSejour, IdRHS) VALUES (@IdentifiantSejour, @IdRHS).
        /// </summary>
        internal static string INSERTION_APPAREIL_ROULANT {
            get {
                return ResourceManager.GetString("INSERTION_APPAREIL_ROULANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CHARGEDISPOMED (IdentifiantSejour, TypeDepense, Montant, IdRHS) VALUES (@IdentifiantSejo....
        /// </summary>
        internal static string INSERTION_CHARGE_DISPOMED {
            get {
                return ResourceManager.GetString("INSERTION_CHARGE_DISPOMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CHARGEACTLIB (IdentifiantSejour, Date, TypeHonoraire, Montant, Statut, IdRhs, Flag) VALU....
        /// </summary>
        internal static string INSERTION_CHARGEACTLIB {
            get {
                return ResourceManager.GetString("INSERTION_CHARGEACTLIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CHARGEMATMED (IdentifiantSejour, DateDebut, DateFin, Montant, TypeDepense, IdRhs) VALUES....
        /// </summary>
        internal static string INSERTION_CHARGEMATMED {
            get {
                return ResourceManager.GetString("INSERTION_CHARGEMATMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CHARGESPEPHARMA (IdentifiantSejour, TypeDepense, Date, Montant, CodeUcdLpp, IdRhs, Flag)....
        /// </summary>
        internal static string INSERTION_CHARGESPEPHARMA {
            get {
                return ResourceManager.GetString("INSERTION_CHARGESPEPHARMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CONSOPROTHESE (IdentifiantSejour, NombreMinute, IdRHS) VALUES (@IdentifiantSejour, @Nomb....
        /// </summary>
        internal static string INSERTION_CONSOPROTHESE {
            get {
                return ResourceManager.GetString("INSERTION_CONSOPROTHESE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CONSOSAMTP (IdentifiantSejour, NombreUO, NumeroSAMTP, IdRHS) VALUES (@IdentifiantSejour,....
        /// </summary>
        internal static string INSERTION_CONSOSAMTP {
            get {
                return ResourceManager.GetString("INSERTION_CONSOSAMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CONSOSAMTPMETIER (IdentifiantSejour, Date, CodeCdArr, DureeActe, NumeroSAMTM, NumeroSAMT....
        /// </summary>
        internal static string INSERTION_CONSOSAMTPMETIER {
            get {
                return ResourceManager.GetString("INSERTION_CONSOSAMTPMETIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CONSOSIIPSSAC (IdentifiantSejour, NumeroSAC, Date, JoursPresences, PointSIIPSBase, Point....
        /// </summary>
        internal static string INSERTION_CONSOSIIPSSAC {
            get {
                return ResourceManager.GetString("INSERTION_CONSOSIIPSSAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CSARRMODULATEUR (CSARR, Modulateur) VALUES (@CSARR, @Modulateur).
        /// </summary>
        internal static string INSERTION_CSARRMODULATEUR {
            get {
                return ResourceManager.GetString("INSERTION_CSARRMODULATEUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO PARCOURSPATIENT (IdentifiantSejour, NumeroSemaine, NumeroSAC, Ordre) VALUES (@Identifian....
        /// </summary>
        internal static string INSERTION_PPATIENT {
            get {
                return ResourceManager.GetString("INSERTION_PPATIENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO RHA (NumSeqSej, NumSeqRHS) VALUES (@NumSeqSej, @NumSeqRHS).
        /// </summary>
        internal static string INSERTION_RHA {
            get {
                return ResourceManager.GetString("INSERTION_RHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO RHS (NumSejourSSR, NumAdministratif, TypeHospit, NumeroSemaine, JourneeHWE, JourneeWE, N....
        /// </summary>
        internal static string INSERTION_RHS {
            get {
                return ResourceManager.GetString("INSERTION_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CCAM (Code) VALUES (@Code).
        /// </summary>
        internal static string INSERTION_TABLE_CCAM {
            get {
                return ResourceManager.GetString("INSERTION_TABLE_CCAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CSARR (Code) VALUES (@Code).
        /// </summary>
        internal static string INSERTION_TABLE_CSARR {
            get {
                return ResourceManager.GetString("INSERTION_TABLE_CSARR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CSARR_abc (Code) VALUES (@Code).
        /// </summary>
        internal static string INSERTION_TABLE_CSARR_abc {
            get {
                return ResourceManager.GetString("INSERTION_TABLE_CSARR_abc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO CSARRCollectif (Code) VALUES (@Code).
        /// </summary>
        internal static string INSERTION_TABLE_CSARRCollectif {
            get {
                return ResourceManager.GetString("INSERTION_TABLE_CSARRCollectif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT INTO UCD (Code) VALUES (@Code).
        /// </summary>
        internal static string INSERTION_UCD {
            get {
                return ResourceManager.GetString("INSERTION_UCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à INSERT OR REPLACE INTO VERPMSI (Cle, Valeur) VALUES (@Cle, @Valeur).
        /// </summary>
        internal static string INSERTION_VERPMSI {
            get {
                return ResourceManager.GetString("INSERTION_VERPMSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, IdRHS FROM APPAREILROULANT ORDER BY Id.
        /// </summary>
        internal static string SELECT_APPAREILROULANT {
            get {
                return ResourceManager.GetString("SELECT_APPAREILROULANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, TypeDepense, DateDebut, DateFin, Montant, IdRhs FROM CHARGEMATMED ORDE....
        /// </summary>
        internal static string SELECT_CHARGE_MAT_MED {
            get {
                return ResourceManager.GetString("SELECT_CHARGE_MAT_MED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, Date, TypeHonoraire, Montant, IdRhs, Statut, Flag FROM CHARGEACTLIB WH....
        /// </summary>
        internal static string SELECT_CHARGEACTLIB_STATUT {
            get {
                return ResourceManager.GetString("SELECT_CHARGEACTLIB_STATUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, TypeDepense, Montant, IdRHS FROM CHARGEDISPOMED ORDER BY Id.
        /// </summary>
        internal static string SELECT_CHARGEDISPOMED {
            get {
                return ResourceManager.GetString("SELECT_CHARGEDISPOMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, TypeDepense, Date, Montant, CodeUcdLpp, IdRhs, Flag FROM CHARGESPEPHAR....
        /// </summary>
        internal static string SELECT_CHARGESPEPHARMA {
            get {
                return ResourceManager.GetString("SELECT_CHARGESPEPHARMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, NombreMinute, IdRHS FROM CONSOPROTHESE ORDER BY Id.
        /// </summary>
        internal static string SELECT_CONSOPROTHESE {
            get {
                return ResourceManager.GetString("SELECT_CONSOPROTHESE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, NombreUO, NumeroSAMTP, IdRHS FROM CONSOSAMTP ORDER BY Id.
        /// </summary>
        internal static string SELECT_CONSOSAMTP {
            get {
                return ResourceManager.GetString("SELECT_CONSOSAMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, Date, CodeCdArr, DureeActe, NumeroSAMTM, NumeroSAMTP, CodeApp, CodeMod....
        /// </summary>
        internal static string SELECT_CONSOSAMTPMETIER {
            get {
                return ResourceManager.GetString("SELECT_CONSOSAMTPMETIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, NumeroSAC, Date, JoursPresences, PointSIIPSBase, PointSIIPSTech, Point....
        /// </summary>
        internal static string SELECT_CONSOSIIPS {
            get {
                return ResourceManager.GetString("SELECT_CONSOSIIPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT CSARR, Modulateur FROM CSARRMODULATEUR.
        /// </summary>
        internal static string SELECT_CSARRMODUALTEUR {
            get {
                return ResourceManager.GetString("SELECT_CSARRMODUALTEUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, IdentifiantSejour, NumeroSemaine, NumeroSAC, Ordre FROM PARCOURSPATIENT ORDER BY Id.
        /// </summary>
        internal static string SELECT_PPATIENT {
            get {
                return ResourceManager.GetString("SELECT_PPATIENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSeqSej, NumSeqRHS FROM RHA WHERE Id = @id.
        /// </summary>
        internal static string SELECT_RHA_ID {
            get {
                return ResourceManager.GetString("SELECT_RHA_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS {
            get {
                return ResourceManager.GetString("SELECT_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_IDENT_PARNUMADM {
            get {
                return ResourceManager.GetString("SELECT_RHS_IDENT_PARNUMADM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_IDENT_PARNUMADMETDATE {
            get {
                return ResourceManager.GetString("SELECT_RHS_IDENT_PARNUMADMETDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_IDENT_PARNUMSEJINTARAMIS {
            get {
                return ResourceManager.GetString("SELECT_RHS_IDENT_PARNUMSEJINTARAMIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_IDENT_PARNUMSEJINTARAMISETDATE {
            get {
                return ResourceManager.GetString("SELECT_RHS_IDENT_PARNUMSEJINTARAMISETDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_IDENT_PARNUMSEJSSR {
            get {
                return ResourceManager.GetString("SELECT_RHS_IDENT_PARNUMSEJSSR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_IDENT_PARNUMSEJSSRETDATE {
            get {
                return ResourceManager.GetString("SELECT_RHS_IDENT_PARNUMSEJSSRETDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_ADM {
            get {
                return ResourceManager.GetString("SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_ADM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_INTERNE {
            get {
                return ResourceManager.GetString("SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_INTERNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_SSR {
            get {
                return ResourceManager.GetString("SELECT_RHS_PAR_ID_NUMSEM_UM_IDENT_SSR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Id, NumSejourSSR, NumSejourInterneAramis, NumAdministratif, TypeHospit, NumeroSemaine, Journe....
        /// </summary>
        internal static string SELECT_RHS_PAR_IDENT_ET_SEMAINE {
            get {
                return ResourceManager.GetString("SELECT_RHS_PAR_IDENT_ET_SEMAINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT COUNT(*) FROM SA WHERE Numero = @Numero AND Type = &apos;SAC_SSR&apos;.
        /// </summary>
        internal static string SELECT_SAC {
            get {
                return ResourceManager.GetString("SELECT_SAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT IdRHS, NumSejourSSR, NumAdministratif, NumSejourInterne FROM SEJOURDOUBLON ORDER BY NumAdmini....
        /// </summary>
        internal static string SELECT_SEJOUR_DOUBLON_RHS {
            get {
                return ResourceManager.GetString("SELECT_SEJOUR_DOUBLON_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT DISTINCT R.NumAdministratif FROM RHS R WHERE NOT EXISTS (SELECT 1 FROM CORRESP_SEJOUR C WHE....
        /// </summary>
        internal static string SELECT_SEJOUR_MANQUANT_CORRESP_SEJOUR {
            get {
                return ResourceManager.GetString("SELECT_SEJOUR_MANQUANT_CORRESP_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT COUNT(*) FROM RHS WHERE NumUm = @NumUm.
        /// </summary>
        internal static string SELECT_UM_PARNUM {
            get {
                return ResourceManager.GetString("SELECT_UM_PARNUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT DISTINCT NumUm FROM RHS ORDER BY NumUm.
        /// </summary>
        internal static string SELECT_UM_RHS {
            get {
                return ResourceManager.GetString("SELECT_UM_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SELECT Cle, Valeur FROM VERPMSI.
        /// </summary>
        internal static string SELECT_VERPMSI {
            get {
                return ResourceManager.GetString("SELECT_VERPMSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à APPAREILROULANT.
        /// </summary>
        internal static string TABLE_APPAREILROULANT {
            get {
                return ResourceManager.GetString("TABLE_APPAREILROULANT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CCAM.
        /// </summary>
        internal static string TABLE_CCAM {
            get {
                return ResourceManager.GetString("TABLE_CCAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGEACTLIB.
        /// </summary>
        internal static string TABLE_CHARGEACTLIB {
            get {
                return ResourceManager.GetString("TABLE_CHARGEACTLIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGEDISPOMED.
        /// </summary>
        internal static string TABLE_CHARGEDISPOMED {
            get {
                return ResourceManager.GetString("TABLE_CHARGEDISPOMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGEMATMED.
        /// </summary>
        internal static string TABLE_CHARGEMATMED {
            get {
                return ResourceManager.GetString("TABLE_CHARGEMATMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGEMEDLIB.
        /// </summary>
        internal static string TABLE_CHARGEMEDLIB {
            get {
                return ResourceManager.GetString("TABLE_CHARGEMEDLIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGESPEPHARMA.
        /// </summary>
        internal static string TABLE_CHARGESPEPHARMA {
            get {
                return ResourceManager.GetString("TABLE_CHARGESPEPHARMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGETRANSCPTDISPMED.
        /// </summary>
        internal static string TABLE_CHARGETRANSCPTDISPMED {
            get {
                return ResourceManager.GetString("TABLE_CHARGETRANSCPTDISPMED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CHARGETRANSCPTTIERS.
        /// </summary>
        internal static string TABLE_CHARGETRANSCPTTIERS {
            get {
                return ResourceManager.GetString("TABLE_CHARGETRANSCPTTIERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CONSOPROTHESE.
        /// </summary>
        internal static string TABLE_CONSOPROTHESE {
            get {
                return ResourceManager.GetString("TABLE_CONSOPROTHESE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CONSOSAMTP.
        /// </summary>
        internal static string TABLE_CONSOSAMTP {
            get {
                return ResourceManager.GetString("TABLE_CONSOSAMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CONSOSAMTPMETIER.
        /// </summary>
        internal static string TABLE_CONSOSAMTPMETIER {
            get {
                return ResourceManager.GetString("TABLE_CONSOSAMTPMETIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CONSOSIIPSSAC.
        /// </summary>
        internal static string TABLE_CONSOSIIPSSAC {
            get {
                return ResourceManager.GetString("TABLE_CONSOSIIPSSAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CSARR.
        /// </summary>
        internal static string TABLE_CSARR {
            get {
                return ResourceManager.GetString("TABLE_CSARR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CSARR_abc.
        /// </summary>
        internal static string TABLE_CSARR_abc {
            get {
                return ResourceManager.GetString("TABLE_CSARR_abc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CSARRCollectif.
        /// </summary>
        internal static string TABLE_CSARRCollectif {
            get {
                return ResourceManager.GetString("TABLE_CSARRCollectif", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CSARRMODULATEUR.
        /// </summary>
        internal static string TABLE_CSARRMODULATEUR {
            get {
                return ResourceManager.GetString("TABLE_CSARRMODULATEUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DATERHS.
        /// </summary>
        internal static string TABLE_DATERHS {
            get {
                return ResourceManager.GetString("TABLE_DATERHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PARCOURSPATIENT.
        /// </summary>
        internal static string TABLE_PPATIENT {
            get {
                return ResourceManager.GetString("TABLE_PPATIENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RHA.
        /// </summary>
        internal static string TABLE_RHA {
            get {
                return ResourceManager.GetString("TABLE_RHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RHS.
        /// </summary>
        internal static string TABLE_RHS {
            get {
                return ResourceManager.GetString("TABLE_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UCD.
        /// </summary>
        internal static string TABLE_UCD {
            get {
                return ResourceManager.GetString("TABLE_UCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VERPMSI.
        /// </summary>
        internal static string TABLE_VERPMSI {
            get {
                return ResourceManager.GetString("TABLE_VERPMSI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UPDATE RHS SET NumSejourInterneAramis = @NumSejourInterneAramis WHERE NumAdministratif = @NumAdmin....
        /// </summary>
        internal static string UPDATE_RHS_NUM_INTERNE {
            get {
                return ResourceManager.GetString("UPDATE_RHS_NUM_INTERNE", resourceCulture);
            }
        }
    }
}
