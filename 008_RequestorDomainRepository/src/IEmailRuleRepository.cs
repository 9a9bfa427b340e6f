/*
 * Typed repository for EmailRule entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IEmailRuleRepository : IGenericRepository<EmailRule>, IRepositoryBase
    {
    }
}
