namespace RequestorWebMVC.Models
{
    /// <summary>
    /// What the signed-in user may do with the messages of the ticket screen (the view's
    /// UserCan); TicketViewModel and its message models hand out their own flags through it.
    /// </summary>
    public class TicketViewUserCanModel
    {
        public bool CanAddPublicMessage { get; set; }
        public bool CanAddPrivateMessage { get; set; }
        public bool CanReplyAsSubmitter { get; set; }
        public bool CanReplyViaOutboundEmail { get; set; }
    }
}
