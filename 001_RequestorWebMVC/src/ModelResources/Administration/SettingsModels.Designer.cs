// The strings are in SettingsModels.resx beside it.
namespace ModelResources.Administration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SettingsModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SettingsModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.Administration.SettingsModels", typeof(SettingsModels).Assembly);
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

        public static string AllowChanges {
            get {
                return ResourceManager.GetString("AllowChanges", resourceCulture);
            }
        }

        public static string AllowEndUserTickets {
            get {
                return ResourceManager.GetString("AllowEndUserTickets", resourceCulture);
            }
        }

        public static string AllowIncidents {
            get {
                return ResourceManager.GetString("AllowIncidents", resourceCulture);
            }
        }

        public static string AllowProblems {
            get {
                return ResourceManager.GetString("AllowProblems", resourceCulture);
            }
        }

        public static string AllowServiceRequests {
            get {
                return ResourceManager.GetString("AllowServiceRequests", resourceCulture);
            }
        }

        public static string AutomaticRefreshNotificationMode {
            get {
                return ResourceManager.GetString("AutomaticRefreshNotificationMode", resourceCulture);
            }
        }

        public static string AutomaticRefreshRemoveLostTicketFromTable {
            get {
                return ResourceManager.GetString("AutomaticRefreshRemoveLostTicketFromTable", resourceCulture);
            }
        }

        public static string BaseUrl {
            get {
                return ResourceManager.GetString("BaseUrl", resourceCulture);
            }
        }

        public static string BaseUrlRegular {
            get {
                return ResourceManager.GetString("BaseUrlRegular", resourceCulture);
            }
        }

        public static string BaseUrlRequired {
            get {
                return ResourceManager.GetString("BaseUrlRequired", resourceCulture);
            }
        }

        public static string DefaultLanguage {
            get {
                return ResourceManager.GetString("DefaultLanguage", resourceCulture);
            }
        }

        public static string DefaultSubmitterIsLoggedUser {
            get {
                return ResourceManager.GetString("DefaultSubmitterIsLoggedUser", resourceCulture);
            }
        }

        public static string NewReplyCompactMode {
            get {
                return ResourceManager.GetString("NewReplyCompactMode", resourceCulture);
            }
        }

        public static string OpenAddTrackTimeRecordDialogAfterMessageSubmitted {
            get {
                return ResourceManager.GetString("OpenAddTrackTimeRecordDialogAfterMessageSubmitted", resourceCulture);
            }
        }

        public static string ShowFeedback {
            get {
                return ResourceManager.GetString("ShowFeedback", resourceCulture);
            }
        }

        public static string ShowFeedbackForOperatorsOnly {
            get {
                return ResourceManager.GetString("ShowFeedbackForOperatorsOnly", resourceCulture);
            }
        }

        public static string ShowPopupNotifications {
            get {
                return ResourceManager.GetString("ShowPopupNotifications", resourceCulture);
            }
        }

        public static string ShowSatisfaction {
            get {
                return ResourceManager.GetString("ShowSatisfaction", resourceCulture);
            }
        }

        public static string ShowVoteForTicket {
            get {
                return ResourceManager.GetString("ShowVoteForTicket", resourceCulture);
            }
        }

        public static string ShowWelcome {
            get {
                return ResourceManager.GetString("ShowWelcome", resourceCulture);
            }
        }

        public static string TicketInvitationEndUserAndSmartUserCanSeeFullUserList {
            get {
                return ResourceManager.GetString("TicketInvitationEndUserAndSmartUserCanSeeFullUserList", resourceCulture);
            }
        }

        public static string TicketInvitationInTicketNewPage {
            get {
                return ResourceManager.GetString("TicketInvitationInTicketNewPage", resourceCulture);
            }
        }

        public static string TicketMessageAllowDelete {
            get {
                return ResourceManager.GetString("TicketMessageAllowDelete", resourceCulture);
            }
        }

        public static string TicketMessageAllowEdit {
            get {
                return ResourceManager.GetString("TicketMessageAllowEdit", resourceCulture);
            }
        }

        public static string TimeZone {
            get {
                return ResourceManager.GetString("TimeZone", resourceCulture);
            }
        }

        public static string disappear {
            get {
                return ResourceManager.GetString("disappear", resourceCulture);
            }
        }

        public static string greyout {
            get {
                return ResourceManager.GetString("greyout", resourceCulture);
            }
        }
    }
}
