namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations.Schema;
    using Requestor.Domain.Enumerations;

    /// <seealso cref="Requestor.Domain.Model.Entities.UserDisplayFormField" />
    public class UserSimpleRoleDisplayFormField : UserDisplayFormField
    {
        /// <summary>
        /// Gets or sets the type of the user simple role specific.
        /// </summary>
        /// <value>
        /// The type of the user simple role specific.
        /// </value>
        public UserSimpleRoleDisplayFormFieldTypeEnum? UserSimpleRoleSpecificType { get; set; }

        /// <summary>Foreign key for CustomerField (may be NULL)</summary>
        /// <value>Foreign key for CustomerField (may be NULL)</value>
        [ForeignKey("CustomerField")]
        public int? CustomerFieldId { get; set; }
        /// <summary>
        /// Gets or sets the customer field.
        /// </summary>
        /// <value>
        /// The customer field.
        /// </value>
        public virtual CustomerField CustomerField { get; set; }
    }
}
