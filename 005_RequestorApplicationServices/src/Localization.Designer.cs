namespace Requestor.Application.Services {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Localization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Localization() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Requestor.Application.Services.Localization", typeof(Localization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Answer1 {
            get {
                return ResourceManager.GetString("Answer1", resourceCulture);
            }
        }
        
        internal static string Answer2 {
            get {
                return ResourceManager.GetString("Answer2", resourceCulture);
            }
        }
        
        internal static string Answer3 {
            get {
                return ResourceManager.GetString("Answer3", resourceCulture);
            }
        }
        
        internal static string ApprovalDenied {
            get {
                return ResourceManager.GetString("ApprovalDenied", resourceCulture);
            }
        }
        
        internal static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        internal static string CreationTimeMustBeLessThanClosureTime {
            get {
                return ResourceManager.GetString("CreationTimeMustBeLessThanClosureTime", resourceCulture);
            }
        }
        
        internal static string CreationTimeMustBeLessThanResolutionTime {
            get {
                return ResourceManager.GetString("CreationTimeMustBeLessThanResolutionTime", resourceCulture);
            }
        }
        
        internal static string CustomAnswer {
            get {
                return ResourceManager.GetString("CustomAnswer", resourceCulture);
            }
        }
        
        internal static string CustomerDoesNotExist {
            get {
                return ResourceManager.GetString("CustomerDoesNotExist", resourceCulture);
            }
        }
        
        internal static string CustomFieldMustBeDate {
            get {
                return ResourceManager.GetString("CustomFieldMustBeDate", resourceCulture);
            }
        }
        
        internal static string CustomFieldMustBeDecimal {
            get {
                return ResourceManager.GetString("CustomFieldMustBeDecimal", resourceCulture);
            }
        }
        
        internal static string CustomFieldMustBeInteger {
            get {
                return ResourceManager.GetString("CustomFieldMustBeInteger", resourceCulture);
            }
        }
        
        internal static string CustomFieldMustBeRegularValid {
            get {
                return ResourceManager.GetString("CustomFieldMustBeRegularValid", resourceCulture);
            }
        }
        
        internal static string CustomFieldMustBeTime {
            get {
                return ResourceManager.GetString("CustomFieldMustBeTime", resourceCulture);
            }
        }
        
        internal static string CustomFieldRequired {
            get {
                return ResourceManager.GetString("CustomFieldRequired", resourceCulture);
            }
        }
        
        internal static string DelayDuring24h {
            get {
                return ResourceManager.GetString("DelayDuring24h", resourceCulture);
            }
        }
        
        internal static string Delayed {
            get {
                return ResourceManager.GetString("Delayed", resourceCulture);
            }
        }
        
        internal static string DepartmentDeleteRoot {
            get {
                return ResourceManager.GetString("DepartmentDeleteRoot", resourceCulture);
            }
        }
        
        internal static string DepartmentDeleteSubnodes {
            get {
                return ResourceManager.GetString("DepartmentDeleteSubnodes", resourceCulture);
            }
        }
        
        internal static string InProgress {
            get {
                return ResourceManager.GetString("InProgress", resourceCulture);
            }
        }
        
        internal static string Mine {
            get {
                return ResourceManager.GetString("Mine", resourceCulture);
            }
        }
        
        internal static string NoCustomer {
            get {
                return ResourceManager.GetString("NoCustomer", resourceCulture);
            }
        }
        
        internal static string NoService {
            get {
                return ResourceManager.GetString("NoService", resourceCulture);
            }
        }
        
        internal static string OnTime {
            get {
                return ResourceManager.GetString("OnTime", resourceCulture);
            }
        }
        
        internal static string Others {
            get {
                return ResourceManager.GetString("Others", resourceCulture);
            }
        }
        
        internal static string OthersOnAverage {
            get {
                return ResourceManager.GetString("OthersOnAverage", resourceCulture);
            }
        }
        
        internal static string ResolutionTimeMustBeGreaterThanCreationTime {
            get {
                return ResourceManager.GetString("ResolutionTimeMustBeGreaterThanCreationTime", resourceCulture);
            }
        }
        
        internal static string ResolutionTimeMustBeLessThanClosureTime {
            get {
                return ResourceManager.GetString("ResolutionTimeMustBeLessThanClosureTime", resourceCulture);
            }
        }
        
        internal static string ServiceDeleteLast {
            get {
                return ResourceManager.GetString("ServiceDeleteLast", resourceCulture);
            }
        }
        
        internal static string ServiceDeleteTickets {
            get {
                return ResourceManager.GetString("ServiceDeleteTickets", resourceCulture);
            }
        }
        
        internal static string StartSolvingTimeMustBeGreaterThanCreationTime {
            get {
                return ResourceManager.GetString("StartSolvingTimeMustBeGreaterThanCreationTime", resourceCulture);
            }
        }
        
        internal static string StartSolvingTimeMustBeLessThanClosureTime {
            get {
                return ResourceManager.GetString("StartSolvingTimeMustBeLessThanClosureTime", resourceCulture);
            }
        }
        
        internal static string StartSolvingTimeMustBeLessThanResolutionTime {
            get {
                return ResourceManager.GetString("StartSolvingTimeMustBeLessThanResolutionTime", resourceCulture);
            }
        }
        
        internal static string SurveyBody {
            get {
                return ResourceManager.GetString("SurveyBody", resourceCulture);
            }
        }
        
        internal static string SurveyName {
            get {
                return ResourceManager.GetString("SurveyName", resourceCulture);
            }
        }
        
        internal static string SurveySubject {
            get {
                return ResourceManager.GetString("SurveySubject", resourceCulture);
            }
        }
        
        internal static string ThankYouForCompletingTheSurvey {
            get {
                return ResourceManager.GetString("ThankYouForCompletingTheSurvey", resourceCulture);
            }
        }
        
        internal static string TicketHasNoResolutionTime {
            get {
                return ResourceManager.GetString("TicketHasNoResolutionTime", resourceCulture);
            }
        }
        
        internal static string TicketHasNoStartSolvingTime {
            get {
                return ResourceManager.GetString("TicketHasNoStartSolvingTime", resourceCulture);
            }
        }
        
        internal static string Total {
            get {
                return ResourceManager.GetString("Total", resourceCulture);
            }
        }
        
        internal static string Unassigned {
            get {
                return ResourceManager.GetString("Unassigned", resourceCulture);
            }
        }
        
        internal static string UserHasMoreThanTwoCustomers {
            get {
                return ResourceManager.GetString("UserHasMoreThanTwoCustomers", resourceCulture);
            }
        }
        
        internal static string WithoutCustomer {
            get {
                return ResourceManager.GetString("WithoutCustomer", resourceCulture);
            }
        }
        
        internal static string WithoutFolder {
            get {
                return ResourceManager.GetString("WithoutFolder", resourceCulture);
            }
        }
        
        internal static string WithoutService {
            get {
                return ResourceManager.GetString("WithoutService", resourceCulture);
            }
        }
        
        internal static string YouDidNotSendAnyData {
            get {
                return ResourceManager.GetString("YouDidNotSendAnyData", resourceCulture);
            }
        }
    }
}
