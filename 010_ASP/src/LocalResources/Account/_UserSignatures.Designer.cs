// The strings are in _UserSignatures.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _UserSignatures {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _UserSignatures() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account._UserSignatures", typeof(_UserSignatures).Assembly);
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

        public static string AddNew {
            get {
                return ResourceManager.GetString("AddNew", resourceCulture);
            }
        }

        public static string AllMailboxes {
            get {
                return ResourceManager.GetString("AllMailboxes", resourceCulture);
            }
        }

        public static string AutomaticUse {
            get {
                return ResourceManager.GetString("AutomaticUse", resourceCulture);
            }
        }

        public static string DeleteSignature {
            get {
                return ResourceManager.GetString("DeleteSignature", resourceCulture);
            }
        }

        public static string DeleteSignatureTitle {
            get {
                return ResourceManager.GetString("DeleteSignatureTitle", resourceCulture);
            }
        }

        public static string EditSignature {
            get {
                return ResourceManager.GetString("EditSignature", resourceCulture);
            }
        }

        public static string NewSignature {
            get {
                return ResourceManager.GetString("NewSignature", resourceCulture);
            }
        }

        public static string RequiredSignatureText {
            get {
                return ResourceManager.GetString("RequiredSignatureText", resourceCulture);
            }
        }

        public static string RequiredTitle {
            get {
                return ResourceManager.GetString("RequiredTitle", resourceCulture);
            }
        }

        public static string ServiceMailbox {
            get {
                return ResourceManager.GetString("ServiceMailbox", resourceCulture);
            }
        }

        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string UserSignatureDeleteSuccess {
            get {
                return ResourceManager.GetString("UserSignatureDeleteSuccess", resourceCulture);
            }
        }

        public static string UserSignatureSaveSuccess {
            get {
                return ResourceManager.GetString("UserSignatureSaveSuccess", resourceCulture);
            }
        }
    }
}
