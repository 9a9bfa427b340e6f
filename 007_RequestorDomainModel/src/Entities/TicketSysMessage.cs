/*
 * System-generated ticket message, a TicketMessage subtype identified by a required resource enum,
 * carrying up to six optional string values and up to three optional user keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class TicketSysMessage : TicketMessage
    {
        [Required]
        public TicketSysMessageResourceEnum Resource { get; set; }

        /// <summary>
        /// The six CodeBook strings have no MaxLength, so their length is not capped by this
        /// mapping.
        /// </summary>
        public string CodeBook1 { get; set; }
        public string CodeBook2 { get; set; }
        public string CodeBook3 { get; set; }
        public string CodeBook4 { get; set; }
        public string CodeBook5 { get; set; }
        public string CodeBook6 { get; set; }

        /// <summary>
        /// Each of the three user keys is a varchar(184) column with its own index, the same width
        /// UserProviderKey has on the other entities.
        /// </summary>
        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey1 { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey2 { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey3 { get; set; }
    }
}
