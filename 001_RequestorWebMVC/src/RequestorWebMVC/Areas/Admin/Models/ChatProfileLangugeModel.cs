using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// The texts a chat profile shows to visitors in one language (see ChatProfileModel.LanguageTexts);
    /// the same fifteen texts as ChatProfileText.
    /// </summary>
    public class ChatProfileLangugeModel
    {
        private static readonly ResourceManager defaultTexts = new ResourceManager("RequestorWebMVC.Areas.Admin.Models.ChatProfileLangugeModel", typeof(ChatProfileLangugeModel).Assembly);

        public string ChatWindow { get; set; }
        public string ChatButton { get; set; }
        public string ChatButtonOffline { get; set; }
        public string WaitForOperatorsComing { get; set; }
        public string AllOperatorsAreBusy { get; set; }
        public string WaitForSessionsQueue { get; set; }
        public string YourQueueOrder { get; set; }
        public string FormWelcome { get; set; }
        public string FormWelcomeOffline { get; set; }
        public string OpeningHoursInfo { get; set; }
        public string FormButtonForStarting { get; set; }
        public string FormSendMessage { get; set; }
        public string ChatWhenFormPosted { get; set; }
        public string ChatFirstMessage { get; set; }
        public string HighlighterText { get; set; }

        /// <summary>
        /// The default texts for a language tag such as "en" (from ChatProfileLangugeModel.resx and its
        /// language versions); null when the tag is no known language or there are no texts for it.
        /// </summary>
        public static ChatProfileLangugeModel GetDefault(string langTag)
        {
            CultureInfo culture;
            try
            {
                culture = CultureInfo.GetCultureInfo(langTag ?? string.Empty);
            }
            catch (CultureNotFoundException)
            {
                return null;
            }

            var texts = new ChatProfileLangugeModel
            {
                ChatWindow = defaultTexts.GetString("ChatWindow", culture),
                ChatButton = defaultTexts.GetString("ChatButton", culture),
                ChatButtonOffline = defaultTexts.GetString("ChatButtonOffline", culture),
                WaitForOperatorsComing = defaultTexts.GetString("WaitForOperatorsComing", culture),
                AllOperatorsAreBusy = defaultTexts.GetString("AllOperatorsAreBusy", culture),
                WaitForSessionsQueue = defaultTexts.GetString("WaitForSessionsQueue", culture),
                YourQueueOrder = defaultTexts.GetString("YourQueueOrder", culture),
                FormWelcome = defaultTexts.GetString("FormWelcome", culture),
                FormWelcomeOffline = defaultTexts.GetString("FormWelcomeOffline", culture),
                OpeningHoursInfo = defaultTexts.GetString("OpeningHoursInfo", culture),
                FormButtonForStarting = defaultTexts.GetString("FormButtonForStarting", culture),
                FormSendMessage = defaultTexts.GetString("FormSendMessage", culture),
                ChatWhenFormPosted = defaultTexts.GetString("ChatWhenFormPosted", culture),
                ChatFirstMessage = defaultTexts.GetString("ChatFirstMessage", culture),
                HighlighterText = defaultTexts.GetString("HighlighterText", culture),
            };
            return texts.ChatWindow == null && texts.ChatButton == null && texts.FormWelcome == null ? null : texts;
        }
    }

    /// <summary>
    /// One field of a chat profile's pre-chat form in the profile editor: its type, whether it must
    /// be filled, and its titles in the profile's languages.
    /// </summary>
    public class ChatProfileCustomFormFieldModel
    {
        /// <summary>
        /// (int)ChatProfileCustomFormFieldType.
        /// </summary>
        public int Type { get; set; }

        public bool Required { get; set; }

        public ICollection<ChatProfileCustomFormFieldLocalization> CustomFormFieldLocalizations { get; set; }
    }
}
