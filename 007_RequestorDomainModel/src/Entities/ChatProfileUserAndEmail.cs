using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// User and email of visitor for preparing for sending chat in email to customer
  /// via "prepare email" function in chat-window.
  /// </summary>
  public class ChatProfileUserAndEmail : EntityBase
  {
    /// <summary>
    /// Primary key.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// ID of User entity (external provider ID).
    /// </summary>
    [MaxLength(184)]
    [Column(TypeName = "varchar")]
    [ForeignKey("User")]
    public string UserId { get; set; }
    /// <summary>
    /// Instance of User entity.
    /// </summary>
    public virtual User User { get; set; }

    /// <summary>
    /// Email.
    /// </summary>
    [MaxLength(256)]
    public string Email { get; set; }

    /// <summary>
    /// ID of ChatProfile entity.
    /// </summary>
    [ForeignKey("ChatProfile")]
    public int ChatProfileId { get; set; }
    /// <summary>
    /// Instance of ChatProfile entity.
    /// </summary>
    public virtual ChatProfile ChatProfile { get; set; }
  }
}
