/*
 * Generic call field CRUD plus dependency removal that takes only the field's id.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICallFieldRepository : IGenericRepository<CallField>, IRepositoryBase
    {
        void DeleteDependencies(int id);
    }
}
