// The strings are in Index.resx beside it.
namespace LocalResources.Administration.CustomerGroups {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.CustomerGroups.Index", typeof(Index).Assembly);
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

        public static string DeleteGroupOfCustomers {
            get {
                return ResourceManager.GetString("DeleteGroupOfCustomers", resourceCulture);
            }
        }

        public static string DoYouReallyWantToDeleteTheGroupOfCustomers {
            get {
                return ResourceManager.GetString("DoYouReallyWantToDeleteTheGroupOfCustomers", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }

        public static string NumberOfCompanies {
            get {
                return ResourceManager.GetString("NumberOfCompanies", resourceCulture);
            }
        }

        public static string ThereAreNoGroups {
            get {
                return ResourceManager.GetString("ThereAreNoGroups", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
    }
}
