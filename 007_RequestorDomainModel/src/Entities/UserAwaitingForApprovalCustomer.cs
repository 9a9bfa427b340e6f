using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Customer who user wants to request access to. (many-to-many)
  /// </summary>
  public class UserAwaitingForApprovalCustomer : EntityBase
  {
    /// <summary>
    /// The primary key (user awaiting for approval).
    /// Is not used Guid, because all entities are int.
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("UserAwaitingForApproval")]
    public int UserAwaitingForApprovalId { get; set; }
    /// <summary>
    /// Instance of UserAwaitingForApproval represented by UserAwaitingForApprovalId.
    /// </summary>
    public virtual UserAwaitingForApproval UserAwaitingForApproval { get; set; }

    /// <summary>
    /// The primary key (customer).
    /// Is not used Guid, because all entities are int.
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [ForeignKey("Customer")]
    public int CustomerId { get; set; }
    /// <summary>
    /// Instance of Customer represented by CustomerId.
    /// </summary>
    public virtual Customer Customer { get; set; }

    /// <summary>
    /// If user requested default customer.
    /// </summary>
    public bool IsDefault { get; set; }
  }
}
