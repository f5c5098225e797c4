namespace Quatevia.ENCC.Aramis.Service {
    /// <summary>
    ///   Une classe de ressource fortement typée de recherche de chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, comme ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Controle {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Controle() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.ENCC.Aramis.Service.Controle", typeof(Controle).Assembly);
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
        
        public static string F11_C11 {
            get {
                return ResourceManager.GetString("F11_C11", resourceCulture);
            }
        }
        
        public static string F11_C12 {
            get {
                return ResourceManager.GetString("F11_C12", resourceCulture);
            }
        }
        
        public static string F11_C14 {
            get {
                return ResourceManager.GetString("F11_C14", resourceCulture);
            }
        }
        
        public static string F3_C14 {
            get {
                return ResourceManager.GetString("F3_C14", resourceCulture);
            }
        }
        
        public static string F3_C15 {
            get {
                return ResourceManager.GetString("F3_C15", resourceCulture);
            }
        }
        
        public static string F3_C16 {
            get {
                return ResourceManager.GetString("F3_C16", resourceCulture);
            }
        }
        
        public static string F5_C12 {
            get {
                return ResourceManager.GetString("F5_C12", resourceCulture);
            }
        }
        
        public static string F5_C13 {
            get {
                return ResourceManager.GetString("F5_C13", resourceCulture);
            }
        }
        
        public static string F5_C15 {
            get {
                return ResourceManager.GetString("F5_C15", resourceCulture);
            }
        }
        
        public static string FLAG_SEM_NEX {
            get {
                return ResourceManager.GetString("FLAG_SEM_NEX", resourceCulture);
            }
        }
        
        public static string FLAG_SEM_PR {
            get {
                return ResourceManager.GetString("FLAG_SEM_PR", resourceCulture);
            }
        }
        
        public static string FX_C07 {
            get {
                return ResourceManager.GetString("FX_C07", resourceCulture);
            }
        }
        
        public static string FX_C08 {
            get {
                return ResourceManager.GetString("FX_C08", resourceCulture);
            }
        }
        
        public static string FX_C09 {
            get {
                return ResourceManager.GetString("FX_C09", resourceCulture);
            }
        }
        
        public static string LIB_CC105 {
            get {
                return ResourceManager.GetString("LIB_CC105", resourceCulture);
            }
        }
        
        public static string LIB_CC106 {
            get {
                return ResourceManager.GetString("LIB_CC106", resourceCulture);
            }
        }
        
        public static string LIB_CC18 {
            get {
                return ResourceManager.GetString("LIB_CC18", resourceCulture);
            }
        }
        
        public static string LIB_CC19 {
            get {
                return ResourceManager.GetString("LIB_CC19", resourceCulture);
            }
        }
        
        public static string LIB_CC2 {
            get {
                return ResourceManager.GetString("LIB_CC2", resourceCulture);
            }
        }
        
        public static string LIB_CC20 {
            get {
                return ResourceManager.GetString("LIB_CC20", resourceCulture);
            }
        }
        
        public static string LIB_CC22B {
            get {
                return ResourceManager.GetString("LIB_CC22B", resourceCulture);
            }
        }
        
        public static string LIB_CC22C {
            get {
                return ResourceManager.GetString("LIB_CC22C", resourceCulture);
            }
        }
        
        public static string LIB_CC23 {
            get {
                return ResourceManager.GetString("LIB_CC23", resourceCulture);
            }
        }
        
        public static string LIB_CC29 {
            get {
                return ResourceManager.GetString("LIB_CC29", resourceCulture);
            }
        }
        
        public static string LIB_CC3 {
            get {
                return ResourceManager.GetString("LIB_CC3", resourceCulture);
            }
        }
        
        public static string LIB_CC30 {
            get {
                return ResourceManager.GetString("LIB_CC30", resourceCulture);
            }
        }
        
        public static string LIB_CC31 {
            get {
                return ResourceManager.GetString("LIB_CC31", resourceCulture);
            }
        }
        
        public static string LIB_CC34B {
            get {
                return ResourceManager.GetString("LIB_CC34B", resourceCulture);
            }
        }
        
        public static string LIB_CC35 {
            get {
                return ResourceManager.GetString("LIB_CC35", resourceCulture);
            }
        }
        
        public static string LIB_CC4 {
            get {
                return ResourceManager.GetString("LIB_CC4", resourceCulture);
            }
        }
        
        public static string LIB_CC44 {
            get {
                return ResourceManager.GetString("LIB_CC44", resourceCulture);
            }
        }
        
        public static string LIB_CC45 {
            get {
                return ResourceManager.GetString("LIB_CC45", resourceCulture);
            }
        }
        
        public static string LIB_CC54 {
            get {
                return ResourceManager.GetString("LIB_CC54", resourceCulture);
            }
        }
        
        public static string LIB_CC63 {
            get {
                return ResourceManager.GetString("LIB_CC63", resourceCulture);
            }
        }
        
        public static string LIB_CC64 {
            get {
                return ResourceManager.GetString("LIB_CC64", resourceCulture);
            }
        }
        
        public static string LIB_CC69 {
            get {
                return ResourceManager.GetString("LIB_CC69", resourceCulture);
            }
        }
        
        public static string LIB_CC70 {
            get {
                return ResourceManager.GetString("LIB_CC70", resourceCulture);
            }
        }
        
        public static string LIB_CC77 {
            get {
                return ResourceManager.GetString("LIB_CC77", resourceCulture);
            }
        }
        
        public static string LIB_CC85 {
            get {
                return ResourceManager.GetString("LIB_CC85", resourceCulture);
            }
        }
        
        public static string LIB_CC87 {
            get {
                return ResourceManager.GetString("LIB_CC87", resourceCulture);
            }
        }
        
        public static string LIB_CC88 {
            get {
                return ResourceManager.GetString("LIB_CC88", resourceCulture);
            }
        }
        
        public static string LIB_CC89 {
            get {
                return ResourceManager.GetString("LIB_CC89", resourceCulture);
            }
        }
        
        public static string LIB_CC90 {
            get {
                return ResourceManager.GetString("LIB_CC90", resourceCulture);
            }
        }
        
        public static string LIB_CC91 {
            get {
                return ResourceManager.GetString("LIB_CC91", resourceCulture);
            }
        }
        
        public static string LIB_CG001 {
            get {
                return ResourceManager.GetString("LIB_CG001", resourceCulture);
            }
        }
        
        public static string LIB_CG002 {
            get {
                return ResourceManager.GetString("LIB_CG002", resourceCulture);
            }
        }
        
        public static string LIB_CG003 {
            get {
                return ResourceManager.GetString("LIB_CG003", resourceCulture);
            }
        }
        
        public static string LIB_CG004 {
            get {
                return ResourceManager.GetString("LIB_CG004", resourceCulture);
            }
        }
        
        public static string LIB_CG006 {
            get {
                return ResourceManager.GetString("LIB_CG006", resourceCulture);
            }
        }
        
        public static string LIB_CG007 {
            get {
                return ResourceManager.GetString("LIB_CG007", resourceCulture);
            }
        }
        
        public static string LIB_F0_C01 {
            get {
                return ResourceManager.GetString("LIB_F0_C01", resourceCulture);
            }
        }
        
        public static string LIB_F0_C02 {
            get {
                return ResourceManager.GetString("LIB_F0_C02", resourceCulture);
            }
        }
        
        public static string LIB_F0_C03 {
            get {
                return ResourceManager.GetString("LIB_F0_C03", resourceCulture);
            }
        }
        
        public static string LIB_F0_C04 {
            get {
                return ResourceManager.GetString("LIB_F0_C04", resourceCulture);
            }
        }
        
        public static string LIB_F1_C01 {
            get {
                return ResourceManager.GetString("LIB_F1_C01", resourceCulture);
            }
        }
        
        public static string LIB_F1_C02 {
            get {
                return ResourceManager.GetString("LIB_F1_C02", resourceCulture);
            }
        }
        
        public static string LIB_F1_C03 {
            get {
                return ResourceManager.GetString("LIB_F1_C03", resourceCulture);
            }
        }
        
        public static string LIB_F1_C04 {
            get {
                return ResourceManager.GetString("LIB_F1_C04", resourceCulture);
            }
        }
        
        public static string LIB_F1_C05 {
            get {
                return ResourceManager.GetString("LIB_F1_C05", resourceCulture);
            }
        }
        
        public static string LIB_F1_C06 {
            get {
                return ResourceManager.GetString("LIB_F1_C06", resourceCulture);
            }
        }
        
        public static string LIB_F1_C07 {
            get {
                return ResourceManager.GetString("LIB_F1_C07", resourceCulture);
            }
        }
        
        public static string LIB_F1_C08 {
            get {
                return ResourceManager.GetString("LIB_F1_C08", resourceCulture);
            }
        }
        
        public static string LIB_F10_C02 {
            get {
                return ResourceManager.GetString("LIB_F10_C02", resourceCulture);
            }
        }
        
        public static string LIB_F10_C03 {
            get {
                return ResourceManager.GetString("LIB_F10_C03", resourceCulture);
            }
        }
        
        public static string LIB_F10_C04 {
            get {
                return ResourceManager.GetString("LIB_F10_C04", resourceCulture);
            }
        }
        
        public static string LIB_F10_C05 {
            get {
                return ResourceManager.GetString("LIB_F10_C05", resourceCulture);
            }
        }
        
        public static string LIB_F10_C06 {
            get {
                return ResourceManager.GetString("LIB_F10_C06", resourceCulture);
            }
        }
        
        public static string LIB_F10_C07 {
            get {
                return ResourceManager.GetString("LIB_F10_C07", resourceCulture);
            }
        }
        
        public static string LIB_F10_C08 {
            get {
                return ResourceManager.GetString("LIB_F10_C08", resourceCulture);
            }
        }
        
        public static string LIB_F11_C01 {
            get {
                return ResourceManager.GetString("LIB_F11_C01", resourceCulture);
            }
        }
        
        public static string LIB_F11_C02 {
            get {
                return ResourceManager.GetString("LIB_F11_C02", resourceCulture);
            }
        }
        
        public static string LIB_F11_C03 {
            get {
                return ResourceManager.GetString("LIB_F11_C03", resourceCulture);
            }
        }
        
        public static string LIB_F11_C04 {
            get {
                return ResourceManager.GetString("LIB_F11_C04", resourceCulture);
            }
        }
        
        public static string LIB_F11_C05 {
            get {
                return ResourceManager.GetString("LIB_F11_C05", resourceCulture);
            }
        }
        
        public static string LIB_F11_C06 {
            get {
                return ResourceManager.GetString("LIB_F11_C06", resourceCulture);
            }
        }
        
        public static string LIB_F11_C07 {
            get {
                return ResourceManager.GetString("LIB_F11_C07", resourceCulture);
            }
        }
        
        public static string LIB_F11_C08 {
            get {
                return ResourceManager.GetString("LIB_F11_C08", resourceCulture);
            }
        }
        
        public static string LIB_F11_C09 {
            get {
                return ResourceManager.GetString("LIB_F11_C09", resourceCulture);
            }
        }
        
        public static string LIB_F11_C10 {
            get {
                return ResourceManager.GetString("LIB_F11_C10", resourceCulture);
            }
        }
        
        public static string LIB_F11_C11 {
            get {
                return ResourceManager.GetString("LIB_F11_C11", resourceCulture);
            }
        }
        
        public static string LIB_F11_C12 {
            get {
                return ResourceManager.GetString("LIB_F11_C12", resourceCulture);
            }
        }
        
        public static string LIB_F11_C13 {
            get {
                return ResourceManager.GetString("LIB_F11_C13", resourceCulture);
            }
        }
        
        public static string LIB_F11_C14 {
            get {
                return ResourceManager.GetString("LIB_F11_C14", resourceCulture);
            }
        }
        
        public static string LIB_F11_C17 {
            get {
                return ResourceManager.GetString("LIB_F11_C17", resourceCulture);
            }
        }
        
        public static string LIB_F11_C18 {
            get {
                return ResourceManager.GetString("LIB_F11_C18", resourceCulture);
            }
        }
        
        public static string LIB_F11_C19 {
            get {
                return ResourceManager.GetString("LIB_F11_C19", resourceCulture);
            }
        }
        
        public static string LIB_F11_C20 {
            get {
                return ResourceManager.GetString("LIB_F11_C20", resourceCulture);
            }
        }
        
        public static string LIB_F11_C21 {
            get {
                return ResourceManager.GetString("LIB_F11_C21", resourceCulture);
            }
        }
        
        public static string LIB_F11_C22 {
            get {
                return ResourceManager.GetString("LIB_F11_C22", resourceCulture);
            }
        }
        
        public static string LIB_F11_C23 {
            get {
                return ResourceManager.GetString("LIB_F11_C23", resourceCulture);
            }
        }
        
        public static string LIB_F11_C24 {
            get {
                return ResourceManager.GetString("LIB_F11_C24", resourceCulture);
            }
        }
        
        public static string LIB_F12_C01 {
            get {
                return ResourceManager.GetString("LIB_F12_C01", resourceCulture);
            }
        }
        
        public static string LIB_F12_C02 {
            get {
                return ResourceManager.GetString("LIB_F12_C02", resourceCulture);
            }
        }
        
        public static string LIB_F13_C01 {
            get {
                return ResourceManager.GetString("LIB_F13_C01", resourceCulture);
            }
        }
        
        public static string LIB_F13_C02 {
            get {
                return ResourceManager.GetString("LIB_F13_C02", resourceCulture);
            }
        }
        
        public static string LIB_F13_C03 {
            get {
                return ResourceManager.GetString("LIB_F13_C03", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C01 {
            get {
                return ResourceManager.GetString("LIB_F1b_C01", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C02 {
            get {
                return ResourceManager.GetString("LIB_F1b_C02", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C03 {
            get {
                return ResourceManager.GetString("LIB_F1b_C03", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C04 {
            get {
                return ResourceManager.GetString("LIB_F1b_C04", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C05 {
            get {
                return ResourceManager.GetString("LIB_F1b_C05", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C06 {
            get {
                return ResourceManager.GetString("LIB_F1b_C06", resourceCulture);
            }
        }
        
        public static string LIB_F1b_C07 {
            get {
                return ResourceManager.GetString("LIB_F1b_C07", resourceCulture);
            }
        }
        
        public static string LIB_F2_C01 {
            get {
                return ResourceManager.GetString("LIB_F2_C01", resourceCulture);
            }
        }
        
        public static string LIB_F2_C02 {
            get {
                return ResourceManager.GetString("LIB_F2_C02", resourceCulture);
            }
        }
        
        public static string LIB_F2_C03 {
            get {
                return ResourceManager.GetString("LIB_F2_C03", resourceCulture);
            }
        }
        
        public static string LIB_F2_C04 {
            get {
                return ResourceManager.GetString("LIB_F2_C04", resourceCulture);
            }
        }
        
        public static string LIB_F2_C05 {
            get {
                return ResourceManager.GetString("LIB_F2_C05", resourceCulture);
            }
        }
        
        public static string LIB_F2_C06 {
            get {
                return ResourceManager.GetString("LIB_F2_C06", resourceCulture);
            }
        }
        
        public static string LIB_F2_C07 {
            get {
                return ResourceManager.GetString("LIB_F2_C07", resourceCulture);
            }
        }
        
        public static string LIB_F2_C08 {
            get {
                return ResourceManager.GetString("LIB_F2_C08", resourceCulture);
            }
        }
        
        public static string LIB_F2_C09 {
            get {
                return ResourceManager.GetString("LIB_F2_C09", resourceCulture);
            }
        }
        
        public static string LIB_F2_C10 {
            get {
                return ResourceManager.GetString("LIB_F2_C10", resourceCulture);
            }
        }
        
        public static string LIB_F2_C11 {
            get {
                return ResourceManager.GetString("LIB_F2_C11", resourceCulture);
            }
        }
        
        public static string LIB_F2_C12 {
            get {
                return ResourceManager.GetString("LIB_F2_C12", resourceCulture);
            }
        }
        
        public static string LIB_F2_C13 {
            get {
                return ResourceManager.GetString("LIB_F2_C13", resourceCulture);
            }
        }
        
        public static string LIB_F2_C14 {
            get {
                return ResourceManager.GetString("LIB_F2_C14", resourceCulture);
            }
        }
        
        public static string LIB_F2_C15 {
            get {
                return ResourceManager.GetString("LIB_F2_C15", resourceCulture);
            }
        }
        
        public static string LIB_F2_C16 {
            get {
                return ResourceManager.GetString("LIB_F2_C16", resourceCulture);
            }
        }
        
        public static string LIB_F2_C17 {
            get {
                return ResourceManager.GetString("LIB_F2_C17", resourceCulture);
            }
        }
        
        public static string LIB_F3_C01 {
            get {
                return ResourceManager.GetString("LIB_F3_C01", resourceCulture);
            }
        }
        
        public static string LIB_F3_C02 {
            get {
                return ResourceManager.GetString("LIB_F3_C02", resourceCulture);
            }
        }
        
        public static string LIB_F3_C03 {
            get {
                return ResourceManager.GetString("LIB_F3_C03", resourceCulture);
            }
        }
        
        public static string LIB_F3_C04 {
            get {
                return ResourceManager.GetString("LIB_F3_C04", resourceCulture);
            }
        }
        
        public static string LIB_F3_C05 {
            get {
                return ResourceManager.GetString("LIB_F3_C05", resourceCulture);
            }
        }
        
        public static string LIB_F3_C06 {
            get {
                return ResourceManager.GetString("LIB_F3_C06", resourceCulture);
            }
        }
        
        public static string LIB_F3_C07 {
            get {
                return ResourceManager.GetString("LIB_F3_C07", resourceCulture);
            }
        }
        
        public static string LIB_F3_C08 {
            get {
                return ResourceManager.GetString("LIB_F3_C08", resourceCulture);
            }
        }
        
        public static string LIB_F3_C09 {
            get {
                return ResourceManager.GetString("LIB_F3_C09", resourceCulture);
            }
        }
        
        public static string LIB_F3_C10 {
            get {
                return ResourceManager.GetString("LIB_F3_C10", resourceCulture);
            }
        }
        
        public static string LIB_F3_C11 {
            get {
                return ResourceManager.GetString("LIB_F3_C11", resourceCulture);
            }
        }
        
        public static string LIB_F3_C12 {
            get {
                return ResourceManager.GetString("LIB_F3_C12", resourceCulture);
            }
        }
        
        public static string LIB_F3_C13 {
            get {
                return ResourceManager.GetString("LIB_F3_C13", resourceCulture);
            }
        }
        
        public static string LIB_F3_C14 {
            get {
                return ResourceManager.GetString("LIB_F3_C14", resourceCulture);
            }
        }
        
        public static string LIB_F3_C15 {
            get {
                return ResourceManager.GetString("LIB_F3_C15", resourceCulture);
            }
        }
        
        public static string LIB_F3_C16 {
            get {
                return ResourceManager.GetString("LIB_F3_C16", resourceCulture);
            }
        }
        
        public static string LIB_F3_C17 {
            get {
                return ResourceManager.GetString("LIB_F3_C17", resourceCulture);
            }
        }
        
        public static string LIB_F3_C18 {
            get {
                return ResourceManager.GetString("LIB_F3_C18", resourceCulture);
            }
        }
        
        public static string LIB_F4_C01 {
            get {
                return ResourceManager.GetString("LIB_F4_C01", resourceCulture);
            }
        }
        
        public static string LIB_F4_C02 {
            get {
                return ResourceManager.GetString("LIB_F4_C02", resourceCulture);
            }
        }
        
        public static string LIB_F4_C03 {
            get {
                return ResourceManager.GetString("LIB_F4_C03", resourceCulture);
            }
        }
        
        public static string LIB_F4_C04 {
            get {
                return ResourceManager.GetString("LIB_F4_C04", resourceCulture);
            }
        }
        
        public static string LIB_F4_C05 {
            get {
                return ResourceManager.GetString("LIB_F4_C05", resourceCulture);
            }
        }
        
        public static string LIB_F4_C06 {
            get {
                return ResourceManager.GetString("LIB_F4_C06", resourceCulture);
            }
        }
        
        public static string LIB_F5_C01 {
            get {
                return ResourceManager.GetString("LIB_F5_C01", resourceCulture);
            }
        }
        
        public static string LIB_F5_C02 {
            get {
                return ResourceManager.GetString("LIB_F5_C02", resourceCulture);
            }
        }
        
        public static string LIB_F5_C03 {
            get {
                return ResourceManager.GetString("LIB_F5_C03", resourceCulture);
            }
        }
        
        public static string LIB_F5_C04 {
            get {
                return ResourceManager.GetString("LIB_F5_C04", resourceCulture);
            }
        }
        
        public static string LIB_F5_C05 {
            get {
                return ResourceManager.GetString("LIB_F5_C05", resourceCulture);
            }
        }
        
        public static string LIB_F5_C06 {
            get {
                return ResourceManager.GetString("LIB_F5_C06", resourceCulture);
            }
        }
        
        public static string LIB_F5_C07 {
            get {
                return ResourceManager.GetString("LIB_F5_C07", resourceCulture);
            }
        }
        
        public static string LIB_F5_C08 {
            get {
                return ResourceManager.GetString("LIB_F5_C08", resourceCulture);
            }
        }
        
        public static string LIB_F5_C09 {
            get {
                return ResourceManager.GetString("LIB_F5_C09", resourceCulture);
            }
        }
        
        public static string LIB_F5_C10 {
            get {
                return ResourceManager.GetString("LIB_F5_C10", resourceCulture);
            }
        }
        
        public static string LIB_F5_C11 {
            get {
                return ResourceManager.GetString("LIB_F5_C11", resourceCulture);
            }
        }
        
        public static string LIB_F5_C12 {
            get {
                return ResourceManager.GetString("LIB_F5_C12", resourceCulture);
            }
        }
        
        public static string LIB_F5_C13 {
            get {
                return ResourceManager.GetString("LIB_F5_C13", resourceCulture);
            }
        }
        
        public static string LIB_F5_C14 {
            get {
                return ResourceManager.GetString("LIB_F5_C14", resourceCulture);
            }
        }
        
        public static string LIB_F5_C15 {
            get {
                return ResourceManager.GetString("LIB_F5_C15", resourceCulture);
            }
        }
        
        public static string LIB_F5_C16 {
            get {
                return ResourceManager.GetString("LIB_F5_C16", resourceCulture);
            }
        }
        
        public static string LIB_F6_C02 {
            get {
                return ResourceManager.GetString("LIB_F6_C02", resourceCulture);
            }
        }
        
        public static string LIB_F6_C03 {
            get {
                return ResourceManager.GetString("LIB_F6_C03", resourceCulture);
            }
        }
        
        public static string LIB_F6_C04 {
            get {
                return ResourceManager.GetString("LIB_F6_C04", resourceCulture);
            }
        }
        
        public static string LIB_F7_C01 {
            get {
                return ResourceManager.GetString("LIB_F7_C01", resourceCulture);
            }
        }
        
        public static string LIB_F7_C02 {
            get {
                return ResourceManager.GetString("LIB_F7_C02", resourceCulture);
            }
        }
        
        public static string LIB_F7_C03 {
            get {
                return ResourceManager.GetString("LIB_F7_C03", resourceCulture);
            }
        }
        
        public static string LIB_F7_C05 {
            get {
                return ResourceManager.GetString("LIB_F7_C05", resourceCulture);
            }
        }
        
        public static string LIB_F7_C06 {
            get {
                return ResourceManager.GetString("LIB_F7_C06", resourceCulture);
            }
        }
        
        public static string LIB_F7_C07 {
            get {
                return ResourceManager.GetString("LIB_F7_C07", resourceCulture);
            }
        }
        
        public static string LIB_F7_C08 {
            get {
                return ResourceManager.GetString("LIB_F7_C08", resourceCulture);
            }
        }
        
        public static string LIB_F7_C09 {
            get {
                return ResourceManager.GetString("LIB_F7_C09", resourceCulture);
            }
        }
        
        public static string LIB_F7_C10 {
            get {
                return ResourceManager.GetString("LIB_F7_C10", resourceCulture);
            }
        }
        
        public static string LIB_F8_C01 {
            get {
                return ResourceManager.GetString("LIB_F8_C01", resourceCulture);
            }
        }
        
        public static string LIB_F9_C01 {
            get {
                return ResourceManager.GetString("LIB_F9_C01", resourceCulture);
            }
        }
        
        public static string LIB_F9_C02 {
            get {
                return ResourceManager.GetString("LIB_F9_C02", resourceCulture);
            }
        }
        
        public static string LIB_F9_C03 {
            get {
                return ResourceManager.GetString("LIB_F9_C03", resourceCulture);
            }
        }
        
        public static string LIB_F9_C04 {
            get {
                return ResourceManager.GetString("LIB_F9_C04", resourceCulture);
            }
        }
        
        public static string LIB_F9_C05 {
            get {
                return ResourceManager.GetString("LIB_F9_C05", resourceCulture);
            }
        }
        
        public static string LIB_F9_C06 {
            get {
                return ResourceManager.GetString("LIB_F9_C06", resourceCulture);
            }
        }
        
        public static string LIB_F9_C07 {
            get {
                return ResourceManager.GetString("LIB_F9_C07", resourceCulture);
            }
        }
        
        public static string LIB_F9_C08 {
            get {
                return ResourceManager.GetString("LIB_F9_C08", resourceCulture);
            }
        }
        
        public static string LIB_F9_C09 {
            get {
                return ResourceManager.GetString("LIB_F9_C09", resourceCulture);
            }
        }
        
        public static string LIB_F9_C10 {
            get {
                return ResourceManager.GetString("LIB_F9_C10", resourceCulture);
            }
        }
        
        public static string LIB_F9_C11 {
            get {
                return ResourceManager.GetString("LIB_F9_C11", resourceCulture);
            }
        }
        
        public static string LIB_F9_C12 {
            get {
                return ResourceManager.GetString("LIB_F9_C12", resourceCulture);
            }
        }
        
        public static string LIB_F9_C13 {
            get {
                return ResourceManager.GetString("LIB_F9_C13", resourceCulture);
            }
        }
        
        public static string LIB_F9_C14 {
            get {
                return ResourceManager.GetString("LIB_F9_C14", resourceCulture);
            }
        }
        
        public static string LIB_F9_C15 {
            get {
                return ResourceManager.GetString("LIB_F9_C15", resourceCulture);
            }
        }
        
        public static string PARAM_DERJOURPMSI {
            get {
                return ResourceManager.GetString("PARAM_DERJOURPMSI", resourceCulture);
            }
        }
        
        public static string PARAM_PREMJOURPMSI {
            get {
                return ResourceManager.GetString("PARAM_PREMJOURPMSI", resourceCulture);
            }
        }
    }
}
