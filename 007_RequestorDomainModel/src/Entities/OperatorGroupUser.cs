namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Helper N:N entity, represents operators who are assigned to certain operator group.
    /// </summary>
    /// <seealso cref="Requestor.Domain.Model.Entities.EntityBase" />
    public class OperatorGroupUser : EntityBase
    {
        /// <summary>
        /// Primary key, part of composite key, foreign key to User entity.
        /// For more info on ordering in N:M relations see https://stackoverflow.com/questions/29841693/composite-foreign-key-attributes-order-in-junction-table
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), ForeignKey("User"), MaxLength(AppLimit.MaxAdUserNameOrSidLength)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>
        /// The user.
        /// </value>
        public virtual User User { get; set; }

        /// <summary>
        /// Primary key, part of composite key, foreign key to OperatorGroup entity.
        /// </summary>
        [Key, Column(Order = 1), ForeignKey("OperatorGroup")]
        public int OperatorGroupId { get; set; }

        /// <summary>
        /// Gets or sets the operator group.
        /// </summary>
        /// <value>
        /// The operator group.
        /// </value>
        public virtual OperatorGroup OperatorGroup { get; set; }
    }
}
