/*
 * Defines a tag that tickets, customers and users link to through their join entities. It holds a
 * display name, a lowercased copy used for lookups, a type, a static flag and three colour
 * strings.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class Tag : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [MaxLength(120)]
        public string Name { get; set; }

        /// <summary>
        /// This class does not derive NameLower from Name, so whoever sets Name must set this
        /// column too. It is indexed and has the same 120-character cap.
        /// </summary>
        [Required]
        [Index]
        [MaxLength(120)]
        public string NameLower { get; set; }
        public bool Static { get; set; }

        public TagTypeEnum Type { get; set; }

        public string TextColor { get; set; }
        public string BorderColor { get; set; }
        public string BackgroundColor { get; set; }


        public virtual ICollection<TicketTag> Tickets { get; set; }
        public virtual ICollection<CustomerTag> Customers { get; set; }
        public virtual ICollection<UserTag> Users { get; set; }
    }
}
