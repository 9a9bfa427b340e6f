/*
 * Repository for TicketUserMessageDraft that removes old drafts in capped batches.
 */
using System;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class TicketUserMessageDraftRepository
        : GenericRepository<TicketUserMessageDraft>, ITicketUserMessageDraftRepository
    {
        private const int DELETE_OLDER_THAN_MONTHS = 1;
        private const int DELETE_MAX_AT_ONCE = 1000;

        public void BulkDeleteOldDrafts()
        {
            // Called on day 15 of a month, the cutoff is midnight at the start of day 15 of the
            // month before.
            var past = DateTime.Today.AddMonths(-DELETE_OLDER_THAN_MONTHS);

            // At most 1000 rows go per call, so a larger backlog needs repeated calls; Delete runs
            // in the database without SaveChanges.
            dbSet
                .Where(x => x.CreatedUTC < past)
                .Take(DELETE_MAX_AT_ONCE)
                .Delete();
        }
    }
}
