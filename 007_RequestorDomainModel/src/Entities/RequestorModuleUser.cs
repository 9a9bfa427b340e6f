/*
 * Join row linking one user, identified only by provider key, to one module.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class RequestorModuleUser : EntityBase
    {
        /// <summary>
        /// Composite key of user key and module, so a user is linked to a module at most once;
        /// unlike InternalGroupUser there is no User navigation.
        /// </summary>
        [Key, Column(Order = 0, TypeName = "varchar"), MaxLength(184)]
        public string UserProviderKey { get; set; }
        [Key, Column(Order = 1), ForeignKey("RequestorModule")]
        public RequestorModuleEnum Module { get; set; }
        public virtual RequestorModule RequestorModule { get; set; }
    }
}
