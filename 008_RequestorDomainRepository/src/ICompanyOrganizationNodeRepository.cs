/*
 * Typed repository for CompanyOrganizationNode entities; it declares nothing beyond
 * IGenericRepository.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ICompanyOrganizationNodeRepository : IGenericRepository<CompanyOrganizationNode>, IRepositoryBase
    {
    }
}
