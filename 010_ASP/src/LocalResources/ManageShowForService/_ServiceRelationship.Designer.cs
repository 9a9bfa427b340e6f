// The strings are in _ServiceRelationship.resx beside it.
namespace LocalResources.ManageShowForService {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _ServiceRelationship {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _ServiceRelationship() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.ManageShowForService._ServiceRelationship", typeof(_ServiceRelationship).Assembly);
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

        public static string DisableEditing {
            get {
                return ResourceManager.GetString("DisableEditing", resourceCulture);
            }
        }

        public static string DoNotShow {
            get {
                return ResourceManager.GetString("DoNotShow", resourceCulture);
            }
        }

        public static string Form {
            get {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }

        public static string IfEditingIsDisabled {
            get {
                return ResourceManager.GetString("IfEditingIsDisabled", resourceCulture);
            }
        }

        public static string IfIsMessageHidden {
            get {
                return ResourceManager.GetString("IfIsMessageHidden", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }

        public static string YouMustEnterAtLeastOneForm {
            get {
                return ResourceManager.GetString("YouMustEnterAtLeastOneForm", resourceCulture);
            }
        }
    }
}
