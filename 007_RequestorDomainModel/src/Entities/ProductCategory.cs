using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// A named, coloured category of products; a product belongs to at most one category.
  /// </summary>
  public class ProductCategory : EntityBase
  {
    public ProductCategory()
    {
      Products = new HashSet<Product>();
    }

    [Key]
    public int Id { get; set; }

    [Required]
    [MaxLength(256)]
    public string Name { get; set; }

    [MaxLength(AppLimit.MaxColorLength)]
    public string Color { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Products of this category (other side of Product.ProductCategory).
    /// </summary>
    public virtual ICollection<Product> Products { get; set; }
  }
}
