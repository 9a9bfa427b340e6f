/*
 * Describes a ticket system event as an OData entity. It inherits the id, ticket link, creation
 * time and privacy flag from TicketMessageODataModel, and adds the event resource value and six
 * CodeBook strings. The selector copies each field straight from a TicketSysMessage, renaming
 * Resource to TicketEvent and CreatedUTC to CreatedUtc, and leaves Ticket null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketEventODataModel:TicketMessageODataModel
    {
        /// <summary>
        /// The system event which occurred
        /// </summary>
        [Required]
        public TicketSysMessageResourceEnum TicketEvent { get; set; }

        public string CodeBook1 { get; set; }

        public string CodeBook2 { get; set; }

        public string CodeBook3 { get; set; }
        
        public string CodeBook4 { get; set; }
        
        public string CodeBook5 { get; set; }
        
        public string CodeBook6 { get; set; }

        public static Func<TicketSysMessage, TicketEventODataModel> ODataSelector()
        {
            return sl => new TicketEventODataModel
            {
                Id = sl.Id,
                TicketId = sl.TicketId,
                CreatedUtc = sl.CreatedUTC,
                Private = sl.Private,
                TicketEvent = sl.Resource,
                CodeBook1 = sl.CodeBook1,
                CodeBook2 = sl.CodeBook2,
                CodeBook3 = sl.CodeBook3,
                CodeBook4 = sl.CodeBook4,
                CodeBook5 = sl.CodeBook5,
                CodeBook6 = sl.CodeBook6
            };
        }

    }
}
