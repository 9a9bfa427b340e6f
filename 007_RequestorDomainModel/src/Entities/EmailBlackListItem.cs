using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Item of blacklist or whitelist. Can be blocked complete composite address or only local part or server.
  /// Or in whitelist user can ensure that some sent emails to service mailbox definetly won't be blacklisted. 
  /// </summary>
  public class EmailBlackListItem : EntityBase
  {
    /// <summary>
    /// Primary key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }
    /// <summary>
    /// Worth of blacklist or whitelist.
    /// </summary>
    [Index]
    [MaxLength(256)]
    public string Value { get; set; }
    /// <summary>
    /// What is checked in mail (complete address, local part only or server).
    /// </summary>
    public EmailBlackListItemTypeEnum Type { get; set; }
    /// <summary>
    /// Do user wants to block these emails or bypass (whitelist).
    /// </summary>
    public EmailBlackListActionEnum Action { get; set; }
    /// <summary>
    /// Log records.
    /// </summary>
    public virtual ICollection<EmailBlackListLog> EmailBlackListLogs { get; set; }
  }
}
