namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Configuration of Renmenex Bot on chatroom.
  /// </summary>
  public class ChatProfileRenmenexBotConfiguration : ChatProfileBotConfiguration
  {
    
    /// <summary>
    /// API URL for renmenex bot.
    /// </summary>
    public string Url { get; set; }

    /// <summary>
    /// API username for renmenex bot.
    /// </summary>
    public string CredentialsName { get; set; }

    /// <summary>
    /// API password for renmenex bot.
    /// </summary>
    public string CredentialsPassword { get; set; }

    /// <summary>
    /// QnA knowledgebase guid with pipes.
    /// </summary>
    public string NluKB { get; set; }

    /// <summary>
    /// QnA knowledgebase name.
    /// </summary>
    public string QnAKbName { get; set; }

    /// <summary>
    /// Renmenex bot will send this text calling chat-hub StartWelcome method.
    /// </summary>
    public string WelcomeText { get; set; }
  }
}
