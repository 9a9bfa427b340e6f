/*
 * Options for creating a ticket from a call: an optional preselected service id and the CopyNote
 * flag.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class CallNewTicketModel
    {
        public int? PreselectedServiceId { get; set; }
        public bool CopyNote { get; set; }

    }
}
