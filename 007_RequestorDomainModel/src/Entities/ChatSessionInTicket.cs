using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// This entity decribes which chat sessions have been included in which ticket entity.
  /// </summary>
  public class ChatSessionInTicket : EntityBase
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
    /// The primary key (ticket).
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [ForeignKey("Ticket")]
    public int TicketId { get; set; }

    /// <summary>
    /// This is special property reflecting indexed column (100 char) in ChatGuestSession (ProviderKey).
    /// In this entity is this property stored so that it is possible to retrieve in LINQ (inner join) these data
    /// with one SQL call. (Allmost all calls are based on properties not full entities!)
    /// </summary>
    [Column(TypeName = "varchar")]
    [MaxLength(184)]
    public string UserProviderKey { get; set; }

    /// <summary>
    /// When was chat session document initiated (used for assigning chat to tickets).
    /// Searching for chat sessions is done in range of time stamps (before, after).
    /// </summary>
    public DateTime CreationDateUtc { get; set; }

    /// <summary>
    /// Instance of ChatGuestSession represented by ChatSessionId.
    /// </summary>
    public virtual ChatGuestSession ChatSession { get; set; }

    /// <summary>
    /// Instance of Ticket represented by TicketId.
    /// </summary>
    public virtual Ticket Ticket { get; set; }
  }
}
