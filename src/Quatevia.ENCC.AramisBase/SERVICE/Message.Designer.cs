namespace Quatevia.ENCC.AramisBase.SERVICE {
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
    public class Message {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Message() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.AramisBase.SERVICE.Message", typeof(Message).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IMPOSSIBLE DE TROUVER CETTE ARCHIVE
        ///SOUS ARAMIS2.CETTE ARCHIVE A-T-ELLE ÉTÉ RÉCUPÉRÉE.
        /// </summary>
        public static string ARCHIVE_INTROUVABLE {
            get {
                return ResourceManager.GetString("ARCHIVE_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez sélectionner le répertoire contenant l&apos; « archive PMSI » que vous souhaitez importer..
        /// </summary>
        public static string AUCUN_FICHIER {
            get {
                return ResourceManager.GetString("AUCUN_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PROBLÈME DE SIGNATURE.
        /// </summary>
        public static string ERR_SIGNATURE_NULL {
            get {
                return ResourceManager.GetString("ERR_SIGNATURE_NULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de supprimer : Une étape/identification existe pour ce bloc..
        /// </summary>
        public static string ERREUR_BLOQUANTE {
            get {
                return ResourceManager.GetString("ERREUR_BLOQUANTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de lecture de la liste unitaire de SA..
        /// </summary>
        public static string ERREUR_CREATION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_CREATION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de suppression des paramètres..
        /// </summary>
        public static string ERREUR_DROP_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_DROP_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez sélectionner un fichier d&apos;import..
        /// </summary>
        public static string ERREUR_FICHIER_IMPORT_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_FICHIER_IMPORT_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez sélectionner un Bloc pour créer une identification.
        /// </summary>
        public static string ERREUR_IDENTIFICATION_INTROUVABLE {
            get {
                return ResourceManager.GetString("ERREUR_IDENTIFICATION_INTROUVABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur à l&apos;enregistrement : Code SA déjà existant..
        /// </summary>
        public static string ERREUR_INSERTION_TABLE {
            get {
                return ResourceManager.GetString("ERREUR_INSERTION_TABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de lecture de la liste d&apos;unité médicale..
        /// </summary>
        public static string ERREUR_INSERTION_UMSA {
            get {
                return ResourceManager.GetString("ERREUR_INSERTION_UMSA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de suppression des étapes..
        /// </summary>
        public static string ERREUR_SUPP_ETAPE {
            get {
                return ResourceManager.GetString("ERREUR_SUPP_ETAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de la suppression des identifications : Erreur système..
        /// </summary>
        public static string ERREUR_SUPP_FICHIER {
            get {
                return ResourceManager.GetString("ERREUR_SUPP_FICHIER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de suppression des identifications..
        /// </summary>
        public static string ERREUR_SUPP_IDENT {
            get {
                return ResourceManager.GetString("ERREUR_SUPP_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur d&apos;enrégistrement de l&apos;unité médicale..
        /// </summary>
        public static string ERREUR_UMSA {
            get {
                return ResourceManager.GetString("ERREUR_UMSA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de modification des étapes..
        /// </summary>
        public static string ERREUR_UPDATE_ETAPE {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_ETAPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de modifications des identifications..
        /// </summary>
        public static string ERREUR_UPDATE_IDENT {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_IDENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de modification du mode d&apos;utilisation de la RHS..
        /// </summary>
        public static string ERREUR_UPDATE_RHS {
            get {
                return ResourceManager.GetString("ERREUR_UPDATE_RHS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres nécessaires pour transmettre votre export peuvent être incomplets, veuillez les vérifier auprès de votre informaticien (adresse de la plateforme, identifiant de connexion, mot de passe, statut de l&apos;établissement, répertoire de transmission)..
        /// </summary>
        public static string EXPORT_EPOP {
            get {
                return ResourceManager.GetString("EXPORT_EPOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur lors de l&apos;export des paramètres..
        /// </summary>
        public static string EXPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres ont bien été exportés..
        /// </summary>
        public static string EXPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("EXPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier ARCAnH indiqué est corrompu ou incorrect.
        ///Pour régulariser la situation, vous devez recommencer la procédure d&apos;export du paramétrage.
        ///Si le problème persiste, vous pouvez contacter votre information médical qui saisira dans le Forum..
        /// </summary>
        public static string IMPORT_PARAM_KO {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres ont bien été importé..
        /// </summary>
        public static string IMPORT_PARAM_OK {
            get {
                return ResourceManager.GetString("IMPORT_PARAM_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de dézipper le fichier..
        /// </summary>
        public static string IMPOSSIBLE_DEZIPPER {
            get {
                return ResourceManager.GetString("IMPOSSIBLE_DEZIPPER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous n&apos;avez pas eu l&apos;occasion de les renseigner, vous pouvez aller les chercher dans le rapport rapport_erreur.xls créé.
        /// </summary>
        public static string LIEN_RAPPORT_ERREUR {
            get {
                return ResourceManager.GetString("LIEN_RAPPORT_ERREUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez pas les bonnes autorisations pour ce fichier.
        /// </summary>
        public static string NOT_AUTHORISATION {
            get {
                return ResourceManager.GetString("NOT_AUTHORISATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Répertoire des archives PMSI et paramétrage ARCAnH enregistrés.
        ///L&apos;application recharge les données de bloc et le découpage en maximum 16 et minimum 12 blocs cohérent avec ARCAnH..
        /// </summary>
        public static string PARAM_ENREGISTRER_OK {
            get {
                return ResourceManager.GetString("PARAM_ENREGISTRER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire des archives PMSI modifié a bien été enregistré..
        /// </summary>
        public static string PARAM_REP_OK {
            get {
                return ResourceManager.GetString("PARAM_REP_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La plateforme e-PMSI est indisponible momentanément, merci de lancer la transmission ultérieurement..
        /// </summary>
        public static string TRANSMISSION_INDISPO_HAD {
            get {
                return ResourceManager.GetString("TRANSMISSION_INDISPO_HAD", resourceCulture);
            }
        }
    }
}
