// The strings are in _NewTicketBaseSubject.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _NewTicketBaseSubject {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _NewTicketBaseSubject() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._NewTicketBaseSubject", typeof(_NewTicketBaseSubject).Assembly);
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

        public static string AddConfigurationItem {
            get {
                return ResourceManager.GetString("AddConfigurationItem", resourceCulture);
            }
        }

        public static string ConfigurationItemRequired {
            get {
                return ResourceManager.GetString("ConfigurationItemRequired", resourceCulture);
            }
        }

        public static string CreateCustomer {
            get {
                return ResourceManager.GetString("CreateCustomer", resourceCulture);
            }
        }

        public static string CreateUser {
            get {
                return ResourceManager.GetString("CreateUser", resourceCulture);
            }
        }

        public static string Me {
            get {
                return ResourceManager.GetString("Me", resourceCulture);
            }
        }

        public static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }

        public static string SelectMailBox {
            get {
                return ResourceManager.GetString("SelectMailBox", resourceCulture);
            }
        }
    }
}
