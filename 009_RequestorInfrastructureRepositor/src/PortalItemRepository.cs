/*
 * Reads and updates portal items and builds the three lists for a portal's home page. Each home
 * list starts from PortalItemsUserCanSeeQuery, so the visibility rules sit in one place and the
 * lists differ only in how they pick and order items. Each entry is flagged by whether the caller
 * is among the item's Users, and each list runs its own query through ToList.
 */
using Requestor.Application.Security;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Linq;
using Z.EntityFramework.Plus;
namespace Requestor.Infrastructure.Repository.EF
{
    public class PortalItemRepository : GenericRepository<Requestor.Domain.Model.Entities.PortalItem>, IPortalItemRepository
    {
        /// <summary>
        /// Assigns Image on whatever Get returns, without GetPhoto's null check, and nothing here
        /// saves the change.
        /// </summary>
        public void UpdatePhoto(int id, byte[] photo)
        {
            Get(id).Image = photo;
        }

        public byte[] GetPhoto(int id)
        {
            // Yields null both when Get gives no item and when the item has no image.
            var item = Get(id);
            return item == null ? null : item.Image;
        }

        public PortalHomeItemsResult GetPortalHomeItems(int portalId, string userProviderKey, bool isOperator)
        {
            var homeItemsResult = new PortalHomeItemsResult();

            // Keeps only items whose Users include the caller, so isFavorite is true for every
            // entry here.
            homeItemsResult.TopFavoriteItems =
                PortalItemsUserCanSeeQuery(portalId, userProviderKey, isOperator)
                .Where(w => w.Users.Any(a => a.Id == userProviderKey)).Select(s => new PortalItemWithFavorite() { portalItem = s, isFavorite = s.Users.Any(a => a.Id == userProviderKey) })
                .ToList();

            // Ranks items by the caller's own counter rows, highest first.
            homeItemsResult.MyMostClickedItems =
                PortalItemsUserCanSeeQuery(portalId, userProviderKey, isOperator)
                .SelectMany(s => s.PortalItemUserClickCounters)
                .Where(w => w.UserProviderKey == userProviderKey)
                .OrderByDescending(o => o.Counter).Select(s => s.PortalItem).Select(s => new PortalItemWithFavorite() { portalItem = s, isFavorite = s.Users.Any(a => a.Id == userProviderKey) })
                .ToList();

            // Sums counters across all users per item. For example, item A with counters 3 and 4
            // (total 7) ranks above item B with 5.
            homeItemsResult.MostClickedItems =
                PortalItemsUserCanSeeQuery(portalId, userProviderKey, isOperator)
                .SelectMany(s => s.PortalItemUserClickCounters)
                .GroupBy(s => s.PortalItemId)
                .OrderByDescending(o => o.Sum(s => s.Counter))
                .Select(s => s.FirstOrDefault().PortalItem)
                .Select(s => new PortalItemWithFavorite() { portalItem = s, isFavorite = s.Users.Any(a => a.Id == userProviderKey) })
                .ToList();

            return homeItemsResult;
        }

        public IQueryable<PortalItem> PortalItemsUserCanSeeQuery(int portalId, string userProviderKey, bool isOperator)
        {
            // Pairs every portal item with every ServiceTicketTypeParams row. It keeps pairs whose
            // service is managed, not a department, not disabled and not deleted. Non-operators
            // pass when there is no limited access or through a direct, internal-group, customer
            // or customer-group link. Operators pass when there is no operator limit or through a
            // direct or operator-group link. Pairs must also match the item's portal, service and
            // ticket type.
            return context.PortalItems.SelectMany(pi => context.ServiceTicketTypeParams, (pi, sttp) => new { pi, sttp })
                .Where(h => h.sttp.EnableManagement && !h.sttp.Service.IsDepartment && !h.sttp.Service.Disabled && !h.sttp.Service.Deleted && (
                    (!isOperator && (!h.sttp.Service.NewTicketLimitedAccess
                        || h.sttp.Service.Users.Where(x => !x.IsOperator).Any(x => x.UserProviderKey == userProviderKey)
                        || h.sttp.Service.InternalGroups.SelectMany(x => x.Users).Any(y => y.UserProviderKey == userProviderKey)
                        || h.sttp.Service.Customers.SelectMany(x => x.Users).Any(y => y.UserProviderKey == userProviderKey)
                        || h.sttp.Service.CustomerGroups.SelectMany(x => x.Customers).SelectMany(x => x.Users).Any(y => y.UserProviderKey == userProviderKey)))
                    ||
                    (isOperator && (!h.sttp.Service.NewTicketOperatorsLimitedAccess || h.sttp.Service.Users.Where(x => x.IsOperator).Any(x => x.UserProviderKey == userProviderKey) || h.sttp.Service.OperatorGroups.SelectMany(x => x.Users).Any(x => x.UserProviderKey == userProviderKey)))))
                .Where(h => h.pi.PortalId == portalId && h.pi.ServiceId == h.sttp.ServiceId && h.pi.TicketType == h.sttp.TicketType)
                .Select(h => h.pi);
        }
    }
}
