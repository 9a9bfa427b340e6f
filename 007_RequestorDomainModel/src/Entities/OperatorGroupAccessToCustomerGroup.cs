using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Customer groups accessible by (many-to-many).
  /// </summary>
  [Table("OperatorGroupsAccessToCustomerGroups")]
  public class OperatorGroupAccessToCustomerGroup : EntityBase
  {
    /// <summary>
    /// The primary key (customer group).
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("CustomerGroup")]
    public int CustomerGroupId { get; set; }
    /// <summary>
    /// Instance of CustomerGroup represented by CustomerGroupId.
    /// </summary>
    public virtual CustomerGroup CustomerGroup { get; set; }

    /// <summary>
    /// The primary key (operator group).
    /// </summary>
    [Key]
    [Column(Order = 1)]
    [ForeignKey("OperatorGroup")]
    public int OperatorGroupId { get; set; }
    /// <summary>
    /// Instance of OperatorGroup represented by OperatorGroupId.
    /// </summary>
    public virtual OperatorGroup OperatorGroup { get; set; }

    /// <summary>
    /// Can edit or only view customer (Customer of UserAwaitingForApproval).
    /// </summary>
    public bool OnlyView { get; set; }
  }
}
