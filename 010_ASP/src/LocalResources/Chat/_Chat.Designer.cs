// The strings are in _Chat.resx beside it.
namespace LocalResources.Chat {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Chat {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Chat() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Chat._Chat", typeof(_Chat).Assembly);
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

        public static string Accept {
            get {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }

        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }

        public static string AddAttachment {
            get {
                return ResourceManager.GetString("AddAttachment", resourceCulture);
            }
        }

        public static string Attachment {
            get {
                return ResourceManager.GetString("Attachment", resourceCulture);
            }
        }

        public static string AVCall {
            get {
                return ResourceManager.GetString("AVCall", resourceCulture);
            }
        }

        public static string ChatProfile {
            get {
                return ResourceManager.GetString("ChatProfile", resourceCulture);
            }
        }

        public static string ChooseOperatorToPassOn {
            get {
                return ResourceManager.GetString("ChooseOperatorToPassOn", resourceCulture);
            }
        }

        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string ClosePlusExistingLink {
            get {
                return ResourceManager.GetString("ClosePlusExistingLink", resourceCulture);
            }
        }

        public static string ClosePlusNewLink {
            get {
                return ResourceManager.GetString("ClosePlusNewLink", resourceCulture);
            }
        }

        public static string CloseWithoutLink {
            get {
                return ResourceManager.GetString("CloseWithoutLink", resourceCulture);
            }
        }

        public static string ClosingChat {
            get {
                return ResourceManager.GetString("ClosingChat", resourceCulture);
            }
        }

        public static string ClosingChatAndCreatingLinkInfo {
            get {
                return ResourceManager.GetString("ClosingChatAndCreatingLinkInfo", resourceCulture);
            }
        }

        public static string DelayLinkInfo {
            get {
                return ResourceManager.GetString("DelayLinkInfo", resourceCulture);
            }
        }

        public static string ExportToPDF {
            get {
                return ResourceManager.GetString("ExportToPDF", resourceCulture);
            }
        }

        public static string Form {
            get {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }

        public static string Guest {
            get {
                return ResourceManager.GetString("Guest", resourceCulture);
            }
        }

        public static string GuestClosedChat {
            get {
                return ResourceManager.GetString("GuestClosedChat", resourceCulture);
            }
        }

        public static string GuestLeft {
            get {
                return ResourceManager.GetString("GuestLeft", resourceCulture);
            }
        }

        public static string GuestLostConnection {
            get {
                return ResourceManager.GetString("GuestLostConnection", resourceCulture);
            }
        }

        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }

        public static string HostAddress {
            get {
                return ResourceManager.GetString("HostAddress", resourceCulture);
            }
        }

        public static string HostClosingInfoInfo {
            get {
                return ResourceManager.GetString("HostClosingInfoInfo", resourceCulture);
            }
        }

        public static string Ignore {
            get {
                return ResourceManager.GetString("Ignore", resourceCulture);
            }
        }

        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }

        public static string LastChat {
            get {
                return ResourceManager.GetString("LastChat", resourceCulture);
            }
        }

        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string NoMessagesFound {
            get {
                return ResourceManager.GetString("NoMessagesFound", resourceCulture);
            }
        }

        public static string NoOngoingChat {
            get {
                return ResourceManager.GetString("NoOngoingChat", resourceCulture);
            }
        }

        public static string NoWaitingChat {
            get {
                return ResourceManager.GetString("NoWaitingChat", resourceCulture);
            }
        }

        public static string PassOn {
            get {
                return ResourceManager.GetString("PassOn", resourceCulture);
            }
        }

        public static string PastChats {
            get {
                return ResourceManager.GetString("PastChats", resourceCulture);
            }
        }

        public static string Queue {
            get {
                return ResourceManager.GetString("Queue", resourceCulture);
            }
        }

        public static string Refuse {
            get {
                return ResourceManager.GetString("Refuse", resourceCulture);
            }
        }

        public static string SearchUsers {
            get {
                return ResourceManager.GetString("SearchUsers", resourceCulture);
            }
        }

        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }

        public static string WriteMessage {
            get {
                return ResourceManager.GetString("WriteMessage", resourceCulture);
            }
        }
    }
}
