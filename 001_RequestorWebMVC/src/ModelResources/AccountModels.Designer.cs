// The strings are in AccountModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AccountModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AccountModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.AccountModels", typeof(AccountModels).Assembly);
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

        public static string ChangePasswordAfterLogging {
            get {
                return ResourceManager.GetString("ChangePasswordAfterLogging", resourceCulture);
            }
        }

        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }

        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }

        public static string InternalGroup {
            get {
                return ResourceManager.GetString("InternalGroup", resourceCulture);
            }
        }

        public static string NoneCustomer {
            get {
                return ResourceManager.GetString("NoneCustomer", resourceCulture);
            }
        }

        public static string OperatorGroup {
            get {
                return ResourceManager.GetString("OperatorGroup", resourceCulture);
            }
        }

        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        public static string PasswordRequired {
            get {
                return ResourceManager.GetString("PasswordRequired", resourceCulture);
            }
        }

        public static string WorkPositions {
            get {
                return ResourceManager.GetString("WorkPositions", resourceCulture);
            }
        }
    }
}
