/*
 * Generic priority CRUD plus removal calls for a priority's values, urgencies, impacts and matrix
 * records, and a dependency removal for the whole priority.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPriorityRepository : IGenericRepository<Priority>, IRepositoryBase
    {
        void RemovePriorityValue(PriorityValue pv);
        void RemovePriorityUrgency(PriorityUrgency pu);
        void RemovePriorityImpact(PriorityImpact pi);
        void RemovePriorityMatrixRecords(Priority p);
        void DeleteDependences(Priority priority);
    }
}
