/*
 * Gives CompanyOrganizationNode entities their repository, with all data access inherited from
 * GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CompanyOrganizationNodeRepository : GenericRepository<CompanyOrganizationNode>, ICompanyOrganizationNodeRepository
    {
    }
}
