// The strings are in _ChatProfileBot.resx beside it.
namespace LocalResources.Administration.ChatProfiles {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _ChatProfileBot {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _ChatProfileBot() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.ChatProfiles._ChatProfileBot", typeof(_ChatProfileBot).Assembly);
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

        public static string BotImage {
            get {
                return ResourceManager.GetString("BotImage", resourceCulture);
            }
        }

        public static string Configure {
            get {
                return ResourceManager.GetString("Configure", resourceCulture);
            }
        }

        public static string IxlebexConfiguration {
            get {
                return ResourceManager.GetString("IxlebexConfiguration", resourceCulture);
            }
        }

        public static string MessageDelayRequired {
            get {
                return ResourceManager.GetString("MessageDelayRequired", resourceCulture);
            }
        }

        public static string NameRequired {
            get {
                return ResourceManager.GetString("NameRequired", resourceCulture);
            }
        }

        public static string PasswordRequired {
            get {
                return ResourceManager.GetString("PasswordRequired", resourceCulture);
            }
        }

        public static string RenmenexConfiguration {
            get {
                return ResourceManager.GetString("RenmenexConfiguration", resourceCulture);
            }
        }

        public static string UrlRequired {
            get {
                return ResourceManager.GetString("UrlRequired", resourceCulture);
            }
        }

        public static string UseChatBotFormFlowHelp {
            get {
                return ResourceManager.GetString("UseChatBotFormFlowHelp", resourceCulture);
            }
        }
    }
}
