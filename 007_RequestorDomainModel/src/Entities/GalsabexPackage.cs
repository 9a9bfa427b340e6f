using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A parcel of the Galsabex parcel service, known by its unique number and linked to tickets.
    /// </summary>
    public class GalsabexPackage : EntityBase
    {
        public GalsabexPackage()
        {
            Tickets = new HashSet<Ticket>();
        }

        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(256)]
        [Index(IsUnique = true)]
        public string Number { get; set; }

        public virtual ICollection<Ticket> Tickets { get; set; }
    }
}
