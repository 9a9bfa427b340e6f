/*
 * Exposes the link between tickets and category items as its own OData entity set, with a
 * composite key of ticketId and categoryItemId. Every action starts from the ticket query and
 * flattens each ticket's CategoryItems into TicketCategoryTempModel rows, one row per pair; for
 * ticket 7 holding items 3 and 5 that gives (7,3) and (7,5). Single lookups filter on both ids.
 * They then map either the row itself or its ticket or category item, with that mapping done in
 * memory.
 */
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;

namespace RequestorWebMVC.Controllers.OData
{
    [IdentityBasicAuthentication]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [EnableQuery()]
    public class TicketCategoryItemsController : ODataController
    {
        private ITicketService _ticketService;

        public TicketCategoryItemsController()
        {
            _ticketService = IoCWorker.Resolve<ITicketService>();
        }

        [EnableQuery()]
        public IQueryable<TicketCategoryItemODataModel> Get()
        {
            // Only the two ids are filled here; the Ticket and CategoryItem members stay unset on
            // these rows.
            var filteredQuery = _ticketService.Query().SelectMany(s => s.CategoryItems.Select(c => new TicketCategoryTempModel
            {
                CategoryItemId = c.Id,
                TicketId = s.Id
            })).AsEnumerable().Select(TicketCategoryItemODataModel.ODataSelector()).AsQueryable();

            return filteredQuery;
        }

        [EnableQuery()]
        public SingleResult<TicketCategoryItemODataModel> Get([FromODataUri] int ticketId, [FromODataUri] int categoryItemId)
        {
            // Both ids are compared in the ticket service's query before AsEnumerable, so Get(7,5)
            // keeps only the (7,5) row. A pair that doesn't exist gives an empty SingleResult.
            var filteredQuery = _ticketService.Query().SelectMany(s =>
            s.CategoryItems.Select(c => new TicketCategoryTempModel
            {
                CategoryItemId = c.Id,
                TicketId = s.Id
            })).Where(p => p.TicketId == ticketId && p.CategoryItemId == categoryItemId).AsEnumerable().Select(TicketCategoryItemODataModel.ODataSelector()).AsQueryable();

            return SingleResult.Create(filteredQuery);
        }

        [EnableQuery()]
        public SingleResult<TicketODataModel> GetTicket([FromODataUri] int ticketId, [FromODataUri] int categoryItemId)
        {
            // Ticket and CategoryItem are carried in the temporary row so that, after filtering on
            // the pair, the query can select the related entity itself; GetCategoryItem relies on
            // the same shape.
            var filteredQuery = _ticketService.Query().SelectMany(s =>
            s.CategoryItems.Select(c => new TicketCategoryTempModel
            {
                CategoryItemId = c.Id,
                CategoryItem = c,
                Ticket = s,
                TicketId = s.Id
            })).Where(p => p.TicketId == ticketId && p.CategoryItemId == categoryItemId).Select(s => s.Ticket).AsEnumerable().Select(TicketODataModel.ODataSelector()).AsQueryable();

            return SingleResult.Create(filteredQuery);
        }

        [EnableQuery()]
        public SingleResult<CategoryItemODataModel> GetCategoryItem([FromODataUri] int ticketId, [FromODataUri] int categoryItemId)
        {
            var filteredQuery = _ticketService.Query().SelectMany(s =>
            s.CategoryItems.Select(c => new TicketCategoryTempModel
            {
                CategoryItemId = c.Id,
                CategoryItem = c,
                Ticket = s,
                TicketId = s.Id
            })).Where(p => p.TicketId == ticketId && p.CategoryItemId == categoryItemId).Select(s => s.CategoryItem).AsEnumerable().Select(CategoryItemODataModel.ODataSelector()).AsQueryable();

            return SingleResult.Create(filteredQuery);
        }
    }
}
