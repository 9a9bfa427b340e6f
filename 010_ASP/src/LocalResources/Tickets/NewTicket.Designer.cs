// The strings are in NewTicket.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class NewTicket {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NewTicket() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets.NewTicket", typeof(NewTicket).Assembly);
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

        public static string AddCustomer {
            get {
                return ResourceManager.GetString("AddCustomer", resourceCulture);
            }
        }

        public static string from {
            get {
                return ResourceManager.GetString("from", resourceCulture);
            }
        }

        public static string NewTitle {
            get {
                return ResourceManager.GetString("NewTitle", resourceCulture);
            }
        }

        public static string OperatorIsUnavailable {
            get {
                return ResourceManager.GetString("OperatorIsUnavailable", resourceCulture);
            }
        }

        public static string SelectCustomerInfo {
            get {
                return ResourceManager.GetString("SelectCustomerInfo", resourceCulture);
            }
        }

        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }

        public static string until {
            get {
                return ResourceManager.GetString("until", resourceCulture);
            }
        }

        public static string YouCanBindTicketWithCustomer {
            get {
                return ResourceManager.GetString("YouCanBindTicketWithCustomer", resourceCulture);
            }
        }
    }
}
