using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Base class for all chat sessions.
  /// </summary>
  public abstract class ChatSession : EntityBase
  {
    /// <summary>
    /// Unique identifier.
    /// </summary>
    [Key]
    [Column(TypeName = "varchar")]
    [MaxLength(50)]
    public string Id { get; set; }

    /// <summary>
    /// When was chat session document initiated.
    /// </summary>
    public DateTime CreationDateUtc { get; set; }

    /// <summary>
    /// ChatMessages of this chat session.
    /// </summary>
    public virtual ICollection<ChatMessage> ChatMessages { get; set; }

    /// <summary>
    /// ChatCalls of this chat session.
    /// </summary>
    public virtual ICollection<ChatCall> ChatCalls { get; set; }
  }
}
