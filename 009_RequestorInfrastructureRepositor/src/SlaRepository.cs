/*
 * Sla repository whose only addition is removing an SlaEscalation through the shared context.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class SlaRepository : GenericRepository<Sla>, ISlaRepository
    {
        public void RemoveSlaEscalation(SlaEscalation se)
        {
            // Nothing in this method saves the removal.
            context.SlaEscalations.Remove(se);
        }
    }

}
