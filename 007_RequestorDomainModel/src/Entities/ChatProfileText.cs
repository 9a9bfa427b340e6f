/*
 * Holds one set of visitor-chat display texts per chat profile and language. The composite key of
 * ChatProfileId (order 0) and a two-letter varchar LangTag (order 1) allows one row per pair, so a
 * new language is a new row, not new columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Configuration of visitor chat on website.
  /// </summary>
  public class ChatProfileText : EntityBase
  {
    /// <summary>
    /// ID of ChatProfile entity.
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("ChatProfile")]
    public int ChatProfileId { get; set; }

    /// <summary>
    /// Instance of ChatProfile entity.
    /// </summary>
    public virtual ChatProfile ChatProfile { get; set; }

    /// <summary>
    /// Language (ISO639) - https://en.wikipedia.org/wiki/List_of_ISO_639-1_codes
    /// </summary>
    [Key]
    [Column(Order = 1, TypeName = "varchar")]
    [MaxLength(2)]
    public string LangTag { get; set; }

    /// <summary>
    /// None of these text properties has MaxLength or Required, so each may be null and this class
    /// sets no length limit.
    /// </summary>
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
    /// <summary>
    /// Every text, this one included, is stored per row, so each LangTag row needs its own value.
    /// </summary>
    public string HighlighterText { get; set; }
  }
}
