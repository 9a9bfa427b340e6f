// The strings are in _TicketView_ChangeSubmitterOrCustomer.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _TicketView_ChangeSubmitterOrCustomer {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _TicketView_ChangeSubmitterOrCustomer() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._TicketView_ChangeSubmitterOrCustomer", typeof(_TicketView_ChangeSubmitterOrCustomer).Assembly);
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

        public static string AddUserToCustomer {
            get {
                return ResourceManager.GetString("AddUserToCustomer", resourceCulture);
            }
        }

        public static string BindCustomer {
            get {
                return ResourceManager.GetString("BindCustomer", resourceCulture);
            }
        }

        public static string ChangeSubmitterOrCustomer {
            get {
                return ResourceManager.GetString("ChangeSubmitterOrCustomer", resourceCulture);
            }
        }

        public static string CreateUser {
            get {
                return ResourceManager.GetString("CreateUser", resourceCulture);
            }
        }

        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }

        public static string DoYouWantToAddUserToCustomer {
            get {
                return ResourceManager.GetString("DoYouWantToAddUserToCustomer", resourceCulture);
            }
        }

        public static string isNotAUserOfCustomerOf {
            get {
                return ResourceManager.GetString("isNotAUserOfCustomerOf", resourceCulture);
            }
        }

        public static string NewUser {
            get {
                return ResourceManager.GetString("NewUser", resourceCulture);
            }
        }

        public static string NoUserSelected {
            get {
                return ResourceManager.GetString("NoUserSelected", resourceCulture);
            }
        }

        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }

        public static string Submitter {
            get {
                return ResourceManager.GetString("Submitter", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
    }
}
