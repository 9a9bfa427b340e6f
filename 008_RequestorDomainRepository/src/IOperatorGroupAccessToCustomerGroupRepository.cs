/*
 * Typed repository for OperatorGroupAccessToCustomerGroup entities; its body adds no members of
 * its own.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IOperatorGroupAccessToCustomerGroupRepository : IGenericRepository<OperatorGroupAccessToCustomerGroup>, IRepositoryBase
    {
    }
}
