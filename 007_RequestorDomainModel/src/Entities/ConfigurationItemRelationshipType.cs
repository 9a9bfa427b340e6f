namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Enumerations;

    /// <summary>
    /// Represents a relationship type
    /// </summary>
    public class ConfigurationItemRelationshipType : EntityBase
    {
        /// <summary>
        /// Gets or sets the identifier of the RelationshipType
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Kind of relation this type describes.
        /// </summary>
        public ConfigurationItemRelationEnum Type { get; set; }

        /// <summary>
        /// Label read from the source item towards the target item.
        /// </summary>
        public string RelationshipName { get; set; }

        /// <summary>
        /// Label read from the target item back towards the source item.
        /// </summary>
        public string RelationshipNameInversion { get; set; }

        public string Description { get; set; }

        #region navigation properties

        /// <summary>
        /// All links that use this type.
        /// </summary>
        public virtual ICollection<ConfigurationItemRelationship> Relationship { get; set; }

        #endregion
    }

}
