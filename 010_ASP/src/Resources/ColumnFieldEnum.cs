#pragma warning disable 1591

namespace Resources {
    
    
    /// <summary>
    ///  Texty pouzite v sestavach a grafech 
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ColumnFieldEnum {
        
        /// <summary>
        /// Shared by every property of this class. It stays null until ResourceManager is first
        /// read and is never reset afterwards, so the base name and assembly chosen at that moment
        /// serve all later lookups.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to each GetString call. It starts null and is static, so one assignment
        /// changes the language for every caller in the process, not only for the current request
        /// or thread, until it is set again.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is empty and nothing in the class needs an instance, since every member
        /// is static; the attribute only silences the code analysis rule about uncalled private
        /// code.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ColumnFieldEnum() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // There is no lock here, so two threads arriving together may each build a
                // manager, and the one whose assignment runs last is kept; both are built from the
                // same base name and assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's manifest name, namespace
                    // plus file name without culture or extension. If no neutral resources exist
                    // under that name in this assembly, later GetString calls throw
                    // MissingManifestResourceException instead of returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.ColumnFieldEnum", typeof(ColumnFieldEnum).Assembly);
                    // The new instance is held in a local and assigned to the field only after its
                    // constructor has returned.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Null unless a caller has assigned a culture, and a null here is what makes
                // lookups follow the thread's CurrentUICulture.
                return resourceCulture;
            }
            set {
                // Accepts null, which restores thread-based lookup. No validation or locking
                // happens, and the new value is used on the very next property read because this
                // class caches no text.
                resourceCulture = value;
            }
        }
        
        public static string ApprovalBeginToSolve {
            get {
                // Each read does a fresh lookup. Example: with Culture null and the thread's
                // CurrentUICulture set to de-DE, the manager tries the de-DE resources, then de,
                // then the neutral ones, and returns the first ApprovalBeginToSolve entry it
                // finds. After the first load for a culture, it reuses its cached resource set for
                // that culture.
                return ResourceManager.GetString("ApprovalBeginToSolve", resourceCulture);
            }
        }
        
        public static string ApprovalPreparationDone {
            get {
                return ResourceManager.GetString("ApprovalPreparationDone", resourceCulture);
            }
        }
        
        public static string ApprovalResolution {
            get {
                return ResourceManager.GetString("ApprovalResolution", resourceCulture);
            }
        }
        
        public static string ApprovalTesting {
            get {
                return ResourceManager.GetString("ApprovalTesting", resourceCulture);
            }
        }
        
        public static string Categories {
            get {
                // If no culture in the fallback chain has an entry with this key, GetString
                // returns null, so callers that display or format the result should expect null as
                // well as text.
                return ResourceManager.GetString("Categories", resourceCulture);
            }
        }
        
        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }
        
        public static string CreatedBefore {
            get {
                return ResourceManager.GetString("CreatedBefore", resourceCulture);
            }
        }
        
        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        public static string CustomerAndUserTags {
            get {
                return ResourceManager.GetString("CustomerAndUserTags", resourceCulture);
            }
        }
        
        public static string Deadline {
            get {
                return ResourceManager.GetString("Deadline", resourceCulture);
            }
        }
        
        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        public static string GroupByAvgTrackTime {
            get {
                // Lookup is case-sensitive by default, so the literal key must match the resource
                // entry name character for character. Renaming only the property keeps the lookup
                // working, but editing only the string breaks it.
                return ResourceManager.GetString("GroupByAvgTrackTime", resourceCulture);
            }
        }
        
        public static string GroupByCount {
            get {
                return ResourceManager.GetString("GroupByCount", resourceCulture);
            }
        }
        
        public static string GroupByCountClose {
            get {
                return ResourceManager.GetString("GroupByCountClose", resourceCulture);
            }
        }
        
        public static string GroupByCountOpen {
            get {
                return ResourceManager.GetString("GroupByCountOpen", resourceCulture);
            }
        }
        
        public static string GroupByDeadlineClose {
            get {
                return ResourceManager.GetString("GroupByDeadlineClose", resourceCulture);
            }
        }
        
        public static string GroupByDeadlineDiscusses {
            get {
                return ResourceManager.GetString("GroupByDeadlineDiscusses", resourceCulture);
            }
        }
        
        public static string GroupByDeadlineOpen {
            get {
                return ResourceManager.GetString("GroupByDeadlineOpen", resourceCulture);
            }
        }
        
        public static string GroupByDeadlineWithoutTerm {
            get {
                return ResourceManager.GetString("GroupByDeadlineWithoutTerm", resourceCulture);
            }
        }
        
        public static string GroupByMax {
            get {
                return ResourceManager.GetString("GroupByMax", resourceCulture);
            }
        }
        
        public static string GroupByMin {
            get {
                return ResourceManager.GetString("GroupByMin", resourceCulture);
            }
        }
        
        public static string GroupBySumWatchTime {
            get {
                return ResourceManager.GetString("GroupBySumWatchTime", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string LastActivityDate {
            get {
                return ResourceManager.GetString("LastActivityDate", resourceCulture);
            }
        }
        
        public static string MarkedAsSolved {
            get {
                return ResourceManager.GetString("MarkedAsSolved", resourceCulture);
            }
        }
        
        public static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        /// <summary>
        /// OperatorLastNameFirst and Operator are separate keys, so each needs its own entry per
        /// culture; a translation present for one does not fill in the other.
        /// </summary>
        public static string OperatorLastNameFirst {
            get {
                return ResourceManager.GetString("OperatorLastNameFirst", resourceCulture);
            }
        }
        
        public static string PortalPath {
            get {
                return ResourceManager.GetString("PortalPath", resourceCulture);
            }
        }
        
        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }
        
        public static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        public static string ProductsCategories {
            get {
                return ResourceManager.GetString("ProductsCategories", resourceCulture);
            }
        }
        
        public static string Progress {
            get {
                return ResourceManager.GetString("Progress", resourceCulture);
            }
        }
        
        public static string ReportedBy {
            get {
                return ResourceManager.GetString("ReportedBy", resourceCulture);
            }
        }
        
        public static string ReportedByLastNameFirst {
            get {
                return ResourceManager.GetString("ReportedByLastNameFirst", resourceCulture);
            }
        }
        
        public static string Satisfaction {
            get {
                return ResourceManager.GetString("Satisfaction", resourceCulture);
            }
        }
        
        public static string Service {
            get {
                return ResourceManager.GetString("Service", resourceCulture);
            }
        }
        
        public static string Sla {
            get {
                return ResourceManager.GetString("Sla", resourceCulture);
            }
        }
        
        public static string SlaAll {
            get {
                return ResourceManager.GetString("SlaAll", resourceCulture);
            }
        }
        
        public static string SlaBreachedCount {
            get {
                return ResourceManager.GetString("SlaBreachedCount", resourceCulture);
            }
        }
        
        public static string SlaGoalTimeOut {
            get {
                return ResourceManager.GetString("SlaGoalTimeOut", resourceCulture);
            }
        }
        
        public static string SlaInTimeCount {
            // GetString expects a string value. If the entry under this key holds another type, it
            // throws InvalidOperationException instead of converting it.
            get {
                return ResourceManager.GetString("SlaInTimeCount", resourceCulture);
            }
        }
        
        public static string SlaOverTime {
            get {
                return ResourceManager.GetString("SlaOverTime", resourceCulture);
            }
        }
        
        public static string Specialist {
            get {
                return ResourceManager.GetString("Specialist", resourceCulture);
            }
        }
        
        public static string StartedSolving {
            get {
                return ResourceManager.GetString("StartedSolving", resourceCulture);
            }
        }
        
        public static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        public static string TaskTrackTimeSum {
            get {
                return ResourceManager.GetString("TaskTrackTimeSum", resourceCulture);
            }
        }
        
        public static string TicketCountAdd {
            get {
                return ResourceManager.GetString("TicketCountAdd", resourceCulture);
            }
        }
        
        public static string TicketCountClosed {
            get {
                return ResourceManager.GetString("TicketCountClosed", resourceCulture);
            }
        }
        
        public static string TicketCountSolved {
            get {
                return ResourceManager.GetString("TicketCountSolved", resourceCulture);
            }
        }
        
        public static string TicketEscalationState {
            get {
                return ResourceManager.GetString("TicketEscalationState", resourceCulture);
            }
        }
        
        public static string TicketFirstMessage {
            get {
                return ResourceManager.GetString("TicketFirstMessage", resourceCulture);
            }
        }
        
        public static string TicketSource {
            get {
                return ResourceManager.GetString("TicketSource", resourceCulture);
            }
        }
        
        public static string TicketState {
            get {
                return ResourceManager.GetString("TicketState", resourceCulture);
            }
        }
        
        public static string TicketSummaryState {
            get {
                return ResourceManager.GetString("TicketSummaryState", resourceCulture);
            }
        }
        
        public static string TicketTags {
            get {
                return ResourceManager.GetString("TicketTags", resourceCulture);
            }
        }
        
        public static string TicketType {
            get {
                return ResourceManager.GetString("TicketType", resourceCulture);
            }
        }
        
        public static string TicketVote {
            get {
                return ResourceManager.GetString("TicketVote", resourceCulture);
            }
        }
        
        public static string TimeToClosed {
            get {
                return ResourceManager.GetString("TimeToClosed", resourceCulture);
            }
        }
        
        public static string TimeToMarkedAsSolved {
            get {
                return ResourceManager.GetString("TimeToMarkedAsSolved", resourceCulture);
            }
        }
        
        public static string TrackTimeSum {
            get {
                // Like every property above, the result depends on Culture at the moment of the
                // call, so text read once and stored elsewhere does not follow a later change of
                // Culture.
                return ResourceManager.GetString("TrackTimeSum", resourceCulture);
            }
        }
    }
}
