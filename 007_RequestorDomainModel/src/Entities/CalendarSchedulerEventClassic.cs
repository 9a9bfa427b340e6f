/*
 * A scheduler event subtype that adds a free-text location and a collection of related tickets.
 */
using System.Collections.Generic;

namespace Requestor.Domain.Model.Entities
{
    public class CalendarSchedulerEventClassic : CalendarSchedulerEvent
    {
        public string Location { get; set; }

        public virtual ICollection<Ticket> Tickets { get; set; }
    }
}
