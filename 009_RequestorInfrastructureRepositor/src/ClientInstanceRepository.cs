/*
 * Repository for ClientInstance entities; it declares no members and relies on GenericRepository's
 * inherited operations.
 */
namespace Requestor.Infrastructure.Repository.EF
{
    using Domain.Model.Entities;
    using Domain.Repository;
    using System.Data.Entity;

    public class ClientInstanceRepository : GenericRepository<ClientInstance>, IClientInstanceRepository
    { 
    }
}
