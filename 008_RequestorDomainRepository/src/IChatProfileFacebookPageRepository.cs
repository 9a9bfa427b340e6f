/*
 * Typed repository for ChatProfileFacebookPage entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IChatProfileFacebookPageRepository : IGenericRepository<ChatProfileFacebookPage>, IRepositoryBase
    {
    }
}
