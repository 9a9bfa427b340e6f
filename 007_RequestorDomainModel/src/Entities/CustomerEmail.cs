using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Customer email. Is used for storing all email of one customer (many-to-many).
  /// </summary>
  public class CustomerEmail : EntityBase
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
    /// The primary key (mail)
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [MaxLength(254)]
    [Index]
    public string Email { get; set; }

    /// <summary>
    /// Index of the submitted e-mail address. 
    /// </summary>
    public int Index { get; set; }
  }
}
