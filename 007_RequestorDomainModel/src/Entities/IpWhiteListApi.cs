using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A range of IP addresses allowed to call the API (table IpWhiteListApi); a single address has
    /// no AddressRangeTo. Method and Route name the API call the entry was made for.
    /// </summary>
    [Table("IpWhiteListApi")]
    public class IpWhiteListApi : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        public string Method { get; set; }

        public string Route { get; set; }

        [Required]
        [MaxLength(50)]
        public string AddressRangeFrom { get; set; }

        [MaxLength(50)]
        public string AddressRangeTo { get; set; }
    }
}
