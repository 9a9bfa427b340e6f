using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// The bot settings common to every provider, as the bot dialog (_ChatProfileBot) shows them and posts them
    /// (nested names cut to their last part) to ChatProfiles/SaveBotConfiguration.
    /// </summary>
    public class ChatBotBasicModel
    {
        public int ChatProfileId { get; set; }
        public bool Enabled { get; set; }
        public int MessageDelay { get; set; }
        public string BotName { get; set; }
        public string ImageHash { get; set; }
        public HttpPostedFileBase Image { get; set; }
        public bool UseChatBotFormFlow { get; set; }
        public string FormWelcomeText { get; set; }
    }

    /// <summary>
    /// What the bot dialog shows: the common settings and those of each provider.
    /// </summary>
    public class ChatBotGetModel : ChatBotBasicModel
    {
        public ChatBotIxlebexModel IxlebexConfig { get; set; } = new ChatBotIxlebexModel();
        public ChatBotRenmenexModel RenmenexConfig { get; set; } = new ChatBotRenmenexModel();
    }

    /// <summary>
    /// The Ixlebex bot's own fields; posted to ChatProfiles/SaveIxlebexConfiguration with the common ones.
    /// </summary>
    public class ChatBotIxlebexModel : ChatBotBasicModel
    {
        public string Url { get; set; }
        public bool UseWelcomeMessage { get; set; }
    }

    /// <summary>
    /// The Renmenex bot's own fields; posted to ChatProfiles/SaveRenmenexConfiguration with the common ones.
    /// </summary>
    public class ChatBotRenmenexModel : ChatBotBasicModel
    {
        public string Url { get; set; }
        public string CredentialsName { get; set; }
        public string CredentialsPassword { get; set; }
        public string NluKB { get; set; }
        public string QnAKbName { get; set; }
        public string WelcomeText { get; set; }
    }
}
