/*
 * Typed repository for CustomerAttachment entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICustomerAttachmentRepository : IGenericRepository<CustomerAttachment>, IRepositoryBase
    {
    }
}
