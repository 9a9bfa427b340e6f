/*
 * Combines the generic repository over UserSignature with IRepositoryBase, adding no members.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IUserSignatureRepository : IGenericRepository<UserSignature>, IRepositoryBase
    {
    }
}
