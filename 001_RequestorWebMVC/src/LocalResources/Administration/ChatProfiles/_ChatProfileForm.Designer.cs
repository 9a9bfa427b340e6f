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
    public class _ChatProfileForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _ChatProfileForm() {
        }
        
        /// <summary>
        ///   Zwraca buforowaną instancję klasy ResourceManager używaną przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Areas.Admin.Views.ChatProfiles.App_LocalResources._ChatProfileForm", typeof(_ChatProfileForm).Assembly);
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
        
        public static string Chat {
            get {
                return ResourceManager.GetString("Chat", resourceCulture);
            }
        }
        
        public static string Checkbox {
            get {
                return ResourceManager.GetString("Checkbox", resourceCulture);
            }
        }
        
        public static string DesignChatForm {
            get {
                return ResourceManager.GetString("DesignChatForm", resourceCulture);
            }
        }
        
        public static string DragAndDrop {
            get {
                return ResourceManager.GetString("DragAndDrop", resourceCulture);
            }
        }
        
        public static string DragAndDropDescription {
            get {
                return ResourceManager.GetString("DragAndDropDescription", resourceCulture);
            }
        }
        
        public static string EditField {
            get {
                return ResourceManager.GetString("EditField", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string FieldRequire {
            get {
                return ResourceManager.GetString("FieldRequire", resourceCulture);
            }
        }
        
        public static string FieldTitle {
            get {
                return ResourceManager.GetString("FieldTitle", resourceCulture);
            }
        }
        
        public static string FormEmailDescription {
            get {
                return ResourceManager.GetString("FormEmailDescription", resourceCulture);
            }
        }
        
        public static string InsertAtLeastOneEmail {
            get {
                return ResourceManager.GetString("InsertAtLeastOneEmail", resourceCulture);
            }
        }
        
        public static string InsertMailbox {
            get {
                return ResourceManager.GetString("InsertMailbox", resourceCulture);
            }
        }
        
        public static string MailboxNotAssignedYet {
            get {
                return ResourceManager.GetString("MailboxNotAssignedYet", resourceCulture);
            }
        }
        
        public static string MissedChatEmailDescription {
            get {
                return ResourceManager.GetString("MissedChatEmailDescription", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string OffLineFormDescription {
            get {
                return ResourceManager.GetString("OffLineFormDescription", resourceCulture);
            }
        }
        
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }
        
        public static string SelectAtLeastOneOfflineFormAction {
            get {
                return ResourceManager.GetString("SelectAtLeastOneOfflineFormAction", resourceCulture);
            }
        }
        
        public static string SelectService {
            get {
                return ResourceManager.GetString("SelectService", resourceCulture);
            }
        }
        
        public static string ShowField {
            get {
                return ResourceManager.GetString("ShowField", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string TheFormWillBeShownBeforeChatWillStart {
            get {
                return ResourceManager.GetString("TheFormWillBeShownBeforeChatWillStart", resourceCulture);
            }
        }
    }
}
