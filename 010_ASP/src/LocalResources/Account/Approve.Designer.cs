// The strings are in Approve.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Approve {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Approve() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account.Approve", typeof(Approve).Assembly);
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

        public static string ApproveMarked {
            get {
                return ResourceManager.GetString("ApproveMarked", resourceCulture);
            }
        }

        public static string ApproveTitle {
            get {
                return ResourceManager.GetString("ApproveTitle", resourceCulture);
            }
        }

        public static string ApproveUser {
            get {
                return ResourceManager.GetString("ApproveUser", resourceCulture);
            }
        }

        public static string ApproveUsers {
            get {
                return ResourceManager.GetString("ApproveUsers", resourceCulture);
            }
        }

        public static string DeleteMarked {
            get {
                return ResourceManager.GetString("DeleteMarked", resourceCulture);
            }
        }

        public static string DeleteRequest {
            get {
                return ResourceManager.GetString("DeleteRequest", resourceCulture);
            }
        }

        public static string DeleteRequests {
            get {
                return ResourceManager.GetString("DeleteRequests", resourceCulture);
            }
        }

        public static string DoYouReallyWantToApproveUsers {
            get {
                return ResourceManager.GetString("DoYouReallyWantToApproveUsers", resourceCulture);
            }
        }

        public static string DoYouReallyWantToDeleteRequest {
            get {
                return ResourceManager.GetString("DoYouReallyWantToDeleteRequest", resourceCulture);
            }
        }

        public static string DoYouReallyWantToDeleteRequests {
            get {
                return ResourceManager.GetString("DoYouReallyWantToDeleteRequests", resourceCulture);
            }
        }

        public static string DoYouReallyWantToRejectUser {
            get {
                return ResourceManager.GetString("DoYouReallyWantToRejectUser", resourceCulture);
            }
        }

        public static string DoYouReallyWantToRejectUsers {
            get {
                return ResourceManager.GetString("DoYouReallyWantToRejectUsers", resourceCulture);
            }
        }

        public static string EmailInvitationsWillBeSent {
            get {
                return ResourceManager.GetString("EmailInvitationsWillBeSent", resourceCulture);
            }
        }

        public static string RejectMarked {
            get {
                return ResourceManager.GetString("RejectMarked", resourceCulture);
            }
        }

        public static string RejectUser {
            get {
                return ResourceManager.GetString("RejectUser", resourceCulture);
            }
        }

        public static string RejectUsers {
            get {
                return ResourceManager.GetString("RejectUsers", resourceCulture);
            }
        }
    }
}
