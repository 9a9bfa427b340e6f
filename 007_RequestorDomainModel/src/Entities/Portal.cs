using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Portal is used by visitors as public interface to HD.
  /// 
  /// Portal is hosted on the web portal address (presentation layer). 
  /// To display portal content visitor need to know Portal ID and the portal have to be enable (IsDisabled == FALSE). 
  /// Disabled portal doesn't display content to visitors and present `no_portal` message.
  /// 
  /// Each Portal is owned by default User. This user then owns some Portal Category and Items as well.
  /// 
  /// Portal has additional functionalities. Color can be set (on the web it can be used as web CSS styles id).
  /// Spaces, categories and items are also able to have own colors to help distinguishing them each other.
  /// Please remember that portal can contain up to 10 categories on level 0 (with any depth of subcategories).
  /// 
  /// </summary>
  public class Portal : EntityBase
  {
    /// <summary>
    /// Primary key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Portal name.
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Name { get; set; }

    /// <summary>
    /// Portal description.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Order of portaly. Taken into accound in visitors portal dropdown menu.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Is this portal default? Should it be preset on visitors web portal? Only one portal in the set can be "IsDefault=true".
    /// </summary>
    public bool IsDefault { get; set; }

    /// <summary>
    /// Is the portal disabled? Disabled portal doesn't display content to the visitors and present `no_portal` message.
    /// </summary>
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Color of portal. Can be used in web CSS styles id.
    /// </summary>
    [MaxLength(32)]
    public string Color { get; set; }

    /// <summary>
    /// All portal languages. This is useful for portal mechanism for SEO. It is created not to cover all languages on the WEB (and must not be listed
    /// in sitemaps).
    /// 
    /// NOTE: portal always have English.
    /// </summary>
    public virtual ICollection<PortalLanguage> PortalLanguages { get; private set; }
    /// <summary>
    /// All portal spaces (block of the web page). Visitors can switch between disabled and enabled space.
    /// </summary>
    public virtual ICollection<PortalSpace> PortalSpaces { get; private set; }
    /// <summary>
    /// All portal categories (children categories are not loaded, they are navigation properties).
    /// </summary>
    public virtual ICollection<PortalCategory> PortalCategories { get; private set; }
    /// <summary>
    /// All items in the portal.
    /// </summary>
    public virtual ICollection<PortalItem> PortalItems { get; private set; }

    /// <summary>
    /// Constructor for setting some parameters.
    /// </summary>
    public Portal()
    {
      // Collections are created here because their setters are private, so code outside the entity
      // can only add to or clear them, never replace them.
      PortalSpaces = new HashSet<PortalSpace>();
      // With the sets created up front, a new portal that is not yet tracked can take categories,
      // spaces and items before the first save without a null check.
      PortalCategories = new HashSet<PortalCategory>();
      // When the entity is loaded through a lazy-loading proxy, Entity Framework fills these same
      // sets instead of assigning new ones, so references held by callers stay valid.
      PortalItems = new HashSet<PortalItem>();
      // A new portal starts with no languages at all; the English language the comments expect
      // must be added explicitly by whoever creates the portal.
      PortalLanguages = new HashSet<PortalLanguage>();
    }
  }
}
