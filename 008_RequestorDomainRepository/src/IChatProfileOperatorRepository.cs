/*
 * Typed repository for ChatProfileOperator entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileOperatorRepository : IGenericRepository<ChatProfileOperator>, IRepositoryBase
    {
    }
}
