/*
 * Typed repository for ChatProfileCustomFormField entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileCustomFormFieldRepository : IGenericRepository<ChatProfileCustomFormField>, IRepositoryBase
    {
    }
}
