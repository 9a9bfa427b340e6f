namespace RequestorWebMVC.Models
{
    /// <summary>
    /// What the chat widget shows of the profile's chat bot (ChatProfileBotConfiguration): the welcome text
    /// above the entry form.
    /// </summary>
    public class ChatBotModel
    {
        public string FormWelcomeText { get; set; }
    }
}
