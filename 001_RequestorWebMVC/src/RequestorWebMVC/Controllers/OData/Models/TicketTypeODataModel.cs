/*
 * Turns each TicketTypeEnum value into an OData entity keyed by its name, the same text
 * TicketODataModel stores in TicketTypeName. The selector never fills Tickets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketTypeODataModel
    {
        [Key]
        public string TicketTypeName { get; set; }
        public  virtual ICollection<TicketODataModel> Tickets { get; set; }


        public static Func<TicketTypeEnum, TicketTypeODataModel> ODataSelector()
        {
            return sl => new TicketTypeODataModel
            {
                TicketTypeName =sl.ToString()
            };
        }
    }
}
