namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Invitations box of the ticket screen (_TicketView-Invitations).
    /// </summary>
    public class TicketViewInvitationsModel
    {
        /// <summary>
        /// Number of users invited to the ticket; the screen sizes the box by it.
        /// </summary>
        public int TicketInvitationsCount { get; set; }
    }
}
