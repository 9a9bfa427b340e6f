namespace LocalResources.Administration.ChatProfiles {
    /// <summary>
    ///    Klasa zasobu wykorzystującego silnie typowane wyszukiwanie takie jak itp.
    /// </summary>
    // Ten klasa została autmatycznie wygenerowana przy użyciu klasy StronglyTypedResourceBuilder
    // za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć członka, edytuj plik .ResX, a następnie uruchom ponownie narzędzie ResGen
    // z opcją /str lub przebuduj projekt w programie VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _ChatProfileLanguage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _ChatProfileLanguage() {
        }
        
        /// <summary>
        ///   Zwraca buforowaną instancję klasy ResourceManager używaną przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Areas.Admin.Views.ChatProfiles.App_LocalResources._ChatProfileLanguage", typeof(_ChatProfileLanguage).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przestão wszystkie wyszukania zasobów używając bieżącego wątku dla tej
        ///   ciągłej, silnie typowalnej klasy zasobu.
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
        
        public static string AllOperatorsAreBusyDescription {
            get {
                return ResourceManager.GetString("AllOperatorsAreBusyDescription", resourceCulture);
            }
        }
        
        public static string ButtonForSendFormWhenIfAnyOfOperatorsIsNotAvaiable {
            get {
                return ResourceManager.GetString("ButtonForSendFormWhenIfAnyOfOperatorsIsNotAvaiable", resourceCulture);
            }
        }
        
        public static string Conversation {
            get {
                return ResourceManager.GetString("Conversation", resourceCulture);
            }
        }
        
        public static string DescriptionChatButton {
            get {
                return ResourceManager.GetString("DescriptionChatButton", resourceCulture);
            }
        }
        
        public static string DescriptionChatButtonOffline {
            get {
                return ResourceManager.GetString("DescriptionChatButtonOffline", resourceCulture);
            }
        }
        
        public static string DescriptionChatWindow {
            get {
                return ResourceManager.GetString("DescriptionChatWindow", resourceCulture);
            }
        }
        
        public static string Form {
            get {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }
        
        public static string HighlighterDescription {
            get {
                return ResourceManager.GetString("HighlighterDescription", resourceCulture);
            }
        }
        
        public static string Queue {
            get {
                return ResourceManager.GetString("Queue", resourceCulture);
            }
        }
        
        public static string ShowWhenFormIsActive {
            get {
                return ResourceManager.GetString("ShowWhenFormIsActive", resourceCulture);
            }
        }
        
        public static string ShowWhenIfAnyOfOperatorsIsNotAvaiable {
            get {
                return ResourceManager.GetString("ShowWhenIfAnyOfOperatorsIsNotAvaiable", resourceCulture);
            }
        }
        
        public static string TextChatButtonIsRequired {
            get {
                return ResourceManager.GetString("TextChatButtonIsRequired", resourceCulture);
            }
        }
        
        public static string TextChatButtonOfflineIsRequired {
            get {
                return ResourceManager.GetString("TextChatButtonOfflineIsRequired", resourceCulture);
            }
        }
        
        public static string TextChatWindowIsRequired {
            get {
                return ResourceManager.GetString("TextChatWindowIsRequired", resourceCulture);
            }
        }
        
        public static string WaitForOperatorsComingDescription {
            get {
                return ResourceManager.GetString("WaitForOperatorsComingDescription", resourceCulture);
            }
        }
        
        public static string WaitForSessionsQueueDescription {
            get {
                return ResourceManager.GetString("WaitForSessionsQueueDescription", resourceCulture);
            }
        }
        
        public static string YourQueueOrderDescription {
            get {
                return ResourceManager.GetString("YourQueueOrderDescription", resourceCulture);
            }
        }
    }
}
