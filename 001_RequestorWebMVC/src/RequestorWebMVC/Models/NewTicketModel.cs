/*
 * Holds the state of the new-ticket form: the values a user submits, such as subject, description,
 * service, submitter, dates, custom fields, relations and mail routing, and the option lists and
 * permission flags the page needs to render it. The parameterless constructor seeds the
 * collections and defaults that binding and rendering rely on. The ticket-type constructor chains
 * to it, then reads the current user and module availability to fill the flags and the source and
 * subtype choices. Computed properties fold separate pieces into one view, such as the three
 * custom-field groups or the customer drop-down value.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;

namespace RequestorWebMVC.Models {
    /// <summary>
    /// Members declared as public fields rather than properties, such as loggedUser, Solvers and
    /// the permission flags, are not filled by the MVC default model binder, so after a post they
    /// hold only what the constructor or the caller sets.
    /// </summary>
    public class NewTicketModel {

        public MembershipUserR loggedUser;

        [Display(Name = "Subject", ResourceType = typeof(ModelResources.TicketModels))]
        [Required(ErrorMessageResourceType = typeof(ModelResources.TicketModels), ErrorMessageResourceName = "SubjectRequired")]
        public string Subject { get; set; }
        
        [Display(Name = "Description", ResourceType = typeof(ModelResources.TicketModels))]
        public string Message { get; set; }

        /// <summary>
        /// The required check for the description sits on this field, not on Message, so a post
        /// fails validation when MessageHidden is empty even if Message has text.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ModelResources.TicketModels), ErrorMessageResourceName = "DescriptionRequired")]
        public string MessageHidden { get; set; }

        [Display(Name = "Service", ResourceType = typeof(ModelResources.TicketModels))]
        [Required(ErrorMessageResourceType = typeof(ModelResources.TicketModels), ErrorMessageResourceName = "ServiceRequired")]
        public int? ServiceId { get; set; }

        [Display(Name = "Operator", ResourceType = typeof(ModelResources.TicketModels))]
        public string SolverKey { get; set; }

        [Display(Name = "Attachments", ResourceType = typeof(ModelResources.TicketModels))]
        public HttpPostedFileBase[] MessageAttachments { get; set; }

        public string FirstSystemField;
        public string SecondSystemField;

        /// <summary>
        /// Set to a fresh Guid string in the parameterless constructor; when a value for it is
        /// posted, binding replaces the generated one.
        /// </summary>
        public string IdentifierForAsyncAttachments { get; set; }

        [Required(ErrorMessageResourceType = typeof(ModelResources.TicketModels), ErrorMessageResourceName = "SubmitterRequired")]
        public string SubmitterKey { get; set; }

        [Display(Name = "TicketSource", ResourceType = typeof(ModelResources.TicketModels))]
        public TicketSourceEnum TicketSource { get; set; }

        /// <summary>
        /// Keys are the int values of TicketSourceEnum members, with four entries filled by the
        /// ticket-type constructor; it stays null when only the parameterless constructor runs.
        /// </summary>
        public Dictionary<int, string> TicketSources { get; set; }

        public Dictionary<string, string> Solvers = new Dictionary<string, string>();

        public List<UsersAjaxSelect2SelectListItem> Submitters = new List<UsersAjaxSelect2SelectListItem>();

        public List<ExtendedSelectListItem> Customers = new List<ExtendedSelectListItem>();

        
        public ProbabilityEnum? ChangeRiskProbability { get; set; }

        public ImpactEnum? ChangeImpact { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public TicketSubTypeEnum? TicketSubType { get; set; }

        public Dictionary<int, string> TicketSubTypes { get; set; }

        /// <summary>
        /// Date and time are held apart, the date as a string and the time as a DateTime? shown as
        /// HH:mm in edit mode; the same split is used for start-solving and deadline.
        /// </summary>
        public string CreatedDate { get; set; }
        
        [DataType(DataType.Time)]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = @"{0:HH:mm}")]
        public DateTime? CreatedTime { get; set; }

        public string StartSolvingDate { get; set; }

        [DataType(DataType.Time)]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = @"{0:HH:mm}")]
        public DateTime? StartSolvingTime { get; set; }
        
        [Display(Name = "Customer", ResourceType = typeof(ModelResources.TicketModels))]
        public int CustomerIdDDL { get; set; }
        /// <summary>
        /// Nullable view of CustomerIdDDL: any value of zero or below reads as null, and setting
        /// null stores -1. For example, setting 7 reads back 7, setting null makes CustomerIdDDL -1
        /// and reads null, and a drop-down value of 0 also reads null.
        /// </summary>
        public int? CustomerId {
            get {
                if (CustomerIdDDL > 0)
                    return CustomerIdDDL;
                return null;
            }
            set { CustomerIdDDL = value.HasValue ? value.Value : -1; }
        }
        public bool AnyCustomer { get; set; }

        public string RelatedTicketREF { get; set; }
        public TicketRelationTypeEnum? RelationType { get; set; }
        public bool? RelationIsParent { get; set; }

        public List<CustomFieldInTicketModel> CustomFields_Above { get; set; }
        public List<CustomFieldInTicketModel> CustomFields_Between { get; set; }
        public List<CustomFieldInTicketModel> CustomFields_Below { get; set; }

        /// <summary>
        /// Builds a new list on each read, appending Above, Between and Below in that order and
        /// skipping any group that is null; adding to the result leaves the three groups unchanged.
        /// </summary>
        public List<CustomFieldInTicketModel> CustomFields_All {
            get {
                var result = new List<CustomFieldInTicketModel>();
                if (this.CustomFields_Above != null)
                    result.AddRange(this.CustomFields_Above);
                if (this.CustomFields_Between != null)
                    result.AddRange(this.CustomFields_Between);
                if (this.CustomFields_Below != null)
                    result.AddRange(this.CustomFields_Below);
                return result;
            }
        }

        public List<CustomFormInTicketModel> CustomForms { get; set; }
        public List<CustomFormInTicketModel> CustomFormsBefore { get; set; }
        /// <summary>
        /// Same pattern as CustomFields_All: CustomFormsBefore first, then CustomForms, nulls
        /// skipped, a fresh list on each read.
        /// </summary>
        public List<CustomFormInTicketModel> CustomFormsAll {
            get {
                var result = new List<CustomFormInTicketModel>();
                if (this.CustomFormsBefore != null)
                    result.AddRange(this.CustomFormsBefore);
                if (this.CustomForms != null)
                    result.AddRange(this.CustomForms);
                return result;
            }
        }

        public string DeadlineDate { get; set; }

        [DataType(DataType.Time)]
        [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = @"{0:HH:mm}")]
        public DateTime? DeadlineTime { get; set; }

        [Display(Name = "TicketInvitationForUsers", ResourceType = typeof(ModelResources.TicketModels))]
        public List<string> TicketInvitationSelectedUserProviderKeys { get; set; }

        public int? HiddenPortalItemId { get; set; }
        public int? HiddenPortalGroupId { get; set; }
        /// <summary>
        /// True only when both HiddenPortalItemId and ServiceId have values; a portal item without
        /// a service gives false.
        /// </summary>
        public bool hideServiceDDL {
            get {
                if (!HiddenPortalItemId.HasValue)
                    return false;
                return this.ServiceId.HasValue;
            }
        }

        public List<int> SelectedConfigurationItemsIds { get; set; }

        public List<PriorityInTicketModel> PrioritiesInTicket { get; set; }

        public bool CloseImmediately { get; set; }

        public int? ServiceMailBoxId { get; set; }

        public List<SelectListItem> ServiceMailBoxes { get; set; }

        public TicketSubmitModeEnum SubmitMode { get; set; }

        public string EmailToAddress { get; set; }

        public List<string> EmailToAddressesCC { get; set; }

        public List<string> EmailToAddressesBCC { get; set; }

        public PortalItem PortalItem;
       
        public String ChatSessionId { get; set; }

        public String CallSessionId { get; set; }

        public bool KnowledgeBaseWhisperer = false;

        public bool canInviteUsers;

        public bool canAccessToKnowledgeBase;

        public bool canAddNewUser;

        public bool showTabAsEmail;

        public List<TicketCategoryModel> Categories { get; set; }
        /// <summary>
        /// Starts as an instance whose SelectedProductItems list is empty, so it is not null after
        /// construction unless reassigned.
        /// </summary>
        public NewTicketProductItemModel NewTicketProductModel { get; set; } = new NewTicketProductItemModel();

        public List<int> ProductItemIds { get; set; }

        public List<string> PackageNumbers { get; set; }

        public Dictionary<int, List<PredefinedReply>> PredefinedReplies { get; set; }

        public string Signature { get; set; }

        public List<UserSignature> UserSignatures { get; set; }

        public NewTicketChatModel NewTicketChatModel;
        public NewTicketCallModel NewTicketCallModel;

        /// <summary>
        /// Seeds the lists and dictionary that callers append to, gives the instance a new
        /// attachment identifier, and sets source Unknown and submit mode Standard; the MVC default
        /// model binder needs this parameterless form to create the model on a post.
        /// </summary>
        public NewTicketModel() : base() {
            SelectedConfigurationItemsIds = new List<int>();
            PrioritiesInTicket = new List<PriorityInTicketModel>();
            IdentifierForAsyncAttachments = Guid.NewGuid().ToString();
            TicketSource = TicketSourceEnum.Unknown;
            SubmitMode = TicketSubmitModeEnum.Standard;
            PredefinedReplies = new Dictionary<int, List<PredefinedReply>>();
        }
        /// <summary>
        /// Chains to the parameterless constructor first so the defaults exist, then uses the user
        /// from MembershipR.GetUser and the module service from the IoC container.
        /// </summary>
        public NewTicketModel(TicketTypeEnum ticketType) : this() {

            TicketType = ticketType;
            var user = MembershipR.GetUser();
            var moduleService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IRequestorModuleService>();
            canAccessToKnowledgeBase = moduleService.IsModuleAvailable(RequestorModuleEnum.KnowledgeBase, user.UserProviderKey);
            // Administrators may always add users, and operators only when the Customers module is
            // available to them.
            canAddNewUser= user.IsAdministrator || (user.IsOperator && moduleService.IsModuleAvailable(RequestorModuleEnum.Customers, user.UserProviderKey));
            // Three labels come from the TicketModels resources, while Unknown takes its text from
            // Languages.GetText for the enum value.
            TicketSources = new Dictionary<int, string> {
                { (int)TicketSourceEnum.OperatorPhoneCall, ModelResources.TicketModels.PhoneCall},
                { (int)TicketSourceEnum.Email, ModelResources.TicketModels.Email},
                { (int)TicketSourceEnum.OperatorPersonally, ModelResources.TicketModels.Personally},
                { (int)TicketSourceEnum.Unknown, Requestor.Application.Core.Localization.Languages.GetText(TicketSourceEnum.Unknown)},
            };

            // Only change tickets get a subtype, defaulting to NormalChange with Emergency and
            // Normal offered; for other types TicketSubType and TicketSubTypes stay null.
            if (ticketType == TicketTypeEnum.Change) {
                TicketSubType = TicketSubTypeEnum.NormalChange;
                TicketSubTypes = new Dictionary<int, string> {
                { (int)TicketSubTypeEnum.EmergencyChange, Requestor.Application.Core.Localization.Languages.GetText(TicketSubTypeEnum.EmergencyChange)},
                { (int)TicketSubTypeEnum.NormalChange, Requestor.Application.Core.Localization.Languages.GetText(TicketSubTypeEnum.NormalChange)},
            };
            }
        }

    }

    public class NewTicketProductItemModel {
        public List<ExtendedSelectListItem> SelectedProductItems { get; set; } = new List<ExtendedSelectListItem>();

        public bool ShowProduct;

        public String SubmitterKey;
    }

    public class NewTicketCallModel {

        public CallSession CallSession;

        public List<MembershipUserR> PotentialSubmitters;
    }

    public class NewTicketChatModel {

        public ChatGuestSession ChatSession;

        public List<MembershipUserR> PotentialSubmitters;
    }
}
