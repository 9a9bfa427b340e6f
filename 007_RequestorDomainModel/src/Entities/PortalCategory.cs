using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Categories to tag portal items. Also PortalCategories are sorted hierarchically (root, child, subchild, etc.).
  /// </summary>
  public class PortalCategory
  {
    /// <summary>
    /// Primary key.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Portal of the category.
    /// </summary>
    [ForeignKey("Portal")]
    public int PortalId { get; set; }
    /// <summary>
    /// Instance of Portal represented by PortalId.
    /// </summary>
    public virtual Portal Portal { get; set; }

    /// <summary>
    /// Is this id the root category?
    /// </summary>
    public bool IsRoot { get; set; }
    /// <summary>
    /// Is this category the default one? Then portal items with no category will added to it (including web categories).
    /// There can be only one default category per portal.
    /// </summary>
    public bool Default { get; set; }

    /// <summary>
    /// Order in the tree level.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Parent of the category. Is root category, then null.
    /// </summary>
    [ForeignKey("ParentCategory")]
    public int? ParentId { get; set; }
    /// <summary>
    /// Parent category.
    /// </summary>
    public virtual PortalCategory ParentCategory { get; set; }

    /// <summary>
    /// Category name.
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Name { get; set; }

    /// <summary>
    /// Optional display color, limited to 32 characters like the portal and product colors so the
    /// same values fit in every one of these columns.
    /// </summary>
    [MaxLength(32)]
    public string Color { get; set; }

    /// <summary>
    /// Subcategories. The field is needed for making the set complete.
    /// </summary>
    [InverseProperty("ParentCategory")]
    public virtual ICollection<PortalCategory> PortalSubCategories { get; private set; }
    /// <summary>
    /// All portal items which have this category (M2M). Is tereated as collection of selected search item.
    /// </summary>
    public virtual ICollection<PortalItemPortalCategory> PortalItemsPortalCategory { get; private set; }

    /// <summary>
    /// Constructor for intilization and complete relation.
    /// </summary>
    public PortalCategory()
    {
      // Subcategories are the inverse of ParentId; a category added here has its ParentId set by
      // Entity Framework on save, which keeps the tree consistent from either side.
      PortalSubCategories = new HashSet<PortalCategory>();
      // The item links are created empty so a fresh category can be tagged before it is saved, and
      // the private setter keeps the set from being swapped out.
      PortalItemsPortalCategory = new HashSet<PortalItemPortalCategory>();
    }
  }
}
