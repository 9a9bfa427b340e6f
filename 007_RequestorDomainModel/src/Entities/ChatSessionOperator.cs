using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// This entity decribes which operators participated on which chat sessions.
  /// </summary>
  public class ChatSessionOperator : EntityBase
  {
    /// <summary>
    /// The primary key (chat session)
    /// </summary>
    [Key]
    [Column(Order = 0, TypeName = "varchar")]
    [ForeignKey("ChatSession")]
    [MaxLength(50)]
    public string ChatSessionId { get; set; }
    /// <summary>
    /// Instance of ChatGuestSession represented by ChatSessionId.
    /// </summary>
    public virtual ChatGuestSession ChatSession { get; set; }

    /// <summary>
    /// The primary key represents User.ProviderKey.
    /// (User.ProviderKey is length 184).
    /// </summary>
    [Key]
    [Column(Order = 1, TypeName = "varchar")]
    [MaxLength(184)]
    public string OperatorProviderKey { get; set; }

    /// <summary>
    /// Full name of the user entitiy used in the chat.
    /// </summary>
    [MaxLength(256)]
    public string OperatorFullName { get; set; }
  }
}
