/*
 * Defines a named skill of up to 256 characters, with a description. It is linked to users through
 * UserSkills and to automatic ticket assignment entries.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class Skill : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public int Index { get; set; }

        [MaxLength(256)]
        public string Name { get; set; }

        public string Description { get; set; }

        public virtual ICollection<UserSkill> UserSkills { get; set; }

        public virtual ICollection<AutomaticTicketAssignment> AutomaticTicketAssignments { get; set; }
    }
}
