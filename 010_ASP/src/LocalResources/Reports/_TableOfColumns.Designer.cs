// The strings are in _TableOfColumns.resx beside it.
namespace LocalResources.Reports {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TableOfColumns {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TableOfColumns() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Reports._TableOfColumns", typeof(_TableOfColumns).Assembly);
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

        public static string Avg {
            get {
                return ResourceManager.GetString("Avg", resourceCulture);
            }
        }

        public static string Count {
            get {
                return ResourceManager.GetString("Count", resourceCulture);
            }
        }

        public static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }

        public static string WithoutCustomer {
            get {
                return ResourceManager.GetString("WithoutCustomer", resourceCulture);
            }
        }

        public static string WithoutService {
            get {
                return ResourceManager.GetString("WithoutService", resourceCulture);
            }
        }
    }
}
