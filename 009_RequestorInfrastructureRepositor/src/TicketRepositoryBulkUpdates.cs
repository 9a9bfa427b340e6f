/*
 * Changes tickets in bulk. Archiving flags each closed, not yet archived ticket in memory and
 * queues a system message for it. The messages are bulk-inserted first and the tracked ticket
 * changes are saved afterwards. The portal clearing methods null a foreign key in the database
 * without touching tracked entities.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Z.EntityFramework.Plus;
using LinqKit;
using EntityFramework.BulkInsert.Extensions;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {
        public void SetArchived(List<Ticket> tickets)
        {
            List<TicketSysMessage> archiveData = new List<TicketSysMessage>();

            foreach (var ticket in tickets)
            {
                // Open tickets and already archived ones are skipped, so repeat calls add no
                // duplicate messages.
                if (ticket.Closed)
                {
                    if (ticket.Archived == false)
                    {
                        ticket.Archived = true;
                        ticket.ArchivedUTC = DateTime.UtcNow;

                        archiveData.Add(new TicketSysMessage
                        {
                            Ticket = ticket,
                            TicketId = ticket.Id,
                            CreatedUTC = DateTime.UtcNow,
                            Private = false,
                            Resource = TicketSysMessageResourceEnum.TicketArchived
                        });
                    }
                }
            }

            // BulkInsert writes the messages directly, outside change tracking and before the
            // SaveChanges below.
            this.context.BulkInsert<TicketSysMessage>(archiveData);

            // Persists the Archived flag and timestamp set on the tracked tickets.
            base.context.SaveChanges();
        }
        public void ClearPortalItems(int portalItemId)
        {
            // Batch update in the database; loaded Ticket instances keep their old PortalItemId.
            dbSet.Where(x => x.PortalItemId == portalItemId).Update(u => new Ticket { PortalItemId = null });
        }
        public void ClearPortalCategories(int portalCategoryId)
        {
            dbSet.Where(x => x.PortalCategoryId == portalCategoryId).Update(u => new Ticket { PortalCategoryId = null });
        }
    }
}
