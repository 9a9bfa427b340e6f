// The strings are in Edit.resx beside it.
namespace LocalResources.Customer {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Edit {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Edit() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Customer.Edit", typeof(Edit).Assembly);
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

        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        public static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }

        public static string AddDescription {
            get {
                return ResourceManager.GetString("AddDescription", resourceCulture);
            }
        }

        public static string AddExistingUser {
            get {
                return ResourceManager.GetString("AddExistingUser", resourceCulture);
            }
        }

        public static string AddFiles {
            get {
                return ResourceManager.GetString("AddFiles", resourceCulture);
            }
        }

        public static string AddUser {
            get {
                return ResourceManager.GetString("AddUser", resourceCulture);
            }
        }

        public static string AreShown {
            get {
                return ResourceManager.GetString("AreShown", resourceCulture);
            }
        }

        public static string Attachments {
            get {
                return ResourceManager.GetString("Attachments", resourceCulture);
            }
        }

        public static string CanAccessOthersTickets {
            get {
                return ResourceManager.GetString("CanAccessOthersTickets", resourceCulture);
            }
        }

        public static string CanManageOthersTickets {
            get {
                return ResourceManager.GetString("CanManageOthersTickets", resourceCulture);
            }
        }

        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }

        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }

        public static string CreatedDate {
            get {
                return ResourceManager.GetString("CreatedDate", resourceCulture);
            }
        }

        public static string CreateNewUser {
            get {
                return ResourceManager.GetString("CreateNewUser", resourceCulture);
            }
        }

        public static string DateAdd {
            get {
                return ResourceManager.GetString("DateAdd", resourceCulture);
            }
        }

        public static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }

        public static string DeleteAttachment {
            get {
                return ResourceManager.GetString("DeleteAttachment", resourceCulture);
            }
        }

        public static string DeleteDescription {
            get {
                return ResourceManager.GetString("DeleteDescription", resourceCulture);
            }
        }

        public static string Descriptions {
            get {
                return ResourceManager.GetString("Descriptions", resourceCulture);
            }
        }

        public static string DoYouWantRemoveUserFromCustomer {
            get {
                return ResourceManager.GetString("DoYouWantRemoveUserFromCustomer", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string Events {
            get {
                return ResourceManager.GetString("Events", resourceCulture);
            }
        }

        public static string ExportToPdf {
            get {
                return ResourceManager.GetString("ExportToPdf", resourceCulture);
            }
        }

        public static string FullName {
            get {
                return ResourceManager.GetString("FullName", resourceCulture);
            }
        }

        public static string Groups {
            get {
                return ResourceManager.GetString("Groups", resourceCulture);
            }
        }

        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }

        public static string InactiveCustomerCanSubmitRequests {
            get {
                return ResourceManager.GetString("InactiveCustomerCanSubmitRequests", resourceCulture);
            }
        }

        public static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }

        public static string Logo {
            get {
                return ResourceManager.GetString("Logo", resourceCulture);
            }
        }

        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }

        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }

        public static string RemoveUserFromCustomer {
            get {
                return ResourceManager.GetString("RemoveUserFromCustomer", resourceCulture);
            }
        }

        public static string SelectAPictureOnYourDisk {
            get {
                return ResourceManager.GetString("SelectAPictureOnYourDisk", resourceCulture);
            }
        }

        public static string Solver {
            get {
                return ResourceManager.GetString("Solver", resourceCulture);
            }
        }

        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }

        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }

        public static string Submitter {
            get {
                return ResourceManager.GetString("Submitter", resourceCulture);
            }
        }

        public static string SubmitterFullName {
            get {
                return ResourceManager.GetString("SubmitterFullName", resourceCulture);
            }
        }

        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }

        public static string TheFileIsTooLarge {
            get {
                return ResourceManager.GetString("TheFileIsTooLarge", resourceCulture);
            }
        }

        public static string ThereIsNoAttachments {
            get {
                return ResourceManager.GetString("ThereIsNoAttachments", resourceCulture);
            }
        }

        public static string ThereIsNoDescriptions {
            get {
                return ResourceManager.GetString("ThereIsNoDescriptions", resourceCulture);
            }
        }

        public static string ThereIsNoTickets {
            get {
                return ResourceManager.GetString("ThereIsNoTickets", resourceCulture);
            }
        }

        public static string ThereIsNoUsers {
            get {
                return ResourceManager.GetString("ThereIsNoUsers", resourceCulture);
            }
        }

        public static string ThisAttachmentWillBeDeleted {
            get {
                return ResourceManager.GetString("ThisAttachmentWillBeDeleted", resourceCulture);
            }
        }

        public static string ThisDescriptionWillBeDeleted {
            get {
                return ResourceManager.GetString("ThisDescriptionWillBeDeleted", resourceCulture);
            }
        }

        public static string Tickets {
            get {
                return ResourceManager.GetString("Tickets", resourceCulture);
            }
        }

        public static string TicketType {
            get {
                return ResourceManager.GetString("TicketType", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }

        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }

        public static string WithoutSolver {
            get {
                return ResourceManager.GetString("WithoutSolver", resourceCulture);
            }
        }

        public static string YouCanNotAccessRequest {
            get {
                return ResourceManager.GetString("YouCanNotAccessRequest", resourceCulture);
            }
        }

        public static string YouDidNotChooseAnyFile {
            get {
                return ResourceManager.GetString("YouDidNotChooseAnyFile", resourceCulture);
            }
        }

        public static string YouDoNotHaveAccessToAllUsersTickets {
            get {
                return ResourceManager.GetString("YouDoNotHaveAccessToAllUsersTickets", resourceCulture);
            }
        }

        public static string YouMustFillInText {
            get {
                return ResourceManager.GetString("YouMustFillInText", resourceCulture);
            }
        }
    }
}
