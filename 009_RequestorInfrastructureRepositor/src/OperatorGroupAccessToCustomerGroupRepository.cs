/*
 * Repository for OperatorGroupAccessToCustomerGroup entities; it declares no members, so all its
 * behavior comes from GenericRepository.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;

    public class OperatorGroupAccessToCustomerGroupRepository : GenericRepository<OperatorGroupAccessToCustomerGroup>,
        IOperatorGroupAccessToCustomerGroupRepository
    {
    }
}
