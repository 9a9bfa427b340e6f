// The strings are in _TableOfEscalations.resx beside it.
namespace LocalResources.SLAs {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TableOfEscalations {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TableOfEscalations() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.SLAs._TableOfEscalations", typeof(_TableOfEscalations).Assembly);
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

        public static string EscalateToUsersError {
            get {
                return ResourceManager.GetString("EscalateToUsersError", resourceCulture);
            }
        }

        public static string NoEscalations {
            get {
                return ResourceManager.GetString("NoEscalations", resourceCulture);
            }
        }

        public static string NotifyOperators {
            get {
                return ResourceManager.GetString("NotifyOperators", resourceCulture);
            }
        }

        public static string TimeoutError {
            get {
                return ResourceManager.GetString("TimeoutError", resourceCulture);
            }
        }

        public static string WhenToEscalate {
            get {
                return ResourceManager.GetString("WhenToEscalate", resourceCulture);
            }
        }
    }
}
