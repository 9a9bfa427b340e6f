namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Enumerations;
    using Requestor.Application.Core.Roles;

    /// <summary>
    /// AD user groups cache
    /// </summary>
    /// <seealso cref="Requestor.Domain.Model.Entities.EntityBase" />
    public class AdUserGroup : EntityBase
    {

        #region Props

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Key, MaxLength(256), Column(TypeName = "varchar")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// AD domain where is this group
        /// </summary>
        [MaxLength(256)]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the users.
        /// </summary>
        /// <value>
        /// The users.
        /// </value>
        public virtual ICollection<User> Users { get; set; }


        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public AdUserGroupTypeEnum Type { get; set; }


        /// <summary>
        /// Role that will be assigned to the user.
        /// </summary>
        public RolesEnum? DefaultRole { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [set default role for users without role].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [set default role for users without role]; otherwise, <c>false</c>.
        /// </value>
        public bool SetDefaultRoleForUsersWithoutRole { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [repair roles].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [repair roles]; otherwise, <c>false</c>.
        /// </value>
        public bool RepairRoles { get; set; }

        /// <summary>
        /// Gets or sets the children groups.
        /// </summary>
        /// <value>
        /// The children groups.
        /// </value>
        public virtual ICollection<AdUserGroup> ChildrenGroups { get; set; }

        /// <summary>
        /// Gets or sets the parent groups groups.
        /// </summary>
        /// <value>
        /// The parent groups groups.
        /// </value>
        public virtual ICollection<AdUserGroup> ParentGroups { get; set; }
        #endregion

    }
}
