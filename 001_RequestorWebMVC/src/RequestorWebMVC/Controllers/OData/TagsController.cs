/*
 * Exposes ticket tags over OData, keyed by tag name instead of a numeric id. Every action asks the
 * tag service only for tags of the Ticket type and matches the key case-insensitively against the
 * stored lowercase name. Results are mapped to OData models in memory before EnableQuery applies
 * the client's options.
 */
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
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
    public class TagsController : ODataController
    {
        private ITagService _ticketTagService;

        public TagsController()
        {
            _ticketTagService = IoCWorker.Resolve<ITagService>();
        }

        [EnableQuery()]
        public IQueryable<TagODataModel> Get()
        {
            var filteredQuery = _ticketTagService.AllTagsQueryable((TagTypeEnum?)TagTypeEnum.Ticket).AsEnumerable().Select(TagODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }

        [EnableQuery()]
        public SingleResult<TagODataModel> Get([FromODataUri] string key)
        {
            // Lowering happens once, outside the query, so the lambda compares against a captured
            // value; for key "Urgent" the filter looks for NameLower "urgent". A null key throws
            // here.
            var keyToLower = key.ToLower();
            var filteredQuery = _ticketTagService.AllTagsQueryable((TagTypeEnum?)TagTypeEnum.Ticket).Where(wh => wh.NameLower == keyToLower).AsEnumerable().Select(TagODataModel.ODataSelector()).AsQueryable();
            return SingleResult.Create(filteredQuery);
        }

        [EnableQuery()]
        public IQueryable<TicketTagODataModel> GetTickets([FromODataUri] string key)
        {
            var keyToLower = key.ToLower();
            // Each matched tag's Tickets entries become TicketTagODataModel rows; an unknown name
            // returns an empty collection.
            var filteredQuery = _ticketTagService.AllTagsQueryable((TagTypeEnum?)TagTypeEnum.Ticket)
                .Where(wh => wh.NameLower == keyToLower)
                .SelectMany(sl=> sl.Tickets)
                .AsEnumerable()
                .Select(TicketTagODataModel.ODataSelector())
                .AsQueryable();
            return filteredQuery;
        }
    }
}
