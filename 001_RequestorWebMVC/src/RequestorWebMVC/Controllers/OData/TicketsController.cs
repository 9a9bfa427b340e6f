/*
 * Serves the read-only OData tickets set, all tickets or one by key, each row mapped through
 * TicketODataModel.ODataSelector.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;

namespace RequestorWebMVC.Controllers.OData
{
    /// <summary>
    /// OData set of tickets (read only), keyed by the ticket's database id.
    /// </summary>
    [IdentityBasicAuthentication]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [EnableQuery]
    public class TicketsController : ODataController
    {
        private ITicketService _ticketService;

        public TicketsController()
        {
            // The ticket service comes from the IoC container, not from constructor parameters.
            _ticketService = IoCWorker.Resolve<ITicketService>();
        }

        [EnableQuery]
        public IQueryable<TicketODataModel> Get()
        {
            // AsEnumerable runs the selector in memory, so the OData options from EnableQuery
            // apply to the mapped rows after every ticket is read.
            return _ticketService.Query().AsEnumerable().Select(TicketODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketODataModel> Get([FromODataUri] int key)
        {
            // The key filter runs before AsEnumerable, inside the ticket query itself, and an
            // unknown key yields an empty result.
            return SingleResult.Create(_ticketService.Query().Where(p => p.Id == key).AsEnumerable().Select(TicketODataModel.ODataSelector()).AsQueryable());
        }
    }
}
