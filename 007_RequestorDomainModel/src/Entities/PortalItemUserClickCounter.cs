using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Counter for click for each user. Used for counting user clicks in a day. Click log entity is not used because of its complexity
  /// (because in log you can cancel your own click - 2 moves instead one in this case).
  /// 
  /// Limit of clicks in one day is enabled and controlled by system parameters.
  /// </summary>
  public class PortalItemUserClickCounter
  {
    /// <summary>
    /// Portal item in which user made click.
    /// 
    /// The primary key (portal item).
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("PortalItem")]
    public int PortalItemId { get; set; }
    /// <summary>
    /// Instance of PortalItem represented by PortalItemId.
    /// </summary>
    public virtual PortalItem PortalItem { get; set; }

    /// <summary>
    /// ProviderKey user who made the click.
    /// 
    /// User ID. ID of User entity (external provider ID).
    /// The primary key (user).
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [ForeignKey("User")]
    public string UserProviderKey { get; set; }
    /// <summary>
    /// Instance of User entity.
    /// </summary>
    public virtual User User { get; set; }

    /// <summary>
    /// Clicks per day counter.
    /// </summary>
    public int Counter { get; set; }
  }
}
