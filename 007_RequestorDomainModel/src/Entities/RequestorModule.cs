/*
 * Per-module settings entity holding availability and audience flags plus the operator groups,
 * internal groups, customers and individual users linked to the module.
 */
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class RequestorModule : EntityBase
    {
        /// <summary>
        /// The enum value itself is the key, so there is at most one settings row per module and no
        /// generated id.
        /// </summary>
        [Key]
        public RequestorModuleEnum Module { get; set; }
        public bool Available { get; set; }
        public bool Operators { get; set; }
        public bool SmartUsers { get; set; }
        public bool EndUsers { get; set; }
        public bool IndividualAccess { get; set; }
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<RequestorModuleUser> Users { get; set; }
    }
}
