namespace Requestor.Domain.Model.Entities
{
    using Requestor.Domain.Model.Enumerations;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Entita UserTicketRightBox_Order, definuje razeni pravych krabic a jejich viditelnost
    /// </summary>
    public class UserTicketRightBoxOrder : EntityBase
    {
        /// <summary>
        /// User entity is on MANY side
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(AppLimit.MaxAdUserNameOrSidLength)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [Key, Column(Order = 1)]
        public TicketRightBoxTypeEnum Type { get; set; }

        /// <summary>
        /// Gets or sets the index (order).
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        [Key, Column(Order = 2)]
        public int Index { get; set; }

        /// <summary>
        /// Index is part of the composite key, so moving a box to another position means removing
        /// the row and adding a new one; EF rejects key changes on a tracked entity.
        /// </summary>
        public bool Show { get; set; }
    }
}
