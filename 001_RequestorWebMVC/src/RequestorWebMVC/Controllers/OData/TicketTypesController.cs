/*
 * Exposes ticket types as an OData entity set built from the TicketTypeEnum values rather than
 * from stored data. It lists the tickets of a type by parsing the key back to the enum.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Application.Interfaces;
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
    public class TicketTypesController : ODataController
    {
        private ITicketService _ticketService;

        public TicketTypesController()
        {
            _ticketService = IoCWorker.Resolve<ITicketService>();
        }

        [EnableQuery]
        public IQueryable<TicketTypeODataModel> Get()
        {
            return Enum.GetValues(typeof(TicketTypeEnum)).Cast<TicketTypeEnum>().AsEnumerable().Select(TicketTypeODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketTypeODataModel> Get([FromODataUri] string key)
        {
            // The key is compared with TicketTypeName as an exact, case-sensitive string match.
            return SingleResult.Create(Enum.GetValues(typeof(TicketTypeEnum)).Cast<TicketTypeEnum>().AsEnumerable().Select(TicketTypeODataModel.ODataSelector()).AsQueryable().Where(wh=> wh.TicketTypeName == key));
        }

        [EnableQuery]
        public IQueryable<TicketODataModel> GetTickets([FromODataUri] string key)
        {
            TicketTypeEnum ticketType;
            // The TryParse result is not checked, so a key that does not parse leaves ticketType
            // at the enum's default (value 0). A numeric key such as "1" parses to the value 1
            // even when no member has that name, and name parsing is case-sensitive.
            Enum.TryParse(key, out ticketType);

            return _ticketService.Query().Where(wh=> wh.TicketType == ticketType).AsEnumerable().Select(TicketODataModel.ODataSelector()).AsQueryable();
        }

    }
}
