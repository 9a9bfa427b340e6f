using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Interfaces;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Form of a satisfaction survey (New and Edit). NumberOfIcons, EvaluationType, QuestionType and
    /// ActionAfterFill hold the numbers of IconTypeEnum, SatisfactionEvaluationType,
    /// SatisfactionQuestionType and ActionAfterFillEnum.
    /// </summary>
    public class SatisfactionModel
    {
        public SatisfactionModel()
        {
            // The ticked lists start empty, so Edit can add to them and the view can encode them.
            SelectedIconsForNotifications = new List<int>();
            SelectedIconsRequeiredComment = new List<int>();
            SelectedServices = new List<int>();
            SelectedEmails = new List<string>();
            Emails = new List<SelectListItem>();
            ServiceTree = new List<ServiceTreeDropDownListItem>();
        }

        /// <summary>
        /// Null for a new survey.
        /// </summary>
        public int? Id { get; set; }

        public bool Enable { get; set; }

        public string Question { get; set; }

        public int NumberOfIcons { get; set; }

        public int EvaluationType { get; set; }

        public int? QuestionType { get; set; }

        public int? ActionAfterFill { get; set; }

        public string RedirectUrl { get; set; }

        public string TextAfterFilling { get; set; }

        public bool CanAddManually { get; set; }

        public bool CanUserEdit { get; set; }

        public bool ShowFieldForComment { get; set; }

        public string CommentLabel { get; set; }

        public bool ShowSatisfactionInEmail { get; set; }

        public bool SendEmail { get; set; }

        public int SendAfterClosureHours { get; set; }

        public bool SendAfterReopen { get; set; }

        public bool DisableLinkForOperator { get; set; }

        public bool ShowNps { get; set; }

        public bool ShowCsat { get; set; }

        public string NotificationSubject { get; set; }

        public string NotificationText { get; set; }

        /// <summary>
        /// When set, only the options in SelectedIconsForNotifications send a notification.
        /// </summary>
        public bool NotitificationOnlyFor { get; set; }

        public List<int> SelectedIconsForNotifications { get; set; }

        /// <summary>
        /// When set, only the options in SelectedIconsRequeiredComment require a comment.
        /// </summary>
        public bool RequeiredCommentForSelectedSatisfaction { get; set; }

        public List<int> SelectedIconsRequeiredComment { get; set; }

        /// <summary>
        /// One row for each scale (2, 3, 4, 5, 7 and 11 options), filled by the controller.
        /// </summary>
        public SatisfactionIconModel[][] NewIcons { get; set; }

        public List<int> SelectedServices { get; set; }

        public List<ServiceTreeDropDownListItem> ServiceTree { get; set; }

        /// <summary>
        /// Addresses notified about a filled survey; MANAGER and SOLVER stand for the ticket's
        /// manager and solver.
        /// </summary>
        public List<string> SelectedEmails { get; set; }

        public List<SelectListItem> Emails { get; set; }
    }
}
