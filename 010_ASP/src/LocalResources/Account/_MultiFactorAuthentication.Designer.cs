// The strings are in _MultiFactorAuthentication.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _MultiFactorAuthentication {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _MultiFactorAuthentication() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account._MultiFactorAuthentication", typeof(_MultiFactorAuthentication).Assembly);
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

        public static string ConfirmTOTPActivateDialogText {
            get {
                return ResourceManager.GetString("ConfirmTOTPActivateDialogText", resourceCulture);
            }
        }

        public static string ConfirmTOTPActivateDialogText1 {
            get {
                return ResourceManager.GetString("ConfirmTOTPActivateDialogText1", resourceCulture);
            }
        }

        public static string ConfirmTOTPActivateDialogTitle {
            get {
                return ResourceManager.GetString("ConfirmTOTPActivateDialogTitle", resourceCulture);
            }
        }

        public static string ConfirmTOTPActivateDialogYes {
            get {
                return ResourceManager.GetString("ConfirmTOTPActivateDialogYes", resourceCulture);
            }
        }

        public static string ConfirmTOTPDeactivateDialogText {
            get {
                return ResourceManager.GetString("ConfirmTOTPDeactivateDialogText", resourceCulture);
            }
        }

        public static string ConfirmTOTPDeactivateDialogTitle {
            get {
                return ResourceManager.GetString("ConfirmTOTPDeactivateDialogTitle", resourceCulture);
            }
        }

        public static string ConfirmTOTPDeactivateDialogYes {
            get {
                return ResourceManager.GetString("ConfirmTOTPDeactivateDialogYes", resourceCulture);
            }
        }

        public static string TOTPActivateDialogText {
            get {
                return ResourceManager.GetString("TOTPActivateDialogText", resourceCulture);
            }
        }
    }
}
