/*
 * Typed repository for ConfigurationItemAttachment entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemAttachmentRepository : IGenericRepository<ConfigurationItemAttachment>, IRepositoryBase
    {
    }
}
