using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A satisfaction survey with the ticket's answer to it (null when not answered) and the
    /// survey's options of its option type.
    /// </summary>
    public class SatisfactionResult
    {
        public Satisfaction Satisfaction { get; set; }
        public TicketSatisfaction TicketSatisfaction { get; set; }
        public IEnumerable<SatisfactionOption> SelectedSatisfactionOption { get; set; }
    }
}
