namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Represents a ConfigurationItemUser Type
    /// </summary>
    public class ConfigurationItemUser : EntityBase
    {
        /// <summary>
        /// Gets or sets an user key
        /// </summary>
        [Key, MaxLength(184), Column(TypeName = "varchar", Order = 0)]
        public string UserKey { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the ConfigurationItem
        /// </summary>
        [Key, Column(Order = 1), ForeignKey(nameof(ConfigurationItem))]
        public int ConfigurationItemId { get; set; }

        #region navigation properties
        /// <summary>
        /// Gets or sets a ConfigurationItem
        /// </summary>
        public virtual ConfigurationItem ConfigurationItem { get; set; }
        #endregion
    }

}
