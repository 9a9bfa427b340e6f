// The strings are in Edit.resx beside it.
namespace LocalResources.EmailNotifications {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Edit {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Edit() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.EmailNotifications.Edit", typeof(Edit).Assembly);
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

        public static string EditNotification {
            get {
                return ResourceManager.GetString("EditNotification", resourceCulture);
            }
        }

        public static string InvitationMessage {
            get {
                return ResourceManager.GetString("InvitationMessage", resourceCulture);
            }
        }

        public static string ModifiedFor {
            get {
                return ResourceManager.GetString("ModifiedFor", resourceCulture);
            }
        }

        public static string onService {
            get {
                return ResourceManager.GetString("onService", resourceCulture);
            }
        }

        public static string onServiceMailbox {
            get {
                return ResourceManager.GetString("onServiceMailbox", resourceCulture);
            }
        }
    }
}
