/*
 * Typed repository for Iframe entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IIframeRepository : IGenericRepository<Iframe>, IRepositoryBase
    {
    }
}
