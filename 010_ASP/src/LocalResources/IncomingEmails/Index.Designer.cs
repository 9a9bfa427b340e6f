// The strings are in Index.resx beside it.
namespace LocalResources.IncomingEmails {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.IncomingEmails.Index", typeof(Index).Assembly);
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

        public static string IncomingEmails {
            get {
                return ResourceManager.GetString("IncomingEmails", resourceCulture);
            }
        }

        public static string EventLog {
            get {
                return ResourceManager.GetString("EventLog", resourceCulture);
            }
        }

        public static string Diagnostics {
            get {
                return ResourceManager.GetString("Diagnostics", resourceCulture);
            }
        }

        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }

        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }

        public static string ServerAddress {
            get {
                return ResourceManager.GetString("ServerAddress", resourceCulture);
            }
        }

        public static string ServerType {
            get {
                return ResourceManager.GetString("ServerType", resourceCulture);
            }
        }

        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }

        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }

        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }

        public static string NoIncomingEmailAccounts {
            get {
                return ResourceManager.GetString("NoIncomingEmailAccounts", resourceCulture);
            }
        }

        public static string DeleteMailboxAccount {
            get {
                return ResourceManager.GetString("DeleteMailboxAccount", resourceCulture);
            }
        }

        public static string DeleteMailboxAccountConfirmation {
            get {
                return ResourceManager.GetString("DeleteMailboxAccountConfirmation", resourceCulture);
            }
        }
    }
}
