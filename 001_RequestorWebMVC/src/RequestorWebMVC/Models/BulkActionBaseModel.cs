/*
 * Base for bulk ticket-action models that carry the chosen ticket ids as comma-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RequestorWebMVC.Models
{
    public abstract class BulkActionBaseModel
    {
        public string TicketIds { get; set; }

        public List<int> TicketIdsList
        {
            get
            {
                // Parsed again on each read: "3,7" gives [3, 7], while empty or non-numeric
                // entries throw.
                string[] items = TicketIds.Split(',');
                var ids = items.Select(sl => Convert.ToInt32(sl)).ToList();
                return ids;
            }
        }
    }
}
