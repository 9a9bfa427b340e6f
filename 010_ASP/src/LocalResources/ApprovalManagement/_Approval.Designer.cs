// The strings are in _Approval.resx beside it.
namespace LocalResources.ApprovalManagement {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class _Approval {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal _Approval() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.ApprovalManagement._Approval", typeof(_Approval).Assembly);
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

        public static string AllItems {
            get {
                return ResourceManager.GetString("AllItems", resourceCulture);
            }
        }

        public static string AllServices {
            get {
                return ResourceManager.GetString("AllServices", resourceCulture);
            }
        }

        public static string AllUsers {
            get {
                return ResourceManager.GetString("AllUsers", resourceCulture);
            }
        }

        public static string ApprovalExpiresIn {
            get {
                return ResourceManager.GetString("ApprovalExpiresIn", resourceCulture);
            }
        }

        public static string ApprovalProcess {
            get {
                return ResourceManager.GetString("ApprovalProcess", resourceCulture);
            }
        }

        public static string AtLeastOneUser {
            get {
                return ResourceManager.GetString("AtLeastOneUser", resourceCulture);
            }
        }

        public static string BlankAllServices {
            get {
                return ResourceManager.GetString("BlankAllServices", resourceCulture);
            }
        }

        public static string BlankOrZero {
            get {
                return ResourceManager.GetString("BlankOrZero", resourceCulture);
            }
        }

        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }

        public static string DropDownList {
            get {
                return ResourceManager.GetString("DropDownList", resourceCulture);
            }
        }

        public static string Form {
            get {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }

        public static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }

        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }

        public static string MoreThan {
            get {
                return ResourceManager.GetString("MoreThan", resourceCulture);
            }
        }

        public static string NoApproval {
            get {
                return ResourceManager.GetString("NoApproval", resourceCulture);
            }
        }

        public static string RemoveAllItemToCancelOrder {
            get {
                return ResourceManager.GetString("RemoveAllItemToCancelOrder", resourceCulture);
            }
        }

        public static string RemoveAllUsersAndToCancelOrder {
            get {
                return ResourceManager.GetString("RemoveAllUsersAndToCancelOrder", resourceCulture);
            }
        }

        public static string RemoveAllWorkPositionAndToCancelOrder {
            get {
                return ResourceManager.GetString("RemoveAllWorkPositionAndToCancelOrder", resourceCulture);
            }
        }

        public static string TicketType {
            get {
                return ResourceManager.GetString("TicketType", resourceCulture);
            }
        }

        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }

        public static string UsersConsecutively {
            get {
                return ResourceManager.GetString("UsersConsecutively", resourceCulture);
            }
        }

        public static string WhenApproved {
            get {
                return ResourceManager.GetString("WhenApproved", resourceCulture);
            }
        }

        public static string WhenSequentialModeDependingOnOrder {
            get {
                return ResourceManager.GetString("WhenSequentialModeDependingOnOrder", resourceCulture);
            }
        }

        public static string WhenSequentialModeDependingOnOrderUser {
            get {
                return ResourceManager.GetString("WhenSequentialModeDependingOnOrderUser", resourceCulture);
            }
        }

        public static string WhenSequentialModeDependingOnOrderWorkPosition {
            get {
                return ResourceManager.GetString("WhenSequentialModeDependingOnOrderWorkPosition", resourceCulture);
            }
        }

        public static string WhoApprove {
            get {
                return ResourceManager.GetString("WhoApprove", resourceCulture);
            }
        }

        public static string WorkPositionInInventarSequential {
            get {
                return ResourceManager.GetString("WorkPositionInInventarSequential", resourceCulture);
            }
        }

        public static string WorkPositionSequential {
            get {
                return ResourceManager.GetString("WorkPositionSequential", resourceCulture);
            }
        }
    }
}
