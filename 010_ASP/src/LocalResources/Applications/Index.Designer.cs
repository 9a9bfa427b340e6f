// The strings are in Index.resx beside it.
namespace LocalResources.Applications {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Index {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Index() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Applications.Index", typeof(Index).Assembly);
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

        public static string Applications {
            get {
                return ResourceManager.GetString("Applications", resourceCulture);
            }
        }

        public static string AuthorizationToSalesforce {
            get {
                return ResourceManager.GetString("AuthorizationToSalesforce", resourceCulture);
            }
        }

        public static string CallbackUrl {
            get {
                return ResourceManager.GetString("CallbackUrl", resourceCulture);
            }
        }

        public static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }

        public static string ConsumerKey {
            get {
                return ResourceManager.GetString("ConsumerKey", resourceCulture);
            }
        }

        public static string ConsumerKeyIsRequired {
            get {
                return ResourceManager.GetString("ConsumerKeyIsRequired", resourceCulture);
            }
        }

        public static string ConsumerSecret {
            get {
                return ResourceManager.GetString("ConsumerSecret", resourceCulture);
            }
        }

        public static string ConsumerSecretIsRequired {
            get {
                return ResourceManager.GetString("ConsumerSecretIsRequired", resourceCulture);
            }
        }

        public static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }

        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static string ShowInformationFromSalesfoceInRq {
            get {
                return ResourceManager.GetString("ShowInformationFromSalesfoceInRq", resourceCulture);
            }
        }
    }
}
