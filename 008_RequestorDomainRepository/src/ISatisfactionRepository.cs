/*
 * Generic satisfaction CRUD plus a SatisfactionResult lookup taking both an id and a ticket id.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface ISatisfactionRepository : IGenericRepository<Satisfaction>, IRepositoryBase
    {
        SatisfactionResult GetSatisfactionForTicket(int id, int ticketId);
    }
}
