using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Log of blacklist. Every check in every email is logged into this log. Statistics can be shown.
  /// </summary>
  public class EmailBlackListLog : EntityBase
  {
    /// <summary>
    /// Primary key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }
    /// <summary>
    /// When was the mail checked and log was created.
    /// </summary>
    [Index]
    public DateTime CreatedUtc { get; set; }
    /// <summary>
    /// Item processed is stored in log. It is logged for fatser queries for reporting.
    /// </summary>
    [ForeignKey("EmailBlackListItem")]
    public int? EmailBlackListItemId { get; set; }
    /// <summary>
    /// Item instance.
    /// </summary>
    public virtual EmailBlackListItem EmailBlackListItem { get; set; }

    /// <summary>
    /// Mail subject.
    /// </summary>
    [MaxLength(512)]
    public string Subject { get; set; }
    /// <summary>
    /// Mail sender.
    /// </summary>
    [MaxLength(256)]
    public string Sender { get; set; }
    /// <summary>
    /// Mail recipient.
    /// </summary>
    [MaxLength(256)]
    public string Recipient { get; set; }
    /// <summary>
    /// Mail message id.
    /// </summary>
    [MaxLength(998)]
    public string MessageId { get; set; }
    /// <summary>
    /// ID of ServiceMailbox entity.
    /// </summary>
    [ForeignKey("ServiceMailbox")]
    public int? ServiceMailboxId { get; set; }
    /// <summary>
    /// ServiceMailbox presentation.
    /// </summary>
    public virtual ServiceMailbox ServiceMailbox { get; set; }

    /// <summary>
    /// Action performed on the email.
    /// </summary>
    public EmailBlackListActionEnum Action { get; set; }
  }
}
