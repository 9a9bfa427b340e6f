// The strings are in UserWebNotificationsModel.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class UserWebNotificationsModel {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UserWebNotificationsModel() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.UserWebNotificationsModel", typeof(UserWebNotificationsModel).Assembly);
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

        public static string ChatMessageReceived {
            get {
                return ResourceManager.GetString("ChatMessageReceived", resourceCulture);
            }
        }

        public static string DeadlineWarning {
            get {
                return ResourceManager.GetString("DeadlineWarning", resourceCulture);
            }
        }

        public static string EditComment {
            get {
                return ResourceManager.GetString("EditComment", resourceCulture);
            }
        }

        public static string Invitation {
            get {
                return ResourceManager.GetString("Invitation", resourceCulture);
            }
        }

        public static string MessengerMessageReceived {
            get {
                return ResourceManager.GetString("MessengerMessageReceived", resourceCulture);
            }
        }

        public static string NewChatCreated {
            get {
                return ResourceManager.GetString("NewChatCreated", resourceCulture);
            }
        }

        public static string NewComment {
            get {
                return ResourceManager.GetString("NewComment", resourceCulture);
            }
        }

        public static string NewTicket {
            get {
                return ResourceManager.GetString("NewTicket", resourceCulture);
            }
        }

        public static string SlaEscalation {
            get {
                return ResourceManager.GetString("SlaEscalation", resourceCulture);
            }
        }

        public static string TicketChange {
            get {
                return ResourceManager.GetString("TicketChange", resourceCulture);
            }
        }
    }
}
