using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    /// <summary>
    /// An object to represent a Service Level Agreement.
    /// Allows a decription of goal response time targets after which
    /// the operators which are auditing an SLA can take action.
    /// </summary>
    public class SlaODataModel
    {
        /// <summary>
        /// A unique identifier of the SLA.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// A unique name for an SLA.
        /// </summary>
        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// A more descriptive way to reference the SLA.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// To inidicate that a SLA should no longer be employed.
        ///</summary>
        public bool Disabled { get; set; }

        /// <summary>
        /// The type of SLA to apply.
        /// </summary>
        public SlaTypeEnum SlaType { get; set; }

        /// <summary>
        /// Indicates that these SLAs should only be available for operators to apply
        /// to a ticket.
        /// </summary>
        public bool OperatorsOnly { get; set; }

        /// <summary>
        /// List of tickets to which SLA applied.
        /// </summary>
        public virtual ICollection<TicketSlaODataModel> TicketSlas { get; set; }

        /// <summary>
        /// make data selector
        /// </summary>
        /// <returns></returns>
        public static System.Func<Sla, SlaODataModel> ODataSelector()
        {
            // Only scalar fields are copied, so TicketSlas stays null in the result. SlaType
            // passes through as the enum itself, while priority and ticket types are carried as
            // name strings. The Required and StringLength(256) attributes are feed metadata; this
            // projection does not check Name against them.
            return x => new SlaODataModel
            {
                Id=x.Id,
                Name=x.Name,
                Description=x.Description,
                Disabled=x.Disabled,
                SlaType=x.SlaType,
                OperatorsOnly=x.OperatorsOnly

            };
        }
    }
}
