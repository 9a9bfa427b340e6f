/*
 * Repository for ServiceOperator entities that declares no members, so all behavior comes from
 * GenericRepository.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Data.Entity;
using System.Linq.Expressions;
using LinqKit;

namespace Requestor.Infrastructure.Repository.EF
{
    public class ServiceOperatorRepository : GenericRepository<ServiceOperator>, IServiceOperatorRepository
    {
    }
}
