// The strings are in _UsersServices.resx beside it.
namespace LocalResources.Services {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _UsersServices {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _UsersServices() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Services._UsersServices", typeof(_UsersServices).Assembly);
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

        public static string individually {
            get {
                return ResourceManager.GetString("individually", resourceCulture);
            }
        }

        public static string manager {
            get {
                return ResourceManager.GetString("manager", resourceCulture);
            }
        }

        public static string noAccess {
            get {
                return ResourceManager.GetString("noAccess", resourceCulture);
            }
        }

        public static string notLimitedAccess {
            get {
                return ResourceManager.GetString("notLimitedAccess", resourceCulture);
            }
        }

        public static string ResultIsNotComplete {
            get {
                return ResourceManager.GetString("ResultIsNotComplete", resourceCulture);
            }
        }

        public static string specialist {
            get {
                return ResourceManager.GetString("specialist", resourceCulture);
            }
        }

        public static string submitting {
            get {
                return ResourceManager.GetString("submitting", resourceCulture);
            }
        }

        public static string ticketOperator {
            get {
                return ResourceManager.GetString("ticketOperator", resourceCulture);
            }
        }

        public static string viewOnly {
            get {
                return ResourceManager.GetString("viewOnly", resourceCulture);
            }
        }
    }
}
