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
    internal class TicketRightBoxTypeEnum {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TicketRightBoxTypeEnum() {
        }
        
        /// <summary>
        ///   Vráti ukladanú inštanciu triedy ResourceManager používanú touto triedou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.TicketRightBoxTypeEnum", typeof(TicketRightBoxTypeEnum).Assembly);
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
        ///   Hľadá lokalizovaný reťazec podobný Attachments.
        /// </summary>
        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Calendar.
        /// </summary>
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Call sessions.
        /// </summary>
        public static string CallSessions {
            get {
                return ResourceManager.GetString("CallSessions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Categories.
        /// </summary>
        public static string Categories {
            get {
                return ResourceManager.GetString("Categories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Risk category.
        /// </summary>
        public static string ChangeRiskCategory {
            get {
                return ResourceManager.GetString("ChangeRiskCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný GALSABEX Packages.
        /// </summary>
        public static string GalsabexPackages {
            get {
                return ResourceManager.GetString("GalsabexPackages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný iFrames.
        /// </summary>
        public static string Iframes {
            get {
                return ResourceManager.GetString("Iframes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Inventory.
        /// </summary>
        public static string Inventory {
            get {
                return ResourceManager.GetString("Inventory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Invitations.
        /// </summary>
        public static string Invitations {
            get {
                return ResourceManager.GetString("Invitations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Main.
        /// </summary>
        public static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Main and time events.
        /// </summary>
        public static string MainTimeEvents {
            get {
                return ResourceManager.GetString("MainTimeEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Products.
        /// </summary>
        public static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Relations.
        /// </summary>
        public static string Relations {
            get {
                return ResourceManager.GetString("Relations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Requester.
        /// </summary>
        public static string Requester {
            get {
                return ResourceManager.GetString("Requester", resourceCulture);
            }
        }
        
        public static string Solver {
            get {
                return ResourceManager.GetString("Solver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Tags.
        /// </summary>
        public static string Tags {
            get {
                return ResourceManager.GetString("Tags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Tasks.
        /// </summary>
        public static string Tasks {
            get {
                return ResourceManager.GetString("Tasks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Track time.
        /// </summary>
        public static string TrackTime {
            get {
                return ResourceManager.GetString("TrackTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný User accesses.
        /// </summary>
        public static string UserAccesses {
            get {
                return ResourceManager.GetString("UserAccesses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Hľadá lokalizovaný reťazec podobný Users with right to this ticket.
        /// </summary>
        public static string WatchingUsers {
            get {
                return ResourceManager.GetString("WatchingUsers", resourceCulture);
            }
        }
    }
}
