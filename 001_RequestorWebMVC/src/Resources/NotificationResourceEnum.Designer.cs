#pragma warning disable 1591

namespace Resources {
    
    
    /// <summary>
    ///   Classe de recurso fortemente tipada para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Application.StronglyTypedResourceProxyBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NotificationResourceEnum {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NotificationResourceEnum() {
        }

        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.NotificationResourceEnum", typeof(NotificationResourceEnum).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual, para todas as
        ///   pesquisas de recursos, usando esta classe de recurso fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $User will finish voting Required vote list approve on: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ApprovalVoteInvitation {
            get {
                return ResourceManager.GetString("ApprovalVoteInvitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Change: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangeAssigned {
            get {
                return ResourceManager.GetString("ChangeAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Change (with postponement): &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangeAssignedByAutomation {
            get {
                return ResourceManager.GetString("ChangeAssignedByAutomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 accepted the implementation of change: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangeImplementationAccepted {
            get {
                return ResourceManager.GetString("ChangeImplementationAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 finished the implementation of change: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangeImplementationFinished {
            get {
                return ResourceManager.GetString("ChangeImplementationFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 rejected the implementation of change: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangeImplementationRejected {
            get {
                return ResourceManager.GetString("ChangeImplementationRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 accepted the preparation of change, the implementation is assigned to: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangePreparationAccepted {
            get {
                return ResourceManager.GetString("ChangePreparationAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 finished the preparation of change, the implementation is assigned to: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangePreparationFinished {
            get {
                return ResourceManager.GetString("ChangePreparationFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 rejected the preparation of change: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangePreparationRejected {
            get {
                return ResourceManager.GetString("ChangePreparationRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key3 reactivated this <b>$Value3</b> of change: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ChangeReactivated {
            get {
                return ResourceManager.GetString("ChangeReactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 accepted the suggested solution for incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentAcceptedSolution {
            get {
                return ResourceManager.GetString("IncidentAcceptedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 analyzed the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentAnalyzed {
            get {
                return ResourceManager.GetString("IncidentAnalyzed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentAssigned {
            get {
                return ResourceManager.GetString("IncidentAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentAssignedByATA {
            get {
                return ResourceManager.GetString("IncidentAssignedByATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Incident (with postponement): &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentAssignedByAutomation {
            get {
                return ResourceManager.GetString("IncidentAssignedByAutomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 canceled the postponement of the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentCanceledPostponement {
            get {
                return ResourceManager.GetString("IncidentCanceledPostponement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 finished the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentCompleted {
            get {
                return ResourceManager.GetString("IncidentCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 confirmed the Incident assigning: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentConfirmedAssigning {
            get {
                return ResourceManager.GetString("IncidentConfirmedAssigning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 marked the suggested solution as resolved for Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentFinishedSolution {
            get {
                return ResourceManager.GetString("IncidentFinishedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 escalated the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentFunctionEscalated {
            get {
                return ResourceManager.GetString("IncidentFunctionEscalated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key3 escalated (taken from queue) the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentFunctionEscalatedTakenFromQueue {
            get {
                return ResourceManager.GetString("IncidentFunctionEscalatedTakenFromQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 postponed the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentPostponed {
            get {
                return ResourceManager.GetString("IncidentPostponed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 reactivated the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentReactivated {
            get {
                return ResourceManager.GetString("IncidentReactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 refused the Incident assigning: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason&lt;br/&gt;$Remarks.
        /// </summary>
        internal static string IncidentRefusedAssigning {
            get {
                return ResourceManager.GetString("IncidentRefusedAssigning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 marked the suggested solution as failed for Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentRefusedSolution {
            get {
                return ResourceManager.GetString("IncidentRefusedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 suspended the Incident: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string IncidentSuspended {
            get {
                return ResourceManager.GetString("IncidentSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 accepted the reason on problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemAcceptedReason {
            get {
                return ResourceManager.GetString("ProblemAcceptedReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 assigned the Problem to you: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemAssigned {
            get {
                return ResourceManager.GetString("ProblemAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Problem (with postponement): &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemAssignedByAutomation {
            get {
                return ResourceManager.GetString("ProblemAssignedByAutomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 canceled the postponement of the Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemCanceledPostponement {
            get {
                return ResourceManager.GetString("ProblemCanceledPostponement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 created $Value2 as a resolution for the Problem:&lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemCreatedRFC {
            get {
                return ResourceManager.GetString("ProblemCreatedRFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 finished the problem management on Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemFinishedChangeManagement {
            get {
                return ResourceManager.GetString("ProblemFinishedChangeManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 finished the investigation of Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemInvestigated {
            get {
                return ResourceManager.GetString("ProblemInvestigated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 postponed the session of Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason&lt;br/&gt;$Remarks.
        /// </summary>
        internal static string ProblemPostponed {
            get {
                return ResourceManager.GetString("ProblemPostponed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 reactivated the Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemReactivated {
            get {
                return ResourceManager.GetString("ProblemReactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 found the reason for Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemReasonFound {
            get {
                return ResourceManager.GetString("ProblemReasonFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 refused the reason on Problem: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ProblemRefusedReason {
            get {
                return ResourceManager.GetString("ProblemRefusedReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 accepted the suggested solution for Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestAcceptedSolution {
            get {
                return ResourceManager.GetString("ServiceRequestAcceptedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 analyzed the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestAnalyzed {
            get {
                return ResourceManager.GetString("ServiceRequestAnalyzed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestAssigned {
            get {
                return ResourceManager.GetString("ServiceRequestAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestAssignedByATA {
            get {
                return ResourceManager.GetString("ServiceRequestAssignedByATA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the Service Request (with postponement): &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestAssignedByAutomation {
            get {
                return ResourceManager.GetString("ServiceRequestAssignedByAutomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 canceled the postponement of the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestCanceledPostponement {
            get {
                return ResourceManager.GetString("ServiceRequestCanceledPostponement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 finished the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestCompleted {
            get {
                return ResourceManager.GetString("ServiceRequestCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 confirmed the Service Request assigning: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestConfirmedAssigning {
            get {
                return ResourceManager.GetString("ServiceRequestConfirmedAssigning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 marked the suggested solution as resolved for Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestFinishedSolution {
            get {
                return ResourceManager.GetString("ServiceRequestFinishedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 escalated the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestFunctionEscalated {
            get {
                return ResourceManager.GetString("ServiceRequestFunctionEscalated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key3 escalated (taken from queue) the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestFunctionEscalatedTakenFromQueue {
            get {
                return ResourceManager.GetString("ServiceRequestFunctionEscalatedTakenFromQueue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 postponed the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestPostponed {
            get {
                return ResourceManager.GetString("ServiceRequestPostponed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 reactivated the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestReactivated {
            get {
                return ResourceManager.GetString("ServiceRequestReactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 refused the Service Request assigning: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason&lt;br/&gt;$Remarks.
        /// </summary>
        internal static string ServiceRequestRefusedAssigning {
            get {
                return ResourceManager.GetString("ServiceRequestRefusedAssigning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 marked the suggested solution as failed for Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestRefusedSolution {
            get {
                return ResourceManager.GetString("ServiceRequestRefusedSolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 suspended the Service Request: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string ServiceRequestSuspended {
            get {
                return ResourceManager.GetString("ServiceRequestSuspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $User will finish voting Required vote list approve on: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketApprovalVoteInvitation {
            get {
                return ResourceManager.GetString("TicketApprovalVoteInvitation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 closed a ticket: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketClosed {
            get {
                return ResourceManager.GetString("TicketClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key2 converted a ticket: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketConverted {
            get {
                return ResourceManager.GetString("TicketConverted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 created a new ticket:&lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketCreated {
            get {
                return ResourceManager.GetString("TicketCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 created a new ticket for you: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketCreatedByOperator {
            get {
                return ResourceManager.GetString("TicketCreatedByOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deadline of the ticket was exceeded: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketDeadlineWarning {
            get {
                return ResourceManager.GetString("TicketDeadlineWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 created the invitation: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketInvitationCreated {
            get {
                return ResourceManager.GetString("TicketInvitationCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1:&lt;br/&gt;$Remarks.
        /// </summary>
        internal static string TicketMessageAdded {
            get {
                return ResourceManager.GetString("TicketMessageAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 edited the message on ticket: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason&lt;br/&gt;$Remarks.
        /// </summary>
        internal static string TicketMessageEdited {
            get {
                return ResourceManager.GetString("TicketMessageEdited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 changed the operator of ticket: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketOperatorChanged {
            get {
                return ResourceManager.GetString("TicketOperatorChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You were assigned to the ticket (with postponement): &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketOperatorChangedByAutomation {
            get {
                return ResourceManager.GetString("TicketOperatorChangedByAutomation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SLA deadline was exceeded on ticket: &lt;br/&gt;$Ticket_Css&lt;b&gt;$Ticket_Id&lt;/b&gt; - $Subject&lt;br/&gt;$Reason.
        /// </summary>
        internal static string TicketSlaEscalated {
            get {
                return ResourceManager.GetString("TicketSlaEscalated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new user is awaiting for approval. User:$key2&lt;br/&gt;Start day:$Value2&lt;br/&gt;End day: $Value3.
        /// </summary>
        internal static string UserAwaitingForApprovalAdminNotification {
            get {
                return ResourceManager.GetString("UserAwaitingForApprovalAdminNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your user request was accepted.
        /// </summary>
        internal static string UserAwaitingForApprovalApproveUser {
            get {
                return ResourceManager.GetString("UserAwaitingForApprovalApproveUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to $key1 Rejected user request:&lt;br/&gt;Start day:$Value2&lt;br/&gt;End day:$Value3.
        /// </summary>
        internal static string UserAwaitingForApprovalRejectUser {
            get {
                return ResourceManager.GetString("UserAwaitingForApprovalRejectUser", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
