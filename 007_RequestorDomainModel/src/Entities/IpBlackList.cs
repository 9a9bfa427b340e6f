using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A blocked range of IP addresses (table IpBlackList); a single address has no AddressRangeTo.
    /// </summary>
    [Table("IpBlackList")]
    public class IpBlackList : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(50)]
        public string AddressRangeFrom { get; set; }

        [MaxLength(50)]
        public string AddressRangeTo { get; set; }

        public string Description { get; set; }
    }
}
