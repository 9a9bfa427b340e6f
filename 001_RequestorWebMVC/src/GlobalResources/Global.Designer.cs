// The strings are in Global.resx beside it.
namespace GlobalResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Global {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Global() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GlobalResources.Global", typeof(Global).Assembly);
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

        public static string Access {
            get {
                return ResourceManager.GetString("Access", resourceCulture);
            }
        }

        public static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }

        public static string Activate {
            get {
                return ResourceManager.GetString("Activate", resourceCulture);
            }
        }

        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }

        public static string AddItem {
            get {
                return ResourceManager.GetString("AddItem", resourceCulture);
            }
        }

        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }

        public static string Annul {
            get {
                return ResourceManager.GetString("Annul", resourceCulture);
            }
        }

        public static string AttachFiles {
            get {
                return ResourceManager.GetString("AttachFiles", resourceCulture);
            }
        }

        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }

        public static string BackToTheTicket {
            get {
                return ResourceManager.GetString("BackToTheTicket", resourceCulture);
            }
        }

        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }

        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }

        public static string Clone {
            get {
                return ResourceManager.GetString("Clone", resourceCulture);
            }
        }

        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }

        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }

        public static string CustomerGroups {
            get {
                return ResourceManager.GetString("CustomerGroups", resourceCulture);
            }
        }

        public static string Customers {
            get {
                return ResourceManager.GetString("Customers", resourceCulture);
            }
        }

        public static string Deactivate {
            get {
                return ResourceManager.GetString("Deactivate", resourceCulture);
            }
        }

        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }

        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }

        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }

        public static string Detail {
            get {
                return ResourceManager.GetString("Detail", resourceCulture);
            }
        }

        public static string DisabledBig {
            get {
                return ResourceManager.GetString("DisabledBig", resourceCulture);
            }
        }

        public static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }

        public static string DropFilesOrPrefix {
            get {
                return ResourceManager.GetString("DropFilesOrPrefix", resourceCulture);
            }
        }

        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        public static string EnabledBig {
            get {
                return ResourceManager.GetString("EnabledBig", resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        public static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }

        public static string Impact {
            get {
                return ResourceManager.GetString("Impact", resourceCulture);
            }
        }

        public static string InternalGroups {
            get {
                return ResourceManager.GetString("InternalGroups", resourceCulture);
            }
        }

        public static string Inventory {
            get {
                return ResourceManager.GetString("Inventory", resourceCulture);
            }
        }

        public static string Invite {
            get {
                return ResourceManager.GetString("Invite", resourceCulture);
            }
        }

        public static string JulyThreeLetter {
            get {
                return ResourceManager.GetString("JulyThreeLetter", resourceCulture);
            }
        }

        public static string JuneThreeLetter {
            get {
                return ResourceManager.GetString("JuneThreeLetter", resourceCulture);
            }
        }

        public static string Legend {
            get {
                return ResourceManager.GetString("Legend", resourceCulture);
            }
        }

        public static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }

        public static string Move {
            get {
                return ResourceManager.GetString("Move", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }

        public static string NoAttachementRuntimeFound {
            get {
                return ResourceManager.GetString("NoAttachementRuntimeFound", resourceCulture);
            }
        }

        public static string NoBig {
            get {
                return ResourceManager.GetString("NoBig", resourceCulture);
            }
        }

        public static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }

        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }

        public static string NumberOfRecords {
            get {
                return ResourceManager.GetString("NumberOfRecords", resourceCulture);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        public static string OperatorGroup {
            get {
                return ResourceManager.GetString("OperatorGroup", resourceCulture);
            }
        }

        public static string OperatorGroups {
            get {
                return ResourceManager.GetString("OperatorGroups", resourceCulture);
            }
        }

        public static string Ownner {
            get {
                return ResourceManager.GetString("Ownner", resourceCulture);
            }
        }

        public static string PleaseSelect {
            get {
                return ResourceManager.GetString("PleaseSelect", resourceCulture);
            }
        }

        public static string Preview {
            get {
                return ResourceManager.GetString("Preview", resourceCulture);
            }
        }

        public static string Previous {
            get {
                return ResourceManager.GetString("Previous", resourceCulture);
            }
        }

        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }

        public static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }

        public static string RemoveItem {
            get {
                return ResourceManager.GetString("RemoveItem", resourceCulture);
            }
        }

        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }

        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        public static string SaveAndApply {
            get {
                return ResourceManager.GetString("SaveAndApply", resourceCulture);
            }
        }

        public static string SaveAndBactkToTheTicket {
            get {
                return ResourceManager.GetString("SaveAndBactkToTheTicket", resourceCulture);
            }
        }

        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }

        public static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }

        public static string Send {
            get {
                return ResourceManager.GetString("Send", resourceCulture);
            }
        }

        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }

        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static string Share {
            get {
                return ResourceManager.GetString("Share", resourceCulture);
            }
        }

        public static string Show {
            get {
                return ResourceManager.GetString("Show", resourceCulture);
            }
        }

        public static string SuccessfullyDeleted {
            get {
                return ResourceManager.GetString("SuccessfullyDeleted", resourceCulture);
            }
        }

        public static string SuccessfullySaved {
            get {
                return ResourceManager.GetString("SuccessfullySaved", resourceCulture);
            }
        }

        public static string TechnicalContact {
            get {
                return ResourceManager.GetString("TechnicalContact", resourceCulture);
            }
        }

        public static string TicketBig {
            get {
                return ResourceManager.GetString("TicketBig", resourceCulture);
            }
        }

        public static string UnverifiedEmail {
            get {
                return ResourceManager.GetString("UnverifiedEmail", resourceCulture);
            }
        }

        public static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }

        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }

        public static string Upload {
            get {
                return ResourceManager.GetString("Upload", resourceCulture);
            }
        }

        public static string Urgency {
            get {
                return ResourceManager.GetString("Urgency", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        public static string WithoutOperator {
            get {
                return ResourceManager.GetString("WithoutOperator", resourceCulture);
            }
        }

        public static string WithoutSpecialist {
            get {
                return ResourceManager.GetString("WithoutSpecialist", resourceCulture);
            }
        }

        public static string YesBig {
            get {
                return ResourceManager.GetString("YesBig", resourceCulture);
            }
        }

        public static string and {
            get {
                return ResourceManager.GetString("and", resourceCulture);
            }
        }

        public static string asax {
            get {
                return ResourceManager.GetString("asax", resourceCulture);
            }
        }

        public static string disabled {
            get {
                return ResourceManager.GetString("disabled", resourceCulture);
            }
        }

        public static string enabled {
            get {
                return ResourceManager.GetString("enabled", resourceCulture);
            }
        }

        public static string forExampleShort {
            get {
                return ResourceManager.GetString("forExampleShort", resourceCulture);
            }
        }

        public static string group {
            get {
                return ResourceManager.GetString("group", resourceCulture);
            }
        }

        public static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }

        public static string until {
            get {
                return ResourceManager.GetString("until", resourceCulture);
            }
        }

        public static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
    }
}
