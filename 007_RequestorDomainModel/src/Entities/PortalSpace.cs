using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Portal space is basically the main part of the portal webpage - `display section`.
  /// It is the whole block of web page. It can contain multipe spaces. Can be enabled or disabled by visitor manually. 
  /// 
  /// When you create new portal space it is disabled until someone enables it. Visitor can manually enable / disable portal spaces on the web.
  /// 
  /// Can contain portal items (placed inside of space - PortalSpacePortalItem) or html source (PortalSpaceHtmlItem - E.g. slideshow)
  /// that is fully defined, searchbox (PortalSpaceSearchboxItem) with restrictions (defined by visible categories),
  /// navigation by categories (PortalSpaceCategoryNavigationItem) in a tree with sorting (which items and subcategories to display on the web portal). 
  ///  </summary>
  public class PortalSpace : EntityBase
  {
    /// <summary>
    /// Primary key.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Portal of the space.
    /// </summary>
    [ForeignKey("Portal")]
    public int PortalId { get; set; }
    /// <summary>
    /// Instance of Portal represented by PortalId.
    /// </summary>
    public virtual Portal Portal { get; set; }

    /// <summary>
    /// Items in the space.
    /// </summary>
    public virtual ICollection<PortalSpaceItem> PortalSpaceItems { get; private set; }

    /// <summary>
    /// Creates the items set because its setter is private; without this, adding an item to a new
    /// space would throw a null reference before any save.
    /// </summary>
    public PortalSpace()
    {
      // HashSet holds each space item reference once, so adding the same instance twice keeps a
      // single row; ordering inside the space comes only from each item's Index.
      PortalSpaceItems = new HashSet<PortalSpaceItem>();
    }
  }
}
