/*
 * Exposes the tickets' system messages as a read-only OData set of TicketEventODataModel behind
 * Basic authentication. The repository comes from the IoC container, and each entity is mapped by
 * ODataSelector.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Domain.Repository;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;

namespace RequestorWebMVC.Controllers.OData
{
    /// <summary>
    /// OData set of the tickets' system events (read only).
    /// </summary>
    [IdentityBasicAuthentication]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [EnableQuery]
    public class TicketEventsController : ODataController
    {
        private ITicketSysMessageRepository _ticketSysMessageRepository;

        public TicketEventsController()
        {
            _ticketSysMessageRepository = IoCWorker.Resolve<ITicketSysMessageRepository>();
        }

        [EnableQuery]
        public IQueryable<TicketEventODataModel> Get()
        {
            // Every row is loaded before mapping, and EnableQuery then applies the query options
            // in memory.
            return _ticketSysMessageRepository.Query().AsEnumerable().Select(TicketEventODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketEventODataModel> Get([FromODataUri] int key)
        {
            // The id filter runs in the repository query, and SingleResult wraps the mapped match.
            return SingleResult.Create(_ticketSysMessageRepository.Query().Where(p => p.Id == key).AsEnumerable().Select(TicketEventODataModel.ODataSelector()).AsQueryable());
        }
    }
}
