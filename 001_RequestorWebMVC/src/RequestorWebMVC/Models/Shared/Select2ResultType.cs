using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models.Shared
{
    /// <summary>
    /// A select2 item that also carries the ticket type it belongs to, so items can be grouped by
    /// type before they are sent.
    /// </summary>
    public class Select2ResultType : Select2Result
    {
        public TicketTypeEnum type { get; set; }
    }
}
