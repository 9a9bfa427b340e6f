using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Customer phone. Is used for storing all phones of one customer (many-to-many).
  /// </summary>
  public class CustomerPhone : EntityBase
  {
    /// <summary>
    /// The primary key (customer).
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("Customer")]
    public int CustomerId { get; set; }
    /// <summary>
    /// Instance of Customer represented by CustomerId.
    /// </summary>
    public virtual Customer Customer { get; set; }

    /// <summary>
    /// The primary key (phone).
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [MaxLength(20)]
    [Index]
    public string Phone { get; set; }

    /// <summary>
    /// Index of the phone. 
    /// </summary>
    public int Index { get; set; }
  }
}
