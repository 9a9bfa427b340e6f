// The strings are in _AllUsersBase.resx beside it.
namespace LocalResources.RequestorModule {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _AllUsersBase {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _AllUsersBase() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.RequestorModule._AllUsersBase", typeof(_AllUsersBase).Assembly);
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

        public static string AllAdministrators {
            get {
                return ResourceManager.GetString("AllAdministrators", resourceCulture);
            }
        }

        public static string AllEndUsers {
            get {
                return ResourceManager.GetString("AllEndUsers", resourceCulture);
            }
        }

        public static string AllOperators {
            get {
                return ResourceManager.GetString("AllOperators", resourceCulture);
            }
        }

        public static string AllSmartUsers {
            get {
                return ResourceManager.GetString("AllSmartUsers", resourceCulture);
            }
        }

        public static string EnabledInTopMenu {
            get {
                return ResourceManager.GetString("EnabledInTopMenu", resourceCulture);
            }
        }

        public static string IndividualApproach {
            get {
                return ResourceManager.GetString("IndividualApproach", resourceCulture);
            }
        }

        public static string UsersIndividually {
            get {
                return ResourceManager.GetString("UsersIndividually", resourceCulture);
            }
        }
    }
}
