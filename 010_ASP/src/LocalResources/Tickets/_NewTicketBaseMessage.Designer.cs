// The strings are in _NewTicketBaseMessage.resx beside it.
namespace LocalResources.Tickets {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _NewTicketBaseMessage {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _NewTicketBaseMessage() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Tickets._NewTicketBaseMessage", typeof(_NewTicketBaseMessage).Assembly);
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

        public static string EmergencyChangeDescription {
            get {
                return ResourceManager.GetString("EmergencyChangeDescription", resourceCulture);
            }
        }

        public static string KnowledgebaseSuggestions {
            get {
                return ResourceManager.GetString("KnowledgebaseSuggestions", resourceCulture);
            }
        }

        public static string KnowledgebaseSuggestionsFound {
            get {
                return ResourceManager.GetString("KnowledgebaseSuggestionsFound", resourceCulture);
            }
        }

        public static string KnowledgebaseSuggestionsNotFound {
            get {
                return ResourceManager.GetString("KnowledgebaseSuggestionsNotFound", resourceCulture);
            }
        }

        public static string MessageRequired {
            get {
                return ResourceManager.GetString("MessageRequired", resourceCulture);
            }
        }

        public static string NormalChangeDescription {
            get {
                return ResourceManager.GetString("NormalChangeDescription", resourceCulture);
            }
        }

        public static string StandardChangeDescription {
            get {
                return ResourceManager.GetString("StandardChangeDescription", resourceCulture);
            }
        }
    }
}
