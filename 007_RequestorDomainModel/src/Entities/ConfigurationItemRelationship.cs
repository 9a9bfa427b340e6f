namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a ConfigurationItemRelationship Type
    /// </summary>
    public class ConfigurationItemRelationship : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the source ConfigurationItem
        /// </summary>
        [Key, Column(Order = 0), ForeignKey(nameof(ConfigurationItemFrom))]
        public int ConfigurationItemFromId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the target ConfigurationItem
        /// </summary>
        [Key, Column(Order = 1), ForeignKey(nameof(ConfigurationItemTo))]
        public int ConfigurationItemToId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the RelationshipType
        /// </summary>
        [Key, Column(Order = 2), ForeignKey(nameof(RelationshipType))]
        public int RelationshipTypeId { get; set; }

        #region navigation properties

        /// <summary>
        /// Source end of the link; ConfigurationItem exposes two collections of this type, so each
        /// end must map to its own collection for Entity Framework to tell them apart.
        /// </summary>
        public virtual ConfigurationItem ConfigurationItemFrom { get; set; }

        /// <summary>
        /// Target end of the link. Because From, To and RelationshipTypeId form the key, the same
        /// pair of items may be linked once per relationship type, and the reverse pair is a
        /// separate row.
        /// </summary>
        public virtual ConfigurationItem ConfigurationItemTo { get; set; }

        /// <summary>
        /// Gives the label for the link, read from the source side or, inverted, from the target
        /// side.
        /// </summary>
        public virtual ConfigurationItemRelationshipType RelationshipType { get; set; }

        #endregion
    }

}
