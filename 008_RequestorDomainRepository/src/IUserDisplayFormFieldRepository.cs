/*
 * Combines the generic repository over UserDisplayFormField with IRepositoryBase, adding no
 * members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserDisplayFormFieldRepository : IGenericRepository<UserDisplayFormField>, IRepositoryBase
    {
    }
}
