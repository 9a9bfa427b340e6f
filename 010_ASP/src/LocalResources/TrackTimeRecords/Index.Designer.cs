// Written from the properties its callers read (the views); the strings are in Index.resx beside it.
namespace LocalResources.TrackTimeRecords {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Index {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Index() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.TrackTimeRecords.Index", typeof(Index).Assembly);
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

        public static string Activities {
            get {
                return ResourceManager.GetString("Activities", resourceCulture);
            }
        }

        public static string Activity {
            get {
                return ResourceManager.GetString("Activity", resourceCulture);
            }
        }

        public static string ActivityIsRequired {
            get {
                return ResourceManager.GetString("ActivityIsRequired", resourceCulture);
            }
        }

        public static string AllTimeRecords {
            get {
                return ResourceManager.GetString("AllTimeRecords", resourceCulture);
            }
        }

        public static string AllTimeRecordsAreSelected {
            get {
                return ResourceManager.GetString("AllTimeRecordsAreSelected", resourceCulture);
            }
        }

        public static string Approval {
            get {
                return ResourceManager.GetString("Approval", resourceCulture);
            }
        }

        public static string Approved {
            get {
                return ResourceManager.GetString("Approved", resourceCulture);
            }
        }

        public static string BulkActions {
            get {
                return ResourceManager.GetString("BulkActions", resourceCulture);
            }
        }

        public static string CancelSelection {
            get {
                return ResourceManager.GetString("CancelSelection", resourceCulture);
            }
        }

        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }

        public static string Csv {
            get {
                return ResourceManager.GetString("Csv", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string DeleteTimeRecords {
            get {
                return ResourceManager.GetString("DeleteTimeRecords", resourceCulture);
            }
        }

        public static string DoYouReallyWantToDeleteTimeRecords {
            get {
                return ResourceManager.GetString("DoYouReallyWantToDeleteTimeRecords", resourceCulture);
            }
        }

        public static string GroupBy {
            get {
                return ResourceManager.GetString("GroupBy", resourceCulture);
            }
        }

        public static string InvoiceSeason {
            get {
                return ResourceManager.GetString("InvoiceSeason", resourceCulture);
            }
        }

        public static string Invoicing {
            get {
                return ResourceManager.GetString("Invoicing", resourceCulture);
            }
        }

        public static string ItIsNotPossibleToTransferActivities {
            get {
                return ResourceManager.GetString("ItIsNotPossibleToTransferActivities", resourceCulture);
            }
        }

        public static string MyTimeRecords {
            get {
                return ResourceManager.GetString("MyTimeRecords", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string NotApproved {
            get {
                return ResourceManager.GetString("NotApproved", resourceCulture);
            }
        }

        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }

        public static string OperatorIsRequired {
            get {
                return ResourceManager.GetString("OperatorIsRequired", resourceCulture);
            }
        }

        public static string Pdf {
            get {
                return ResourceManager.GetString("Pdf", resourceCulture);
            }
        }

        public static string PrintTemplate {
            get {
                return ResourceManager.GetString("PrintTemplate", resourceCulture);
            }
        }

        public static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }

        public static string Projects {
            get {
                return ResourceManager.GetString("Projects", resourceCulture);
            }
        }

        public static string SelectAllTimeRecords {
            get {
                return ResourceManager.GetString("SelectAllTimeRecords", resourceCulture);
            }
        }

        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }

        public static string SetActivity {
            get {
                return ResourceManager.GetString("SetActivity", resourceCulture);
            }
        }

        public static string SetApproval {
            get {
                return ResourceManager.GetString("SetApproval", resourceCulture);
            }
        }

        public static string SetCompany {
            get {
                return ResourceManager.GetString("SetCompany", resourceCulture);
            }
        }

        public static string SetInvoicing {
            get {
                return ResourceManager.GetString("SetInvoicing", resourceCulture);
            }
        }

        public static string SetOperator {
            get {
                return ResourceManager.GetString("SetOperator", resourceCulture);
            }
        }

        public static string SetProject {
            get {
                return ResourceManager.GetString("SetProject", resourceCulture);
            }
        }

        public static string ShowHide {
            get {
                return ResourceManager.GetString("ShowHide", resourceCulture);
            }
        }

        public static string Summation {
            get {
                return ResourceManager.GetString("Summation", resourceCulture);
            }
        }

        public static string TheseStatementsAreADifferentTypeOfActivity {
            get {
                return ResourceManager.GetString("TheseStatementsAreADifferentTypeOfActivity", resourceCulture);
            }
        }

        public static string Ticket {
            get {
                return ResourceManager.GetString("Ticket", resourceCulture);
            }
        }

        public static string TicketId {
            get {
                return ResourceManager.GetString("TicketId", resourceCulture);
            }
        }

        public static string TimeRecords {
            get {
                return ResourceManager.GetString("TimeRecords", resourceCulture);
            }
        }

        public static string Timespan {
            get {
                return ResourceManager.GetString("Timespan", resourceCulture);
            }
        }

        public static string Totally {
            get {
                return ResourceManager.GetString("Totally", resourceCulture);
            }
        }
    }
}
