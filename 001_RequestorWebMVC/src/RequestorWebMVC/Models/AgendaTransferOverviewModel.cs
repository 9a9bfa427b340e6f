using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Overview of an agenda transfer before it is confirmed: both users and how many tickets
    /// would move.
    /// </summary>
    public class AgendaTransferOverviewModel
    {
        public AgendaTransferTypeEnum AgendaTransferType { get; set; }

        public string SelectedUserFrom { get; set; }

        public string SelectedUserTo { get; set; }

        public MembershipUserR UserFrom { get; set; }

        public MembershipUserR UserTo { get; set; }

        public bool AllTickets { get; set; }

        public int TicketsCount { get; set; }
    }
}
