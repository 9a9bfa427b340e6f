/*
 * Typed repository for ConfigurationItemUser entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IConfigurationItemUserRepository : IGenericRepository<ConfigurationItemUser>, IRepositoryBase
    {
    }
}
