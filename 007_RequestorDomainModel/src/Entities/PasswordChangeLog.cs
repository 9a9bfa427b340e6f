using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Password history. uers change their passwords at a given interval, and Requestor does not allow them to use the same password twice in a row.
  /// </summary>
  public class PasswordChangeLog : EntityBase
  {
    /// <summary>
    /// Primary key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// ID of User entity (external provider ID).
    /// </summary>
    [Required]
    [ForeignKey("User")]
    [Column(TypeName = "varchar")]
    [MaxLength(184)]
    public string UserId { get; set; }

    /// <summary>
    /// Instance of User represented by UserId.
    /// </summary>
    public virtual User User { get; set; }

    /// <summary>
    /// Password hash (hashing using algorithm from Owin security system) of the new password set by user.
    /// </summary>
    public string PasswordHash { get; set; }

    /// <summary>
    /// Date and time of this change.
    /// </summary>
    public DateTime ChangeDateUtc { get; set; }
  }
}
