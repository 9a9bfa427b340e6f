// The strings are in Index.resx beside it.
namespace LocalResources.Inventory.Import {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Index {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Index() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Inventory.Import.Index", typeof(Index).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AssignEachItem {
            get {
                return ResourceManager.GetString("AssignEachItem", resourceCulture);
            }
        }

        public static string BasicData {
            get {
                return ResourceManager.GetString("BasicData", resourceCulture);
            }
        }

        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string DatumFormat {
            get {
                return ResourceManager.GetString("DatumFormat", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string FirstLineDescription {
            get {
                return ResourceManager.GetString("FirstLineDescription", resourceCulture);
            }
        }

        public static string Impact {
            get {
                return ResourceManager.GetString("Impact", resourceCulture);
            }
        }

        public static string ImportItemsFromFile {
            get {
                return ResourceManager.GetString("ImportItemsFromFile", resourceCulture);
            }
        }

        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string SelectFile {
            get {
                return ResourceManager.GetString("SelectFile", resourceCulture);
            }
        }

        public static string Separator {
            get {
                return ResourceManager.GetString("Separator", resourceCulture);
            }
        }

        public static string SeparatorDescription {
            get {
                return ResourceManager.GetString("SeparatorDescription", resourceCulture);
            }
        }

        public static string Tab {
            get {
                return ResourceManager.GetString("Tab", resourceCulture);
            }
        }

        public static string Whitespace {
            get {
                return ResourceManager.GetString("Whitespace", resourceCulture);
            }
        }
    }
}
