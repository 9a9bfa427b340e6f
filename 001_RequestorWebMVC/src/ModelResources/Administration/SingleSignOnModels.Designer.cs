// The strings are in SingleSignOnModels.resx beside it.
namespace ModelResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SingleSignOnModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SingleSignOnModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.Administration.SingleSignOnModels", typeof(SingleSignOnModels).Assembly);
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

        public static string CertificateRequired {
            get {
                return ResourceManager.GetString("CertificateRequired", resourceCulture);
            }
        }

        public static string IdentificatorRequired {
            get {
                return ResourceManager.GetString("IdentificatorRequired", resourceCulture);
            }
        }

        public static string RemoteLoginURLRequired {
            get {
                return ResourceManager.GetString("RemoteLoginURLRequired", resourceCulture);
            }
        }

        public static string SecretKeyLength {
            get {
                return ResourceManager.GetString("SecretKeyLength", resourceCulture);
            }
        }
    }
}
