namespace Resources {
    /// <summary>
    ///  Trieda sprístupňuje definované lokalizované textové refazce.
    /// </summary>
    // Táto trieda je vygenerovaná pomocou programu StronglyTypedResourceBuilder
    // podľa verzie 4.0.0.0 programu ResGen alebo programu Visual Studio.
    // Ak chcete pridať alebo odstrániť člena, upravte subor .ResX a znova
    // spustite program ResGen s prepínačom /str alebo znova zostavte sadu Visual Studio project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Others {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Others() {
        }
        
        /// <summary>
        ///   Vráti ukladanú inštanciu triedy ResourceManager používanú touto triedou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.Others", typeof(Others).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Prepíše vlastnosť CurrentUICulture aktuálneho vlákna pre všetky
        ///   vyhľadávania zdrojov pomocou tejto silne otypovaných wrapper triedy.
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
        ///   Hľadá lokalizovaný reťazec podobný Click the image to shrink...
        /// </summary>
        public static string ClickTheImageToShrink {
            get {
                return ResourceManager.GetString("ClickTheImageToShrink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Deadline.
        /// </summary>
        public static string Deadline {
            get {
                return ResourceManager.GetString("Deadline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný hours.
        /// </summary>
        public static string hours {
            get {
                return ResourceManager.GetString("hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Impact.
        /// </summary>
        public static string Impact {
            get {
                return ResourceManager.GetString("Impact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný minutes.
        /// </summary>
        public static string minutes {
            get {
                return ResourceManager.GetString("minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Priority.
        /// </summary>
        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Probability.
        /// </summary>
        public static string Probability {
            get {
                return ResourceManager.GetString("Probability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Risk Category.
        /// </summary>
        public static string RiskCategory {
            get {
                return ResourceManager.GetString("RiskCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Urgency.
        /// </summary>
        public static string Urgency {
            get {
                return ResourceManager.GetString("Urgency", resourceCulture);
            }
        }
    }
}
