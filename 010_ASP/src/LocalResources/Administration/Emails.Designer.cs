// The strings are in Emails.resx beside it.
namespace LocalResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Emails {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Emails() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.Emails", typeof(Emails).Assembly);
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

        public static string BlackList {
            get {
                return ResourceManager.GetString("BlackList", resourceCulture);
            }
        }

        public static string BlackListDescription {
            get {
                return ResourceManager.GetString("BlackListDescription", resourceCulture);
            }
        }

        public static string EmailManagement {
            get {
                return ResourceManager.GetString("EmailManagement", resourceCulture);
            }
        }

        public static string EmailNotifications {
            get {
                return ResourceManager.GetString("EmailNotifications", resourceCulture);
            }
        }

        public static string EmailNotificationsDescription {
            get {
                return ResourceManager.GetString("EmailNotificationsDescription", resourceCulture);
            }
        }

        public static string IncomingEmails {
            get {
                return ResourceManager.GetString("IncomingEmails", resourceCulture);
            }
        }

        public static string IncomingEmailsDescription {
            get {
                return ResourceManager.GetString("IncomingEmailsDescription", resourceCulture);
            }
        }

        public static string NotificationEmailFilter {
            get {
                return ResourceManager.GetString("NotificationEmailFilter", resourceCulture);
            }
        }

        public static string NotificationEmailFilterDescription {
            get {
                return ResourceManager.GetString("NotificationEmailFilterDescription", resourceCulture);
            }
        }

        public static string Rules {
            get {
                return ResourceManager.GetString("Rules", resourceCulture);
            }
        }

        public static string RulesDescription {
            get {
                return ResourceManager.GetString("RulesDescription", resourceCulture);
            }
        }

        public static string SmtpSettings {
            get {
                return ResourceManager.GetString("SmtpSettings", resourceCulture);
            }
        }

        public static string SmtpSettingsDescription {
            get {
                return ResourceManager.GetString("SmtpSettingsDescription", resourceCulture);
            }
        }

        public static string Spam {
            get {
                return ResourceManager.GetString("Spam", resourceCulture);
            }
        }

        public static string SpamDescription {
            get {
                return ResourceManager.GetString("SpamDescription", resourceCulture);
            }
        }
    }
}
