/*
 * Typed repository for SmtpServer entities; it declares nothing beyond IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISmtpServerRepository : IGenericRepository<SmtpServer>, IRepositoryBase
    {
    }
}
