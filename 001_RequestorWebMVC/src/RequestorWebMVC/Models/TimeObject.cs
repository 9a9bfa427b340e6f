using System;
using System.Collections.Generic;
using Requestor.Domain.Model.DataTypes;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One period of a time report: the start of the period and the tickets that fall into it.
    /// </summary>
    public class TimeObject
    {
        public DateTime Key { get; set; }
        public List<TicketListResult> Value { get; set; }
    }
}
