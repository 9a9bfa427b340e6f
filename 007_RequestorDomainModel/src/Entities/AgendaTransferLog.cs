using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Log of agendas transfers. User may transfer created tickets, approved tickets and others. Here all these transfers are logged.
  /// </summary>
  public class AgendaTransferLog : EntityBase
  {
    /// <summary>
    /// Primary key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// When was the transfer initiated.
    /// </summary>
    public DateTime LogDateUtc { get; set; }

    /// <summary>
    /// Administrator id who initiated the transfer.
    /// </summary>
    [Required]
    [MaxLength(184)]
    [Column(TypeName = "varchar")]
    public string UserAdminId { get; set; }
    /// <summary>
    /// Administrator user full name (crated snapshot of last name and first name of administrator).
    /// </summary>
    [Required]
    public string UserAdminFullName { get; set; }

    /// <summary>
    /// Old user id who was the owner of the tickets (from).
    /// </summary>
    [Required]
    [MaxLength(184)]
    [Column(TypeName = "varchar")]
    public string UserFromId { get; set; }
    /// <summary>
    /// Old user full name (crated snapshot of last name and first name of user from).
    /// </summary>
    [Required]
    public string UserFromFullName { get; set; }

    /// <summary>
    /// New user id who is new owner of the tickets (to).
    /// </summary>
    [Required]
    [MaxLength(184)]
    [Column(TypeName = "varchar")]
    public string UserToId { get; set; }
    /// <summary>
    /// New user full name (crated snapshot of last name and first name of user to).
    /// </summary>
    [Required]
    public string UserToFullName { get; set; }

    /// <summary>
    /// Transfer type: created tickets, approved tickets and others.
    /// </summary>
    public int AgendaTransferType { get; set; }

    /// <summary>
    /// Tickets which were subject of transfer.
    /// </summary>
    public virtual ICollection<Ticket> Tickets { get; set; }
  }
}
