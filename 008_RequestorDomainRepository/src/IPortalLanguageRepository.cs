/*
 * Typed repository for PortalLanguage entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalLanguageRepository : IGenericRepository<PortalLanguage>, IRepositoryBase
    {
    }
}
