using Requestor.Application.Core.Users;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// What the _UserDisplayBox partial shows: one user (e.g. the solver of a ticket) and the
    /// ticket the box stands on.
    /// </summary>
    public class UserDisplayBoxModel
    {
        public UserDisplayBoxModel(MembershipUserR user, int ticketId, string ticketRef)
        {
            User = user;
            TicketId = ticketId;
            TicketRef = ticketRef;
        }

        public MembershipUserR User { get; }

        public int TicketId { get; }

        public string TicketRef { get; }
    }
}
