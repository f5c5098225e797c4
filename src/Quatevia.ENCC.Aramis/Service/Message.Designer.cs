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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Service.Message", typeof(Message).Assembly);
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
        ///   Recherche une chaîne localisée semblable à L&apos;archive du fichier de résultat de contrôle n&apos;a pas été trouvée...
        /// </summary>
        internal static string ARCHIVE_INTROUVABLE {
            get {
                return ResourceManager.GetString("ARCHIVE_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun fichier sélectionné.
        /// </summary>
        internal static string AUCUN_FICHIER {
            get {
                return ResourceManager.GetString("AUCUN_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature du fichier null.
        /// </summary>
        internal static string ERR_SIGNATURE_NULL {
            get {
                return ResourceManager.GetString("ERR_SIGNATURE_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il existe des erreurs bloquantes.
        /// </summary>
        internal static string ERREUR_BLOQUANTE {
            get {
                return ResourceManager.GetString("ERREUR_BLOQUANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à erreur pendant la création de la table :.
        /// </summary>
        internal static string ERREUR_CREATION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_CREATION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à erreur pendant la suppression la table :.
        /// </summary>
        internal static string ERREUR_DROP_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_DROP_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;enregistrement dans la table des RHS&apos;est pas identifié.
        /// </summary>
        internal static string ERREUR_IDENTIFICATION_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_IDENTIFICATION_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à erreur pendant l&apos;insertion dans la table :.
        /// </summary>
        internal static string ERREUR_INSERTION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_INSERTION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à erreur pendant le mise à jour du NIR pour le processus d&apos;identification&apos;!.
        /// </summary>
        internal static string ERREUR_UPDATE_IDENT {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à erreur pendant le mise à jour du NIR pour le processus d&apos;identification&apos;!.
        /// </summary>
        internal static string ERREUR_UPDATE_RHS {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de dézipper le fichier.
        /// </summary>
        internal static string IMPOSSIBLE_DEZIPPER {
            get {
                return ResourceManager.GetString("IMPOSSIBLE_DEZIPPER", resourceCulture);
            }
        }
    }
}
