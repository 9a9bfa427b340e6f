// The strings are in _UserAccount_ResetPassword.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _UserAccount_ResetPassword {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _UserAccount_ResetPassword() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account._UserAccount_ResetPassword", typeof(_UserAccount_ResetPassword).Assembly);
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

        public static string CopyPasswordToClipboard {
            get {
                return ResourceManager.GetString("CopyPasswordToClipboard", resourceCulture);
            }
        }

        public static string GeneratePasswordAutomatically {
            get {
                return ResourceManager.GetString("GeneratePasswordAutomatically", resourceCulture);
            }
        }

        public static string HidePassword {
            get {
                return ResourceManager.GetString("HidePassword", resourceCulture);
            }
        }

        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        public static string PasswordHasBeenChanged {
            get {
                return ResourceManager.GetString("PasswordHasBeenChanged", resourceCulture);
            }
        }

        public static string PasswordWillBeAutomaticallyGeneratedForTheUser {
            get {
                return ResourceManager.GetString("PasswordWillBeAutomaticallyGeneratedForTheUser", resourceCulture);
            }
        }

        public static string ResetPassword {
            get {
                return ResourceManager.GetString("ResetPassword", resourceCulture);
            }
        }

        public static string SendPasswordToEmail {
            get {
                return ResourceManager.GetString("SendPasswordToEmail", resourceCulture);
            }
        }

        public static string SendRecoveredPasswordToFollowingRecipients {
            get {
                return ResourceManager.GetString("SendRecoveredPasswordToFollowingRecipients", resourceCulture);
            }
        }

        public static string SetPasswordManually {
            get {
                return ResourceManager.GetString("SetPasswordManually", resourceCulture);
            }
        }

        public static string ShowPassword {
            get {
                return ResourceManager.GetString("ShowPassword", resourceCulture);
            }
        }

        public static string UserMustChangePasswordAfterFirstLogin {
            get {
                return ResourceManager.GetString("UserMustChangePasswordAfterFirstLogin", resourceCulture);
            }
        }

        public static string Username {
            get {
                return ResourceManager.GetString("Username", resourceCulture);
            }
        }
    }
}
