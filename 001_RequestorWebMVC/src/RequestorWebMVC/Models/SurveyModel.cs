using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One sending of a survey (SurveyDataId) as its user fills it in or as it is shown after
    /// filling: the survey's texts and its questions with the answers given so far.
    /// </summary>
    public class SurveyModel
    {
        public SurveyModel()
        {
            Questions = new List<SurveyQuestionModel>();
        }

        public int SurveyDataId { get; set; }
        public int SurveyId { get; set; }
        public int TicketId { get; set; }
        public string UserProviderKey { get; set; }
        public string Title { get; set; }
        public string IntroductoryText { get; set; }
        public string FooterText { get; set; }
        /// <summary>The survey has an image (shown through GetIcon).</summary>
        public bool HasImage { get; set; }
        /// <summary>The survey was completed and can't be edited any more.</summary>
        public bool WasCompleted { get; set; }
        public List<SurveyQuestionModel> Questions { get; set; }
    }
}
