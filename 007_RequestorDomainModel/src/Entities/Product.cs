using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Product. Technical product (in HD software) represents a customizable web form defining product fields.
  /// 
  /// Product fields with custom fields can be dynamically displayed in visitor's form at the web 
  /// based on a selected product in our HelpDesk system
  /// (product could be hardware, software, services or others). 
  /// Each product has an assigned set of adjusted properties and array of form fields. 
  /// These form fields coud be required or not, and we can show an description (hint message) 
  /// in each field. Besides last property description, other setting is possible - show product in each
  /// select (no need to press show more button on the web).
  /// 
  /// You can customize every product field by defining:
  /// - Position of the field in the form (sorting order).
  /// - Description of the field (Field hint message).
  /// - Required or not field indicator.
  /// - Enable this field for forms with small number of fields.
  /// 
  /// You can set up in which form should your product be shown in short form select with some visibility options.  
  /// </summary>
  public class Product
  {
    /// <summary>
    /// Primary Key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Name.
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Name { get; set; }

    /// <summary>
    /// Why no code. Requestor identifies products by Id (identity). Requestor is not interested in any code (e.g. "proxy machine").
    /// But code is important thing for import and export to other aplications.
    /// This code is given, and should be unique across all products.
    /// </summary>
    [MaxLength(32)]
    public string Code { get; set; }
    /// <summary>
    /// Color of the product. Used for distinguishing products on the web. Color is set in hexadecimal code (#FF0000). May be used in CSS styles.
    /// </summary>
    [MaxLength(32)]
    public string Color { get; set; }
    /// <summary>
    /// Description of the product (for administration purposes only).
    /// </summary>
    public string Description { get; set; }
    /// <summary>
    /// Visibility of the product on the web. If product is not shown on the web no new tickets can be created using the product.
    /// </summary>
    public bool IsDisabled { get; set; }
    /// <summary>
    /// Font icon for portal (for instance `credit-card` creates on portal icon of credit card.
    /// </summary>
    [MaxLength(64)]
    public string FontIcon { get; set; }

    /// <summary>
    /// Product image.
    /// </summary>
    public byte[] Image { get; set; }

    /// <summary>
    /// Product category.
    /// </summary>
    [ForeignKey("ProductCategory")]
    public int? ProductCategoryId { get; set; }
    /// <summary>
    /// Instance of ProductCategory represented by ProductCategoryId.
    /// </summary>
    public virtual ProductCategory ProductCategory { get; set; }

    /// <summary>
    /// Set of all items the product belongs to. Where should the product be placed in the list.
    /// </summary>
    public virtual ICollection<ProductItem> ProductItems { get; private set; }
    /// <summary>
    /// Set of all fields belonging to the product.
    /// </summary>
    public virtual ICollection<ProductField> ProductFields { get; private set; }

    /// <summary>
    /// Constructor for intilization and complete relation.
    /// </summary>
    public Product()
    {
      // Both sets are created here because their setters are private and must never be null for
      // callers that add to a product before it is saved.
      ProductItems = new HashSet<ProductItem>();
      // The fields set is the only place the product form is defined; fields are shown by their
      // own Index, not by the order of this set, because a HashSet has no stable order.
      ProductFields = new HashSet<ProductField>();
    }
  }
}
