/*
 * Typed repository for EmailNotificationLanguage entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailNotificationLanguageRepository : IGenericRepository<EmailNotificationLanguage>, IRepositoryBase
    {
    }
}
