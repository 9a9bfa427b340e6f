namespace LocalResources.Dashboard {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Chats {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Chats() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Views.Dashboard.App_LocalResources._Chats", typeof(_Chats).Assembly);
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
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string Ascending {
            get {
                return ResourceManager.GetString("Ascending", resourceCulture);
            }
        }
        
        public static string Average {
            get {
                return ResourceManager.GetString("Average", resourceCulture);
            }
        }
        
        public static string Calls {
            get {
                return ResourceManager.GetString("Calls", resourceCulture);
            }
        }
        
        public static string Chart {
            get {
                return ResourceManager.GetString("Chart", resourceCulture);
            }
        }
        
        public static string ChatCallsCountDescription {
            get {
                return ResourceManager.GetString("ChatCallsCountDescription", resourceCulture);
            }
        }
        
        public static string ChatCallsLengthDescription {
            get {
                return ResourceManager.GetString("ChatCallsLengthDescription", resourceCulture);
            }
        }
        
        public static string ChatConversationLengthDescription {
            get {
                return ResourceManager.GetString("ChatConversationLengthDescription", resourceCulture);
            }
        }
        
        public static string ChatHostWaitingLengthDescription {
            get {
                return ResourceManager.GetString("ChatHostWaitingLengthDescription", resourceCulture);
            }
        }
        
        public static string ChatLengthDescription {
            get {
                return ResourceManager.GetString("ChatLengthDescription", resourceCulture);
            }
        }
        
        public static string ChatMessagesCountDescription {
            get {
                return ResourceManager.GetString("ChatMessagesCountDescription", resourceCulture);
            }
        }
        
        public static string ChatProfiles {
            get {
                return ResourceManager.GetString("ChatProfiles", resourceCulture);
            }
        }
        
        public static string Chats {
            get {
                return ResourceManager.GetString("Chats", resourceCulture);
            }
        }
        
        public static string Descending {
            get {
                return ResourceManager.GetString("Descending", resourceCulture);
            }
        }
        
        public static string Fulfilled {
            get {
                return ResourceManager.GetString("Fulfilled", resourceCulture);
            }
        }
        
        public static string Least {
            get {
                return ResourceManager.GetString("Least", resourceCulture);
            }
        }
        
        public static string Longest {
            get {
                return ResourceManager.GetString("Longest", resourceCulture);
            }
        }
        
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        public static string Missed {
            get {
                return ResourceManager.GetString("Missed", resourceCulture);
            }
        }
        
        public static string Most {
            get {
                return ResourceManager.GetString("Most", resourceCulture);
            }
        }
        
        public static string NumberOfChatOfflineForms {
            get {
                return ResourceManager.GetString("NumberOfChatOfflineForms", resourceCulture);
            }
        }
        
        public static string NumberOfChatOfflineFormsTimeDescription {
            get {
                return ResourceManager.GetString("NumberOfChatOfflineFormsTimeDescription", resourceCulture);
            }
        }
        
        public static string NumberOfChatsByOperatorsDescription {
            get {
                return ResourceManager.GetString("NumberOfChatsByOperatorsDescription", resourceCulture);
            }
        }
        
        public static string NumberOfChatsDescription {
            get {
                return ResourceManager.GetString("NumberOfChatsDescription", resourceCulture);
            }
        }
        
        public static string NumberOfChatsTimeDescription {
            get {
                return ResourceManager.GetString("NumberOfChatsTimeDescription", resourceCulture);
            }
        }
        
        public static string OperatorGroups {
            get {
                return ResourceManager.GetString("OperatorGroups", resourceCulture);
            }
        }
        
        public static string Operators {
            get {
                return ResourceManager.GetString("Operators", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string Scale {
            get {
                return ResourceManager.GetString("Scale", resourceCulture);
            }
        }
        
        public static string Shortest {
            get {
                return ResourceManager.GetString("Shortest", resourceCulture);
            }
        }
        
        public static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
    }
}
