using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Domain of sender email in notification email filter. Sender email have to be from this domain for passing through this filter. 
  /// </summary>
  public class NotificationEmailFilterEmailDomain: EntityBase
  {
    /// <summary>
    /// The primary key
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("NotificationEmailFilter")]
    public int NotificationEmailFilterId { get; set; }

    /// <summary>
    /// Domain of sender email in notification email filter. Sender email have to be from this domain for passing through this filter. 
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [Required]
    [MaxLength(256)]
    public string Domain { get; set; }

    /// <summary>
    /// Instance of NotificationEmailFilter represented by NotificationEmailFilterId.
    /// </summary>
    [Required]
    public virtual NotificationEmailFilter NotificationEmailFilter { get; set; }
  }
}
