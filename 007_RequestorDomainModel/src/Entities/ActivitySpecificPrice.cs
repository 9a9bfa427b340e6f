using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Price of an Activity for one customer or one customer group, in its own Currency, which can
    /// differ from the activity's currency.
    /// </summary>
    public class ActivitySpecificPrice : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// The non-nullable key makes this link required, which Entity Framework maps with cascade
        /// delete by convention.
        /// </summary>
        [ForeignKey(nameof(Activity))]
        public int ActivityId { get; set; }
        public virtual Activity Activity { get; set; }

        public double Price { get; set; }

        public CurrencyEnum Currency { get; set; }

        /// <summary>
        /// Either <see cref="CustomerId"/> or <see cref="CustomerGroupId"/> can be specified.
        /// </summary>
        [ForeignKey(nameof(Customer))]
        public int? CustomerId { get; set; }
        public virtual Customer Customer { get; set; }

        /// <summary>
        /// Either <see cref="CustomerId"/> or <see cref="CustomerGroupId"/> can be specified.
        /// </summary>
        [ForeignKey(nameof(CustomerGroup))]
        public int? CustomerGroupId { get; set; }
        public virtual CustomerGroup CustomerGroup { get; set; }
    }
}
