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
    internal class ViewRuleFieldEnum {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ViewRuleFieldEnum() {
        }

        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.ViewRuleFieldEnum", typeof(ViewRuleFieldEnum).Assembly);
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
        ///   Looks up a localized string similar to Approval Name.
        /// </summary>
        internal static string ApprovalName {
            get {
                return ResourceManager.GetString("ApprovalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approval State.
        /// </summary>
        internal static string ApprovalState {
            get {
                return ResourceManager.GetString("ApprovalState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approval User.
        /// </summary>
        internal static string ApprovalUser {
            get {
                return ResourceManager.GetString("ApprovalUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed Date.
        /// </summary>
        internal static string ClosedDate {
            get {
                return ResourceManager.GetString("ClosedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CreatedDate.
        /// </summary>
        internal static string CreatedDate {
            get {
                return ResourceManager.GetString("CreatedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created Period.
        /// </summary>
        internal static string CreatedPeriod {
            get {
                return ResourceManager.GetString("CreatedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        internal static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Department.
        /// </summary>
        internal static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Updated in Sec.
        /// </summary>
        internal static string HoursSinceUpdate {
            get {
                return ResourceManager.GetString("HoursSinceUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deadline in Sec.
        /// </summary>
        internal static string HoursTillDeadLine {
            get {
                return ResourceManager.GetString("HoursTillDeadLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration Item.
        /// </summary>
        internal static string InventoryConfigurationItem {
            get {
                return ResourceManager.GetString("InventoryConfigurationItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invited.
        /// </summary>
        internal static string Invited {
            get {
                return ResourceManager.GetString("Invited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lastest Activity Date.
        /// </summary>
        internal static string LastActivityDate {
            get {
                return ResourceManager.GetString("LastActivityDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mark as Solved Date.
        /// </summary>
        internal static string MarkedAsSolvedDate {
            get {
                return ResourceManager.GetString("MarkedAsSolvedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator Group.
        /// </summary>
        internal static string OperatorGroup {
            get {
                return ResourceManager.GetString("OperatorGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postponed Date.
        /// </summary>
        internal static string PostponedDate {
            get {
                return ResourceManager.GetString("PostponedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Postponed Period.
        /// </summary>
        internal static string PostponedPeriod {
            get {
                return ResourceManager.GetString("PostponedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Priority.
        /// </summary>
        internal static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Products.
        /// </summary>
        internal static string Products {
            get {
                return ResourceManager.GetString("Products", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Category.
        /// </summary>
        internal static string ProductsCategories {
            get {
                return ResourceManager.GetString("ProductsCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reminder Date.
        /// </summary>
        internal static string ReminderDate {
            get {
                return ResourceManager.GetString("ReminderDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reminder Period.
        /// </summary>
        internal static string ReminderPeriod {
            get {
                return ResourceManager.GetString("ReminderPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spam.
        /// </summary>
        internal static string Spam {
            get {
                return ResourceManager.GetString("Spam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subject.
        /// </summary>
        internal static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Requester.
        /// </summary>
        internal static string TicketClient {
            get {
                return ResourceManager.GetString("TicketClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created By Owner.
        /// </summary>
        internal static string TicketCreatedByOperator {
            get {
                return ResourceManager.GetString("TicketCreatedByOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Escalation State.
        /// </summary>
        internal static string TicketEscalationState {
            get {
                return ResourceManager.GetString("TicketEscalationState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operator.
        /// </summary>
        internal static string TicketOperator {
            get {
                return ResourceManager.GetString("TicketOperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service.
        /// </summary>
        internal static string TicketService {
            get {
                return ResourceManager.GetString("TicketService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specialist.
        /// </summary>
        internal static string TicketSpecialist {
            get {
                return ResourceManager.GetString("TicketSpecialist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ticket States.
        /// </summary>
        internal static string TicketStates {
            get {
                return ResourceManager.GetString("TicketStates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TicketSummaryState.
        /// </summary>
        internal static string TicketSummaryState {
            get {
                return ResourceManager.GetString("TicketSummaryState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tags.
        /// </summary>
        internal static string TicketTags {
            get {
                return ResourceManager.GetString("TicketTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string TicketType {
            get {
                return ResourceManager.GetString("TicketType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messages Read.
        /// </summary>
        internal static string TicketUserMessageRead {
            get {
                return ResourceManager.GetString("TicketUserMessageRead", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User and Company Categories.
        /// </summary>
        internal static string UserAndCompanyTags {
            get {
                return ResourceManager.GetString("UserAndCompanyTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watched.
        /// </summary>
        internal static string Watched {
            get {
                return ResourceManager.GetString("Watched", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
