using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// An item in the portal can have one or several categories. This helps users to easily search (together with filter searching) what they are looking for.
  /// </summary>
  public class PortalItemPortalCategory
  {
    /// <summary>
    /// Portal item receiving this category.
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
    /// Category which is related to the item.
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [ForeignKey("PortalCategory")]
    public int PortalCategoryId { get; set; }
    /// <summary>
    /// Instance of PortalCategory represented by PortalCategoryId.
    /// </summary>
    public virtual PortalCategory PortalCategory { get; set; }

    /// <summary>
    /// Order of the item in portal category - how it will be displayed in the table inside the category on the web.
    /// </summary>
    public int Index { get; set; }
  }
}
