/*
 * Holds a survey's edit form as plain properties with no logic of its own. Every default, check
 * and conversion to a Survey happens in the code that fills or reads the model.
 */
using System.Collections.Generic;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Edit page of a survey: its settings, texts and questions (Fields, in their order).
    /// </summary>
    public class SurveyEditModel
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string IntroductoryText { get; set; }

        public string FooterText { get; set; }

        /// <summary>
        /// Only a flag; the model carries no image data.
        /// </summary>
        public bool HasImage { get; set; }

        public bool Enabled { get; set; }

        public bool ManualSend { get; set; }

        public bool CanSendSurveyAutomatically { get; set; }

        public int SendAfterClosureHours { get; set; }

        public bool SendAfterReopen { get; set; }

        public bool CanUserEdit { get; set; }

        public string NotificationSubject { get; set; }

        public string NotificationTextInHtml { get; set; }

        public bool CanRedirectToUrl { get; set; }

        /// <summary>
        /// Kept whatever CanRedirectToUrl holds; the model does not tie the two together.
        /// </summary>
        public string RedirectToUrl { get; set; }

        public bool DisplayTextAfterFilling { get; set; }

        public string TextAfterFilling { get; set; }

        public List<SurveyQuestion> Fields { get; set; }

        /// <summary>
        /// Ids of the ticked services. ServiceTree supplies the choices shown; the two lists are
        /// not checked against each other here.
        /// </summary>
        public List<int> SelectedServices { get; set; }

        public List<ServiceTreeDropDownListItem> ServiceTree { get; set; }
    }
}
