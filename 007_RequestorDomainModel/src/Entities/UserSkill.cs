namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Helper N:N entity
    /// </summary>
    [Table("UsersSkills")]
    public class UserSkill : EntityBase
    {
        /// <summary>
        /// Primary key, foreign key to Skill entity
        /// For more info on ordering in N:N relations see https://stackoverflow.com/questions/29841693/composite-foreign-key-attributes-order-in-junction-table
        /// </summary>
        [Key, Column(Order = 0)]
        [ForeignKey("Skill")]
        public int SkillId { get; set; }

        /// <summary>Skill</summary>
        public virtual Skill Skill { get; set; }

        /// <summary>Primary key, foreign key to User entity</summary>
        [Key, Column(Order = 1)]
        [ForeignKey("User")]
        public string UserId { get; set; }

        /// <summary>User</summary>
        public virtual User User { get; set; }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        public int Index { get; set; }
    }
}
