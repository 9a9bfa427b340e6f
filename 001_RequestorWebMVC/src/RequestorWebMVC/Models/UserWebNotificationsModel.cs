/*
 * Holds a user's web notification switches, one bool per event kind, on top of the properties
 * inherited from UserGeneralModel.
 */
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Each of the ten switches takes its label from the UserWebNotificationsModel resources under
    /// a key equal to its property name. A new switch therefore needs a resource entry with the
    /// same name.
    /// </summary>
    public class UserWebNotificationsModel : UserGeneralModel
    {
        [Display(Name = "ChatMessageReceived", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool ChatMessageReceived { get; set; }

        [Display(Name = "NewChatCreated", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool NewChatCreated { get; set; }

        [Display(Name = "NewComment", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool NewComment { get; set; }

        [Display(Name = "EditComment", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool EditComment { get; set; }

        [Display(Name = "NewTicket", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool NewTicket { get; set; }

        [Display(Name = "TicketChange", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool TicketChange { get; set; }

        [Display(Name = "DeadlineWarning", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool DeadlineWarning { get; set; }

        [Display(Name = "Invitation", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool Invitation { get; set; }

        [Display(Name = "SlaEscalation", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool SlaEscalation { get; set; }

        [Display(Name = "MessengerMessageReceived", ResourceType = typeof(ModelResources.UserWebNotificationsModel))]
        public bool MessengerMessageReceived { get; set; }
    }
}
