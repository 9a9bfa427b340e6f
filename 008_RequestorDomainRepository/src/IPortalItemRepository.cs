/*
 * Generic portal item CRUD, photo storage as byte arrays, a deferred query of the items a user can
 * see on a portal, and a single PortalHomeItemsResult for the same arguments.
 */
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IPortalItemRepository : IGenericRepository<PortalItem>, IRepositoryBase
    {
        void UpdatePhoto(int id, byte[] photo);

        byte[] GetPhoto(int id);

        IQueryable<PortalItem> PortalItemsUserCanSeeQuery(int portalId, string userProviderKey, bool isOperator);

        PortalHomeItemsResult GetPortalHomeItems(int portalId, string userProviderKey, bool isOperator);
    }
}
