/*
 * Provides localized message texts as static properties, most grouped by key prefix into Change,
 * Incident, Problem, ServiceRequest and Ticket entries, all read from the resources with base name
 * Resources.TicketSysMessageResourceEnum. The first read of any property creates the shared
 * ResourceManager and stores it in a static field, and every later read reuses it. Each getter
 * passes the static Culture value, so the thread's CurrentUICulture decides the language while
 * Culture is null. Nothing beyond the manager is cached in this class, so every access performs a
 * lookup.
 */
#pragma warning disable 1591

namespace Resources {
    
    
    /// <summary>
    ///  stringy otickeckách
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TicketSysMessageResourceEnum {
        
        /// <summary>
        /// Shared by every getter in this class once set, and separate from the managers of the
        /// other resource classes, each of which loads its own resource file.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Static, so an assignment applies to all threads and requests in the process. Per-request
        /// languages work only while this stays null and each thread's CurrentUICulture is set
        /// instead.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// No instance is ever needed, since all members are static. The suppression attribute
        /// keeps code analysis from flagging the unused constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TicketSysMessageResourceEnum() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The first read creates the manager. No lock guards this, so simultaneous first
                // reads may each construct one, and the later assignment wins; both are built from
                // the same base name and assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager looks for neutral resources in this type's assembly and for
                    // culture-specific ones in satellite assemblies. Without neutral resources
                    // under this name, lookups throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.TicketSysMessageResourceEnum", typeof(TicketSysMessageResourceEnum).Assembly);
                    // The local is stored into the field only after the constructor returns.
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
                // Null by default, meaning no override is in effect; code reading this should
                // handle null.
                return resourceCulture;
            }
            set {
                // Takes effect on the next getter call, since each getter reads this field anew;
                // text already returned is not changed.
                resourceCulture = value;
            }
        }
        
        public static string ChangeAssigned {
            get {
                // Example: with Culture set to fr-FR, GetString("ChangeAssigned", fr-FR) checks
                // fr-FR, then fr, then the neutral resources, and returns the first match. With
                // Culture null, the same chain starts from the thread's CurrentUICulture. If no
                // step has the key, the result is null.
                return ResourceManager.GetString("ChangeAssigned", resourceCulture);
            }
        }
        
        public static string ChangeAssignedByAutomation {
            // The ByAutomation variants are distinct keys from their plain counterparts, so each
            // needs its own entry in every resource file. A variant without an entry yields null
            // even when the plain key has one.
            get {
                return ResourceManager.GetString("ChangeAssignedByAutomation", resourceCulture);
            }
        }
        
        public static string ChangeClosed {
            // ChangeClosed, IncidentClosed, ProblemClosed, ServiceRequestClosed and TicketClosed
            // are five unrelated keys, so translating one does not cover the others.
            get {
                return ResourceManager.GetString("ChangeClosed", resourceCulture);
            }
        }
        
        public static string ChangeImplementationAccepted {
            get {
                return ResourceManager.GetString("ChangeImplementationAccepted", resourceCulture);
            }
        }
        
        public static string ChangeImplementationFinished {
            get {
                return ResourceManager.GetString("ChangeImplementationFinished", resourceCulture);
            }
        }
        
        public static string ChangeImplementationRejected {
            get {
                return ResourceManager.GetString("ChangeImplementationRejected", resourceCulture);
            }
        }
        
        public static string ChangeImplementationStarted {
            get {
                return ResourceManager.GetString("ChangeImplementationStarted", resourceCulture);
            }
        }
        
        public static string ChangeImplementationStartedAgain {
            // The manager matches whole keys only, so this entry is unrelated to
            // ChangeImplementationStarted even though its key begins with that name.
            get {
                return ResourceManager.GetString("ChangeImplementationStartedAgain", resourceCulture);
            }
        }
        
        public static string ChangePreparationAccepted {
            get {
                return ResourceManager.GetString("ChangePreparationAccepted", resourceCulture);
            }
        }
        
        public static string ChangePreparationFinished {
            get {
                return ResourceManager.GetString("ChangePreparationFinished", resourceCulture);
            }
        }
        
        public static string ChangePreparationRejected {
            get {
                return ResourceManager.GetString("ChangePreparationRejected", resourceCulture);
            }
        }
        
        public static string ChangePreparationStarted {
            get {
                return ResourceManager.GetString("ChangePreparationStarted", resourceCulture);
            }
        }
        
        public static string ChangePreparationStartedAgain {
            get {
                return ResourceManager.GetString("ChangePreparationStartedAgain", resourceCulture);
            }
        }
        
        public static string ChangeReactivated {
            get {
                return ResourceManager.GetString("ChangeReactivated", resourceCulture);
            }
        }
        
        public static string ChangeTakenFromQueue {
            get {
                return ResourceManager.GetString("ChangeTakenFromQueue", resourceCulture);
            }
        }
        
        public static string ChangeTestAccepted {
            // ChangeTestAccepted and ChangeTestRejected read like a pair, but no code here ties
            // them together; each returns its own entry or null.
            get {
                return ResourceManager.GetString("ChangeTestAccepted", resourceCulture);
            }
        }
        
        public static string ChangeTestRejected {
            get {
                return ResourceManager.GetString("ChangeTestRejected", resourceCulture);
            }
        }
        
        public static string ConvertedFromTicket {
            // If the value stored under this key is not a string, GetString throws
            // InvalidOperationException instead of converting it.
            get {
                return ResourceManager.GetString("ConvertedFromTicket", resourceCulture);
            }
        }
        
        public static string IncidentAcceptedSolution {
            get {
                return ResourceManager.GetString("IncidentAcceptedSolution", resourceCulture);
            }
        }
        
        public static string IncidentAnalyzed {
            get {
                return ResourceManager.GetString("IncidentAnalyzed", resourceCulture);
            }
        }
        
        public static string IncidentAnalyzedAgain {
            get {
                return ResourceManager.GetString("IncidentAnalyzedAgain", resourceCulture);
            }
        }
        
        public static string IncidentAssigned {
            get {
                return ResourceManager.GetString("IncidentAssigned", resourceCulture);
            }
        }
        
        public static string IncidentAssignedByATA {
            // Keys are case-sensitive by default, so IncidentAssignedByATA must match the
            // capitalization of the entry name exactly; a differently cased entry would not be
            // found.
            get {
                return ResourceManager.GetString("IncidentAssignedByATA", resourceCulture);
            }
        }
        
        public static string IncidentAssignedByAutomation {
            get {
                return ResourceManager.GetString("IncidentAssignedByAutomation", resourceCulture);
            }
        }
        
        public static string IncidentCanceledPostponement {
            get {
                return ResourceManager.GetString("IncidentCanceledPostponement", resourceCulture);
            }
        }
        
        public static string IncidentCanceledPostponementByAutomation {
            // Long keys get no special handling. The literal must equal the entry name in full,
            // and editing only the literal breaks the lookup while renaming only the property does
            // not.
            get {
                return ResourceManager.GetString("IncidentCanceledPostponementByAutomation", resourceCulture);
            }
        }
        
        public static string IncidentClosed {
            get {
                return ResourceManager.GetString("IncidentClosed", resourceCulture);
            }
        }
        
        public static string IncidentCompleted {
            get {
                return ResourceManager.GetString("IncidentCompleted", resourceCulture);
            }
        }
        
        public static string IncidentConfirmedAssigning {
            // When Culture is null, the text follows the calling thread's UI culture, so two
            // concurrent callers of this getter can receive different languages.
            get {
                return ResourceManager.GetString("IncidentConfirmedAssigning", resourceCulture);
            }
        }
        
        public static string IncidentConfirmedCompletion {
            get {
                return ResourceManager.GetString("IncidentConfirmedCompletion", resourceCulture);
            }
        }
        
        public static string IncidentFinishedFunctionEscalation {
            get {
                return ResourceManager.GetString("IncidentFinishedFunctionEscalation", resourceCulture);
            }
        }
        
        public static string IncidentFinishedSolution {
            get {
                return ResourceManager.GetString("IncidentFinishedSolution", resourceCulture);
            }
        }
        
        public static string IncidentFunctionEscalated {
            get {
                return ResourceManager.GetString("IncidentFunctionEscalated", resourceCulture);
            }
        }
        
        public static string IncidentFunctionEscalatedTakenFromQueue {
            // Every access repeats the lookup, though after the first load for a culture the
            // manager answers later lookups from its cached resource set for that culture.
            get {
                return ResourceManager.GetString("IncidentFunctionEscalatedTakenFromQueue", resourceCulture);
            }
        }
        
        public static string IncidentPostponed {
            get {
                return ResourceManager.GetString("IncidentPostponed", resourceCulture);
            }
        }
        
        public static string IncidentReactivated {
            get {
                return ResourceManager.GetString("IncidentReactivated", resourceCulture);
            }
        }
        
        public static string IncidentRefusedAssigning {
            get {
                return ResourceManager.GetString("IncidentRefusedAssigning", resourceCulture);
            }
        }
        
        public static string IncidentRefusedSolution {
            get {
                return ResourceManager.GetString("IncidentRefusedSolution", resourceCulture);
            }
        }
        
        public static string IncidentSuspended {
            get {
                return ResourceManager.GetString("IncidentSuspended", resourceCulture);
            }
        }
        
        public static string IncidentTakenFromQueue {
            get {
                return ResourceManager.GetString("IncidentTakenFromQueue", resourceCulture);
            }
        }
        
        public static string ProblemAcceptedReason {
            // Problem keys are independent of the Incident and ServiceRequest keys with similar
            // endings; each group has its own entries and its own translations.
            get {
                return ResourceManager.GetString("ProblemAcceptedReason", resourceCulture);
            }
        }
        
        public static string ProblemAssigned {
            get {
                return ResourceManager.GetString("ProblemAssigned", resourceCulture);
            }
        }
        
        public static string ProblemAssignedByAutomation {
            get {
                return ResourceManager.GetString("ProblemAssignedByAutomation", resourceCulture);
            }
        }
        
        public static string ProblemCanceledPostponement {
            get {
                return ResourceManager.GetString("ProblemCanceledPostponement", resourceCulture);
            }
        }
        
        public static string ProblemCanceledPostponementByAutomation {
            // Each ByAutomation getter in the Incident, Problem and ServiceRequest groups mirrors
            // a plain getter with the same stem, so each such pair needs two resource entries.
            get {
                return ResourceManager.GetString("ProblemCanceledPostponementByAutomation", resourceCulture);
            }
        }
        
        public static string ProblemClosed {
            get {
                return ResourceManager.GetString("ProblemClosed", resourceCulture);
            }
        }
        
        public static string ProblemCreatedRFC {
            // If the returned text is used as a format string, a null result for an undefined key
            // makes string.Format throw ArgumentNullException.
            get {
                return ResourceManager.GetString("ProblemCreatedRFC", resourceCulture);
            }
        }
        
        public static string ProblemFinishedChangeManagement {
            // No getter trims or formats the text or fills in placeholders; whatever the resource
            // entry holds is returned as is.
            get {
                return ResourceManager.GetString("ProblemFinishedChangeManagement", resourceCulture);
            }
        }
        
        public static string ProblemInvestigated {
            get {
                return ResourceManager.GetString("ProblemInvestigated", resourceCulture);
            }
        }
        
        public static string ProblemInvestigatedAgain {
            get {
                return ResourceManager.GetString("ProblemInvestigatedAgain", resourceCulture);
            }
        }
        
        public static string ProblemPostponed {
            get {
                return ResourceManager.GetString("ProblemPostponed", resourceCulture);
            }
        }
        
        public static string ProblemReactivated {
            get {
                return ResourceManager.GetString("ProblemReactivated", resourceCulture);
            }
        }
        
        public static string ProblemReasonFound {
            get {
                return ResourceManager.GetString("ProblemReasonFound", resourceCulture);
            }
        }
        
        public static string ProblemRefusedReason {
            get {
                return ResourceManager.GetString("ProblemRefusedReason", resourceCulture);
            }
        }
        
        public static string ServiceRequestAcceptedSolution {
            // The ServiceRequest getters repeat the Incident set key for key under another prefix.
            // Adding a message to one group leaves the other unchanged unless both the resource
            // entries and the getters are added.
            get {
                return ResourceManager.GetString("ServiceRequestAcceptedSolution", resourceCulture);
            }
        }
        
        public static string ServiceRequestAnalyzed {
            get {
                return ResourceManager.GetString("ServiceRequestAnalyzed", resourceCulture);
            }
        }
        
        public static string ServiceRequestAnalyzedAgain {
            get {
                return ResourceManager.GetString("ServiceRequestAnalyzedAgain", resourceCulture);
            }
        }
        
        public static string ServiceRequestAssigned {
            get {
                return ResourceManager.GetString("ServiceRequestAssigned", resourceCulture);
            }
        }
        
        public static string ServiceRequestAssignedByATA {
            get {
                return ResourceManager.GetString("ServiceRequestAssignedByATA", resourceCulture);
            }
        }
        
        public static string ServiceRequestAssignedByAutomation {
            get {
                return ResourceManager.GetString("ServiceRequestAssignedByAutomation", resourceCulture);
            }
        }
        
        public static string ServiceRequestCanceledPostponement {
            get {
                return ResourceManager.GetString("ServiceRequestCanceledPostponement", resourceCulture);
            }
        }
        
        public static string ServiceRequestCanceledPostponementByAutomation {
            get {
                return ResourceManager.GetString("ServiceRequestCanceledPostponementByAutomation", resourceCulture);
            }
        }
        
        public static string ServiceRequestClosed {
            // Fallback to a parent culture happens per key. A culture file that lacks only this
            // entry still yields the neutral text for it, while other keys come from the specific
            // culture.
            get {
                return ResourceManager.GetString("ServiceRequestClosed", resourceCulture);
            }
        }
        
        public static string ServiceRequestCompleted {
            get {
                return ResourceManager.GetString("ServiceRequestCompleted", resourceCulture);
            }
        }
        
        public static string ServiceRequestConfirmedAssigning {
            get {
                return ResourceManager.GetString("ServiceRequestConfirmedAssigning", resourceCulture);
            }
        }
        
        public static string ServiceRequestConfirmedCompletion {
            get {
                return ResourceManager.GetString("ServiceRequestConfirmedCompletion", resourceCulture);
            }
        }
        
        public static string ServiceRequestFinishedFunctionEscalation {
            get {
                return ResourceManager.GetString("ServiceRequestFinishedFunctionEscalation", resourceCulture);
            }
        }
        
        public static string ServiceRequestFinishedSolution {
            get {
                return ResourceManager.GetString("ServiceRequestFinishedSolution", resourceCulture);
            }
        }
        
        public static string ServiceRequestFunctionEscalated {
            get {
                return ResourceManager.GetString("ServiceRequestFunctionEscalated", resourceCulture);
            }
        }
        
        public static string ServiceRequestFunctionEscalatedTakenFromQueue {
            get {
                return ResourceManager.GetString("ServiceRequestFunctionEscalatedTakenFromQueue", resourceCulture);
            }
        }
        
        public static string ServiceRequestPostponed {
            get {
                return ResourceManager.GetString("ServiceRequestPostponed", resourceCulture);
            }
        }
        
        public static string ServiceRequestReactivated {
            get {
                return ResourceManager.GetString("ServiceRequestReactivated", resourceCulture);
            }
        }
        
        public static string ServiceRequestRefusedAssigning {
            // A lookup that finds no entry for this key returns null rather than throwing, unless
            // the neutral resources themselves cannot be found.
            get {
                return ResourceManager.GetString("ServiceRequestRefusedAssigning", resourceCulture);
            }
        }
        
        public static string ServiceRequestRefusedSolution {
            get {
                return ResourceManager.GetString("ServiceRequestRefusedSolution", resourceCulture);
            }
        }
        
        public static string ServiceRequestSuspended {
            get {
                return ResourceManager.GetString("ServiceRequestSuspended", resourceCulture);
            }
        }
        
        public static string ServiceRequestTakenFromQueue {
            get {
                return ResourceManager.GetString("ServiceRequestTakenFromQueue", resourceCulture);
            }
        }
        
        public static string TicketArchived {
            // TicketArchived and TicketArchivedByUser are separate entries, and nothing here
            // derives one from the other.
            get {
                return ResourceManager.GetString("TicketArchived", resourceCulture);
            }
        }
        
        public static string TicketArchivedByUser {
            get {
                return ResourceManager.GetString("TicketArchivedByUser", resourceCulture);
            }
        }
        
        public static string TicketCanceled {
            // Empty text stored under this key comes back as an empty string, which is distinct
            // from the null returned for a key with no entry.
            get {
                return ResourceManager.GetString("TicketCanceled", resourceCulture);
            }
        }
        
        public static string TicketClosed {
            get {
                return ResourceManager.GetString("TicketClosed", resourceCulture);
            }
        }
        
        public static string TicketClosedByAutomation {
            get {
                return ResourceManager.GetString("TicketClosedByAutomation", resourceCulture);
            }
        }
        
        public static string TicketConvertedByAutomation {
            get {
                return ResourceManager.GetString("TicketConvertedByAutomation", resourceCulture);
            }
        }
        
        public static string TicketCreationTimeChanged {
            // Properties appear in alphabetical order of key. A new getter placed anywhere works
            // the same, since nothing depends on their order.
            get {
                return ResourceManager.GetString("TicketCreationTimeChanged", resourceCulture);
            }
        }
        
        public static string TicketCustomerChanged {
            get {
                return ResourceManager.GetString("TicketCustomerChanged", resourceCulture);
            }
        }
        
        public static string TicketDeadlineChanged {
            get {
                return ResourceManager.GetString("TicketDeadlineChanged", resourceCulture);
            }
        }
        
        public static string TicketMergedFrom {
            // TicketMergedFrom and TicketMergedTo are two separate entries, and nothing here picks
            // one based on direction.
            get {
                return ResourceManager.GetString("TicketMergedFrom", resourceCulture);
            }
        }
        
        public static string TicketMergedTo {
            get {
                return ResourceManager.GetString("TicketMergedTo", resourceCulture);
            }
        }
        
        public static string TicketMessageHistorySentToEmail {
            // Because Culture is read on each call, this text takes whatever language is current
            // at that moment, not the one current when the manager was created.
            get {
                return ResourceManager.GetString("TicketMessageHistorySentToEmail", resourceCulture);
            }
        }
        
        public static string TicketOldPriorityChanged {
            get {
                return ResourceManager.GetString("TicketOldPriorityChanged", resourceCulture);
            }
        }
        
        public static string TicketOperatorChanged {
            // TicketOperatorChanged and TicketOperatorChangedByAutomation are looked up
            // separately, and the automation variant does not fall back to this one.
            get {
                return ResourceManager.GetString("TicketOperatorChanged", resourceCulture);
            }
        }
        
        public static string TicketOperatorChangedByAutomation {
            get {
                return ResourceManager.GetString("TicketOperatorChangedByAutomation", resourceCulture);
            }
        }
        
        public static string TicketPriorityChanged {
            get {
                return ResourceManager.GetString("TicketPriorityChanged", resourceCulture);
            }
        }
        
        public static string TicketResolutionTimeChanged {
            get {
                return ResourceManager.GetString("TicketResolutionTimeChanged", resourceCulture);
            }
        }
        
        public static string TicketRiskCategoryChanged {
            // Each call goes through the static ResourceManager property, so the first getter
            // used, whichever it is, triggers creation of the manager.
            get {
                return ResourceManager.GetString("TicketRiskCategoryChanged", resourceCulture);
            }
        }
        
        public static string TicketServiceChanged {
            get {
                return ResourceManager.GetString("TicketServiceChanged", resourceCulture);
            }
        }
        
        public static string TicketServiceChangedByAutomation {
            get {
                return ResourceManager.GetString("TicketServiceChangedByAutomation", resourceCulture);
            }
        }
        
        public static string TicketSlaEscalated {
            // Each getter is read-only, so changing a text means editing the resource entry, not
            // this class.
            get {
                return ResourceManager.GetString("TicketSlaEscalated", resourceCulture);
            }
        }
        
        public static string TicketSpecialistChanged {
            get {
                return ResourceManager.GetString("TicketSpecialistChanged", resourceCulture);
            }
        }
        
        public static string TicketStartSolvingTimeChanged {
            get {
                return ResourceManager.GetString("TicketStartSolvingTimeChanged", resourceCulture);
            }
        }
        
        public static string TicketSubjectRenamed {
            get {
                return ResourceManager.GetString("TicketSubjectRenamed", resourceCulture);
            }
        }
        
        public static string TicketSubjectRenamedByAutomation {
            get {
                return ResourceManager.GetString("TicketSubjectRenamedByAutomation", resourceCulture);
            }
        }
        
        public static string TicketSubmitterChanged {
            // The property has no setter, so callers can change its result only through Culture or
            // through the resource entries.
            get {
                return ResourceManager.GetString("TicketSubmitterChanged", resourceCulture);
            }
        }
        
        public static string TicketUnarchivedByUser {
            get {
                return ResourceManager.GetString("TicketUnarchivedByUser", resourceCulture);
            }
        }
        
        public static string TicketUserUnavailabilityRepresentationOtherSolverAssigned {
            // This key, like all the others, is passed unchanged to GetString, which neither trims
            // nor normalizes it.
            get {
                return ResourceManager.GetString("TicketUserUnavailabilityRepresentationOtherSolverAssigned", resourceCulture);
            }
        }
        
        public static string TicketUserUnavailabilityRepresentationSolverNotAssigned {
            // This getter resolves independently of the preceding one. A culture may define the
            // two similar entries separately, so one can return null while the other returns text.
            get {
                return ResourceManager.GetString("TicketUserUnavailabilityRepresentationSolverNotAssigned", resourceCulture);
            }
        }
    }
}
