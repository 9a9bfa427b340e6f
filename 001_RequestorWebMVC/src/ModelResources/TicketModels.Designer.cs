// The strings are in TicketModels.resx beside it.
namespace ModelResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TicketModels {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TicketModels() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ModelResources.TicketModels", typeof(TicketModels).Assembly);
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

        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }

        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }

        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        public static string DescriptionRequired {
            get {
                return ResourceManager.GetString("DescriptionRequired", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string NoCustomerSelected {
            get {
                return ResourceManager.GetString("NoCustomerSelected", resourceCulture);
            }
        }

        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }

        public static string Personally {
            get {
                return ResourceManager.GetString("Personally", resourceCulture);
            }
        }

        public static string PhoneCall {
            get {
                return ResourceManager.GetString("PhoneCall", resourceCulture);
            }
        }

        public static string PrepareKnowledgeBaseArticle {
            get {
                return ResourceManager.GetString("PrepareKnowledgeBaseArticle", resourceCulture);
            }
        }

        public static string Resolution {
            get {
                return ResourceManager.GetString("Resolution", resourceCulture);
            }
        }

        public static string Rfc {
            get {
                return ResourceManager.GetString("Rfc", resourceCulture);
            }
        }

        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }

        public static string ServiceRequired {
            get {
                return ResourceManager.GetString("ServiceRequired", resourceCulture);
            }
        }

        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }

        public static string SubjectRequired {
            get {
                return ResourceManager.GetString("SubjectRequired", resourceCulture);
            }
        }

        public static string SubmitterRequired {
            get {
                return ResourceManager.GetString("SubmitterRequired", resourceCulture);
            }
        }

        public static string TicketInvitationForUsers {
            get {
                return ResourceManager.GetString("TicketInvitationForUsers", resourceCulture);
            }
        }

        public static string TicketSource {
            get {
                return ResourceManager.GetString("TicketSource", resourceCulture);
            }
        }

        public static string TrackTimeRecordDescriptionRequired {
            get {
                return ResourceManager.GetString("TrackTimeRecordDescriptionRequired", resourceCulture);
            }
        }

        public static string TrackTimeRecordDurationCorrectFormat {
            get {
                return ResourceManager.GetString("TrackTimeRecordDurationCorrectFormat", resourceCulture);
            }
        }

        public static string TrackTimeRecordDurationRequired {
            get {
                return ResourceManager.GetString("TrackTimeRecordDurationRequired", resourceCulture);
            }
        }
    }
}
