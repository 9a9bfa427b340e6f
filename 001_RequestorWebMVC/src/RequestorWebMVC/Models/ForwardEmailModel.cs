/*
 * Carries the data of a forward-email form: the chosen service mailbox, subject, prepared HTML
 * message and attachments. It also holds recipient and copy address lists with prefilled options,
 * user signatures and predefined replies. The parameterless constructor gets the logged-in user
 * from MembershipR and resolves the module service through the IoC container to decide whether the
 * knowledge base is available to that user. Construction therefore depends on a current user being
 * available.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about forwarding email.
    /// </summary>
    public class ForwardEmailModel
    {
        public string IdentifierForAsyncAttachments;

        public int ServiceMailBoxId { get; set; }

        public List<SelectListItem> ServiceMailBoxes { get; set; }

        public string PreparedMessageHtml { get; set; }

        public string Subject { get; set; }

        public List<TicketUserMessageAttachment> TicketUserMessageAttachments { get; set; }

        // ReSharper disable once InconsistentNaming
        public List<string> ForwardEmailToAddresses { get; set; }

        // ReSharper disable once InconsistentNaming
        public List<string> ForwardEmailToAddressesCopy { get; set; }

        public List<SelectListItem> ForwardEmailToAddressesPrefilled;
        public List<SelectListItem> ForwardEmailToAddressesCopyPrefilled;
        public bool canAccessToKnowledgeBase;
        public bool IncludePrivateMessages;
        public List<UserSignature> UserSignatures { get; set; }

        /// <summary>
        /// PredefinedReplies starts as an empty dictionary, so readers need no null check.
        /// </summary>
        public ForwardEmailModel()
        {
            MembershipUserR loggedUser = MembershipR.GetUser();
            IRequestorModuleService requestorModuleService = IoCWorker.Resolve<IRequestorModuleService>();
            canAccessToKnowledgeBase = requestorModuleService.IsModuleAvailable(RequestorModuleEnum.KnowledgeBase, loggedUser.UserProviderKey);
            PredefinedReplies = new Dictionary<int, List<PredefinedReply>>();
        }
        public Dictionary<int, List<PredefinedReply>> PredefinedReplies { get; set; }
    }
}
