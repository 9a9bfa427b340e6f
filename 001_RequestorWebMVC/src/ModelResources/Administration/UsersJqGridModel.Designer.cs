// The strings are in UsersJqGridModel.resx beside it.
namespace ModelResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UsersJqGridModel {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UsersJqGridModel() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.Administration.UsersJqGridModel", typeof(UsersJqGridModel).Assembly);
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

        public static string Companies {
            get {
                return ResourceManager.GetString("Companies", resourceCulture);
            }
        }

        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string FirstName {
            get {
                return ResourceManager.GetString("FirstName", resourceCulture);
            }
        }

        public static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }

        public static string InternalGroups {
            get {
                return ResourceManager.GetString("InternalGroups", resourceCulture);
            }
        }

        public static string IsApproved {
            get {
                return ResourceManager.GetString("IsApproved", resourceCulture);
            }
        }

        public static string LastName {
            get {
                return ResourceManager.GetString("LastName", resourceCulture);
            }
        }

        public static string OperatorGroups {
            get {
                return ResourceManager.GetString("OperatorGroups", resourceCulture);
            }
        }

        public static string Phones {
            get {
                return ResourceManager.GetString("Phones", resourceCulture);
            }
        }

        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }

        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        public static string WithoutRole {
            get {
                return ResourceManager.GetString("WithoutRole", resourceCulture);
            }
        }
    }
}
