// The strings are in ImportUsers.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ImportUsers {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImportUsers() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account.ImportUsers", typeof(ImportUsers).Assembly);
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

        public static string BackToUsers {
            get {
                return ResourceManager.GetString("BackToUsers", resourceCulture);
            }
        }

        public static string CountOfImportedUsers {
            get {
                return ResourceManager.GetString("CountOfImportedUsers", resourceCulture);
            }
        }

        public static string ImportIsComplet {
            get {
                return ResourceManager.GetString("ImportIsComplet", resourceCulture);
            }
        }

        public static string ImportStarting {
            get {
                return ResourceManager.GetString("ImportStarting", resourceCulture);
            }
        }

        public static string ImportUsersTitle {
            get {
                return ResourceManager.GetString("ImportUsersTitle", resourceCulture);
            }
        }

        public static string TotalCountOfUsers {
            get {
                return ResourceManager.GetString("TotalCountOfUsers", resourceCulture);
            }
        }
    }
}
