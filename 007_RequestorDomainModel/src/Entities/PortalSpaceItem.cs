using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Abstract class for all portal space items.
  /// </summary>
  public abstract class PortalSpaceItem : EntityBase
  {
    /// <summary>
    /// Primary Key (shared with deriving entities).
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Order of the item in the portal space. It can be used in fomula of display issues (like column width) together with item index value.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Portal space the space item belongs to.
    /// </summary>
    [ForeignKey("PortalSpace")]
    public int PortalSpaceId { get; set; }
    /// <summary>
    /// Instance of PortalSpace represented by PortalSpaceId.
    /// </summary>
    public virtual PortalSpace PortalSpace { get; set; }
  }
}
