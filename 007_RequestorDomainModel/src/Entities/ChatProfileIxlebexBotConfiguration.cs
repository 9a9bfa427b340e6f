/*
 * Bot settings variant adding a URL and a welcome-message flag.
 */
namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileIxlebexBotConfiguration : ChatProfileBotConfiguration
    {
        public string Url { get; set; }

        public bool UseWelcomeMessage { get; set; }
    }
}
