namespace LocalResources.Administration.Category {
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
    public class Edit {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Edit() {
        }
        
        /// <summary>
        ///   Zwraca buforowaną instancję klasy ResourceManager używaną przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Areas.Admin.Views.Category.App_LocalResources.Edit", typeof(Edit).Assembly);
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
        
        public static string categoryItem4p {
            get {
                return ResourceManager.GetString("categoryItem4p", resourceCulture);
            }
        }
        
        public static string CreateAtLeastOne {
            get {
                return ResourceManager.GetString("CreateAtLeastOne", resourceCulture);
            }
        }
        
        public static string DeleteItem {
            get {
                return ResourceManager.GetString("DeleteItem", resourceCulture);
            }
        }
        
        public static string DeleteMessage {
            get {
                return ResourceManager.GetString("DeleteMessage", resourceCulture);
            }
        }
        
        public static string EditCategory {
            get {
                return ResourceManager.GetString("EditCategory", resourceCulture);
            }
        }
        
        public static string EditCategoryItem {
            get {
                return ResourceManager.GetString("EditCategoryItem", resourceCulture);
            }
        }
        
        public static string EditFolder {
            get {
                return ResourceManager.GetString("EditFolder", resourceCulture);
            }
        }
        
        public static string NewCategoryItem {
            get {
                return ResourceManager.GetString("NewCategoryItem", resourceCulture);
            }
        }
        
        public static string NewFolder {
            get {
                return ResourceManager.GetString("NewFolder", resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }
    }
}
