// The strings are in UsersMultipleSetup.resx beside it.
namespace LocalResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UsersMultipleSetup {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UsersMultipleSetup() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.UsersMultipleSetup", typeof(UsersMultipleSetup).Assembly);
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

        public static string ApplyMassAction {
            get {
                return ResourceManager.GetString("ApplyMassAction", resourceCulture);
            }
        }

        public static string DeleteUsers {
            get {
                return ResourceManager.GetString("DeleteUsers", resourceCulture);
            }
        }

        public static string DeleteUsersConfirm {
            get {
                return ResourceManager.GetString("DeleteUsersConfirm", resourceCulture);
            }
        }

        public static string DisableUsers {
            get {
                return ResourceManager.GetString("DisableUsers", resourceCulture);
            }
        }

        public static string DisableUsersConfirm {
            get {
                return ResourceManager.GetString("DisableUsersConfirm", resourceCulture);
            }
        }

        public static string EnableUsers {
            get {
                return ResourceManager.GetString("EnableUsers", resourceCulture);
            }
        }

        public static string EnableUsersConfirm {
            get {
                return ResourceManager.GetString("EnableUsersConfirm", resourceCulture);
            }
        }

        public static string FilterOU {
            get {
                return ResourceManager.GetString("FilterOU", resourceCulture);
            }
        }

        public static string LoadingError {
            get {
                return ResourceManager.GetString("LoadingError", resourceCulture);
            }
        }

        public static string SelectUsers {
            get {
                return ResourceManager.GetString("SelectUsers", resourceCulture);
            }
        }

        public static string SetupCustomer {
            get {
                return ResourceManager.GetString("SetupCustomer", resourceCulture);
            }
        }

        public static string SetupInternalGroup {
            get {
                return ResourceManager.GetString("SetupInternalGroup", resourceCulture);
            }
        }

        public static string SetupOperatorGroup {
            get {
                return ResourceManager.GetString("SetupOperatorGroup", resourceCulture);
            }
        }

        public static string SetupRole {
            get {
                return ResourceManager.GetString("SetupRole", resourceCulture);
            }
        }

        public static string UsersMultipleSetupTitle {
            get {
                return ResourceManager.GetString("UsersMultipleSetupTitle", resourceCulture);
            }
        }
    }
}
