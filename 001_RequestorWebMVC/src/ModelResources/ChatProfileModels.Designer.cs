// The strings are in ChatProfileModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ChatProfileModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ChatProfileModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.ChatProfileModels", typeof(ChatProfileModels).Assembly);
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

        public static string BackgroundColor {
            get {
                return ResourceManager.GetString("BackgroundColor", resourceCulture);
            }
        }

        public static string BorderButtonColor {
            get {
                return ResourceManager.GetString("BorderButtonColor", resourceCulture);
            }
        }

        public static string BorderColor {
            get {
                return ResourceManager.GetString("BorderColor", resourceCulture);
            }
        }

        public static string BorderRadius {
            get {
                return ResourceManager.GetString("BorderRadius", resourceCulture);
            }
        }

        public static string ButtonBackgroundColor {
            get {
                return ResourceManager.GetString("ButtonBackgroundColor", resourceCulture);
            }
        }

        public static string ButtonColor {
            get {
                return ResourceManager.GetString("ButtonColor", resourceCulture);
            }
        }

        public static string Calendars {
            get {
                return ResourceManager.GetString("Calendars", resourceCulture);
            }
        }

        public static string DisplayStyle {
            get {
                return ResourceManager.GetString("DisplayStyle", resourceCulture);
            }
        }

        public static string EnableAudioCall {
            get {
                return ResourceManager.GetString("EnableAudioCall", resourceCulture);
            }
        }

        public static string EnableCreateTicket {
            get {
                return ResourceManager.GetString("EnableCreateTicket", resourceCulture);
            }
        }

        public static string EnableForm {
            get {
                return ResourceManager.GetString("EnableForm", resourceCulture);
            }
        }

        public static string EnableOffLineForm {
            get {
                return ResourceManager.GetString("EnableOffLineForm", resourceCulture);
            }
        }

        public static string EnableSendEmail {
            get {
                return ResourceManager.GetString("EnableSendEmail", resourceCulture);
            }
        }

        public static string EnableVideoCall {
            get {
                return ResourceManager.GetString("EnableVideoCall", resourceCulture);
            }
        }

        public static string FacebookPages {
            get {
                return ResourceManager.GetString("FacebookPages", resourceCulture);
            }
        }

        public static string FontColor {
            get {
                return ResourceManager.GetString("FontColor", resourceCulture);
            }
        }

        public static string GuestMessageBackgroundColor {
            get {
                return ResourceManager.GetString("GuestMessageBackgroundColor", resourceCulture);
            }
        }

        public static string GuestMessageTextColor {
            get {
                return ResourceManager.GetString("GuestMessageTextColor", resourceCulture);
            }
        }

        public static string HighlighterBackgroundColor {
            get {
                return ResourceManager.GetString("HighlighterBackgroundColor", resourceCulture);
            }
        }

        public static string HighlighterBorderColor {
            get {
                return ResourceManager.GetString("HighlighterBorderColor", resourceCulture);
            }
        }

        public static string HighlighterTextColor {
            get {
                return ResourceManager.GetString("HighlighterTextColor", resourceCulture);
            }
        }

        public static string Languages {
            get {
                return ResourceManager.GetString("Languages", resourceCulture);
            }
        }

        public static string MessageDelaySec {
            get {
                return ResourceManager.GetString("MessageDelaySec", resourceCulture);
            }
        }

        public static string MissedChatEnableSendEmail {
            get {
                return ResourceManager.GetString("MissedChatEnableSendEmail", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string OperatorMessageBackgroundColor {
            get {
                return ResourceManager.GetString("OperatorMessageBackgroundColor", resourceCulture);
            }
        }

        public static string OperatorMessageTextColor {
            get {
                return ResourceManager.GetString("OperatorMessageTextColor", resourceCulture);
            }
        }

        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        public static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }

        public static string SelectedOperatorGroups {
            get {
                return ResourceManager.GetString("SelectedOperatorGroups", resourceCulture);
            }
        }

        public static string SelectedOperators {
            get {
                return ResourceManager.GetString("SelectedOperators", resourceCulture);
            }
        }

        public static string SelectedSoundNewChat {
            get {
                return ResourceManager.GetString("SelectedSoundNewChat", resourceCulture);
            }
        }

        public static string SelectedSoundNewMessage {
            get {
                return ResourceManager.GetString("SelectedSoundNewMessage", resourceCulture);
            }
        }

        public static string SizeOfChatWindow {
            get {
                return ResourceManager.GetString("SizeOfChatWindow", resourceCulture);
            }
        }
    }
}
