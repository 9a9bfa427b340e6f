// The strings are in Helpers.resx beside it.
namespace GlobalResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Helpers {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Helpers() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GlobalResources.Helpers", typeof(Helpers).Assembly);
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

        public static string SolverAttachment {
            get {
                return ResourceManager.GetString("SolverAttachment", resourceCulture);
            }
        }

        public static string SubmitterAttachment {
            get {
                return ResourceManager.GetString("SubmitterAttachment", resourceCulture);
            }
        }

        public static string embedded {
            get {
                return ResourceManager.GetString("embedded", resourceCulture);
            }
        }

        public static string privateAttachment {
            get {
                return ResourceManager.GetString("privateAttachment", resourceCulture);
            }
        }

        public static string publicAttachment {
            get {
                return ResourceManager.GetString("publicAttachment", resourceCulture);
            }
        }
    }
}
