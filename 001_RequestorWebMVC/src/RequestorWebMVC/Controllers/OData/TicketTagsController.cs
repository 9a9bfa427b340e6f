/*
 * Serves ticket-tag links over OData, addressed by a ticket id and a tag name. Lookups compare a
 * lowercased copy of the requested name with the tag's NameLower. Each action filters on the
 * service's queryable and may step to the Tag or the Ticket. It then maps in memory with the
 * models' delegate selectors and wraps the result again with AsQueryable so EnableQuery can apply
 * query options.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Application.Interfaces;
using Requestor.Application.Services;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;

namespace RequestorWebMVC.Controllers.OData
{
    [EnableQuery]
    [ApiExplorerSettings(IgnoreApi = true)]
    [IdentityBasicAuthentication]
    [Authorize]
    public class TicketTagsController : ODataController
    {
        private ITagService _ticketTagService;

        public TicketTagsController()
        {
            _ticketTagService = IoCWorker.Resolve<ITagService>();
        }

        [EnableQuery]
        public IQueryable<TicketTagODataModel> Get()
        {
            // Every ticket tag is loaded and mapped before any OData query option applies.
            return _ticketTagService.AllTicketTagsQueryable().AsEnumerable().Select(TicketTagODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketTagODataModel> Get([FromODataUri] int ticketId, [FromODataUri] string tagName)
        {
            // The name is lowercased once, outside the predicate; for example, "Urgent" becomes
            // "urgent" and matches a NameLower of "urgent". ToLower uses the current culture, and
            // a null tagName throws here.
            var tagNameLower = tagName.ToLower();
            return SingleResult.Create(_ticketTagService.AllTicketTagsQueryable()
                .Where(p => p.Ticket_Id == ticketId && p.Tag.NameLower == tagNameLower).AsEnumerable().Select(TicketTagODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public SingleResult<TagODataModel> GetTag([FromODataUri] int ticketId, [FromODataUri] string tagName)
        {
            var tagNameLower = tagName.ToLower();
            // Uses the same key match as Get, then returns the linked Tag.
            return SingleResult.Create(_ticketTagService.AllTicketTagsQueryable()
                .Where(p => p.Ticket_Id == ticketId && p.Tag.NameLower == tagNameLower)
                .Select(sl => sl.Tag).AsEnumerable()
                .Select(TagODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public SingleResult<TicketODataModel> GetTicket([FromODataUri] int ticketId, [FromODataUri] string tagName)
        {
            var tagNameLower = tagName.ToLower();
            return SingleResult.Create(_ticketTagService.AllTicketTagsQueryable()
                .Where(p => p.Ticket_Id == ticketId && p.Tag.NameLower == tagNameLower)
                .Select(sl => sl.Ticket).AsEnumerable()
                .Select(TicketODataModel.ODataSelector()).AsQueryable());
        }

    }
}
