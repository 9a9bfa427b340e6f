/*
 * Generic SLA CRUD plus removal of one SLA escalation entity.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISlaRepository : IGenericRepository<Sla>, IRepositoryBase
    {
        void RemoveSlaEscalation(SlaEscalation se);
    }
}
