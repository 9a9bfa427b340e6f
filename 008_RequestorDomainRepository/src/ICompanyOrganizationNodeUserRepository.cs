/*
 * Typed repository for CompanyOrganizationNodeUser entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICompanyOrganizationNodeUserRepository : IGenericRepository<CompanyOrganizationNodeUser>, IRepositoryBase
    {
    }
}
