namespace Quatevia.ENCC.Aramis {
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
    internal class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Message", typeof(Message).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Vous devez choisir le mode d&apos;identification des séjours..
        /// </summary>
        internal static string CHOISIR_IDENTIFICATION_SEJOUR {
            get {
                return ResourceManager.GetString("CHOISIR_IDENTIFICATION_SEJOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il existe des erreurs bloquantes. Veuillez consulter le rapport des erreurs..
        /// </summary>
        internal static string ERREUR_BLOQUANTE {
            get {
                return ResourceManager.GetString("ERREUR_BLOQUANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le code d&apos;accès M0 saisi ne correspond pas à l&apos;archive PMSI sélectionnée..
        /// </summary>
        internal static string ERREUR_CODE_ACCES_M0 {
            get {
                return ResourceManager.GetString("ERREUR_CODE_ACCES_M0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;export {0} a bien été créé dans le répertoire :{1}.
        /// </summary>
        internal static string EXPORT_OK {
            get {
                return ResourceManager.GetString("EXPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez sélectionner le fichier de paramétrage ARCAnH à importer..
        /// </summary>
        internal static string FIC_IMPORT_OBLIGATOIRE {
            get {
                return ResourceManager.GetString("FIC_IMPORT_OBLIGATOIRE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le paramétrage ARCAnH a bien été importé..
        /// </summary>
        internal static string IMPORT_ARCANH_OK {
            get {
                return ResourceManager.GetString("IMPORT_ARCANH_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;import s&apos;est terminé avec succès..
        /// </summary>
        internal static string IMPORT_OK {
            get {
                return ResourceManager.GetString("IMPORT_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier de contrôle (.leg) de la période est introuvable dans l&apos;archive PMSI..
        /// </summary>
        internal static string INTROUVABLE_CTL {
            get {
                return ResourceManager.GetString("INTROUVABLE_CTL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier RHS (.rhs.rtt.txt) de la période est introuvable dans l&apos;archive PMSI..
        /// </summary>
        internal static string INTROUVABLE_RHS {
            get {
                return ResourceManager.GetString("INTROUVABLE_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez sélectionner le fichier de correspondance des séjours (fichier 0)..
        /// </summary>
        internal static string REMPLIR_FICHIER_CORRESPONDANCE {
            get {
                return ResourceManager.GetString("REMPLIR_FICHIER_CORRESPONDANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport des erreurs - Fichier 0 : Identification des séjours.
        /// </summary>
        internal static string TITRE_ERREUR_IDENTSEJ {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_IDENTSEJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Anomalies détectées lors de l&apos;import des données PMSI (fichier .leg).
        /// </summary>
        internal static string TITRE_ERREUR_LEG {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_LEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rapport des erreurs - Fichier 1 : Correspondance UM-SAC.
        /// </summary>
        internal static string TITRE_ERREUR_UMSAC {
            get {
                return ResourceManager.GetString("TITRE_ERREUR_UMSAC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La correspondance UM-SAC a bien été enregistrée..
        /// </summary>
        internal static string UM_SAC_OK {
            get {
                return ResourceManager.GetString("UM_SAC_OK", resourceCulture);
            }
        }
    }
}
