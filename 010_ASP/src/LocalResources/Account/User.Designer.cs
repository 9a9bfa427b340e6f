// The strings are in User.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class User {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal User() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account.User", typeof(User).Assembly);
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

        public static string Account {
            get {
                return ResourceManager.GetString("Account", resourceCulture);
            }
        }

        public static string Anonymization {
            get {
                return ResourceManager.GetString("Anonymization", resourceCulture);
            }
        }

        public static string AnonymizationConfirm {
            get {
                return ResourceManager.GetString("AnonymizationConfirm", resourceCulture);
            }
        }

        public static string AnonymizationInfo {
            get {
                return ResourceManager.GetString("AnonymizationInfo", resourceCulture);
            }
        }

        public static string AnonymizationTitle {
            get {
                return ResourceManager.GetString("AnonymizationTitle", resourceCulture);
            }
        }

        public static string AnonymizationWarning {
            get {
                return ResourceManager.GetString("AnonymizationWarning", resourceCulture);
            }
        }

        public static string ClickToChangeIcon {
            get {
                return ResourceManager.GetString("ClickToChangeIcon", resourceCulture);
            }
        }

        public static string EmailNotifications {
            get {
                return ResourceManager.GetString("EmailNotifications", resourceCulture);
            }
        }

        public static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }

        public static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }

        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }

        public static string MultiFactorAuthentication {
            get {
                return ResourceManager.GetString("MultiFactorAuthentication", resourceCulture);
            }
        }

        public static string Roles {
            get {
                return ResourceManager.GetString("Roles", resourceCulture);
            }
        }

        public static string Skills {
            get {
                return ResourceManager.GetString("Skills", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string UserAccountDoesNotExist {
            get {
                return ResourceManager.GetString("UserAccountDoesNotExist", resourceCulture);
            }
        }

        public static string UserSignatures {
            get {
                return ResourceManager.GetString("UserSignatures", resourceCulture);
            }
        }

        public static string WebNotifications {
            get {
                return ResourceManager.GetString("WebNotifications", resourceCulture);
            }
        }
    }
}
