// The strings are in UsersMultipleSetupJqGridModel.resx beside it.
namespace ModelResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UsersMultipleSetupJqGridModel {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UsersMultipleSetupJqGridModel() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.Administration.UsersMultipleSetupJqGridModel", typeof(UsersMultipleSetupJqGridModel).Assembly);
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

        public static string AD_Group {
            get {
                return ResourceManager.GetString("AD_Group", resourceCulture);
            }
        }

        public static string CustomerId {
            get {
                return ResourceManager.GetString("CustomerId", resourceCulture);
            }
        }

        public static string InternalGroupId {
            get {
                return ResourceManager.GetString("InternalGroupId", resourceCulture);
            }
        }

        public static string OU_Path {
            get {
                return ResourceManager.GetString("OU_Path", resourceCulture);
            }
        }

        public static string OperatorGroupId {
            get {
                return ResourceManager.GetString("OperatorGroupId", resourceCulture);
            }
        }

        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }

        public static string SelectedController {
            get {
                return ResourceManager.GetString("SelectedController", resourceCulture);
            }
        }
    }
}
