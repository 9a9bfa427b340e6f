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
    /// OData set of the SLAs placed on tickets (read only), keyed by ticket id and SLA id; of a pair's
    /// history only its latest row (QueryMaxHistoryIndex) is listed, as the key expects one row per pair.
    /// The rows are read in the action: the response is written on another thread, whose context the
    /// repository's query can't mix with the request's.
    /// </summary>
    [IdentityBasicAuthentication]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [EnableQuery]
    public class TicketSlasController : ODataController
    {
        private ITicketSlaRepository _ticketSlaRepository;

        public TicketSlasController()
        {
            _ticketSlaRepository = IoCWorker.Resolve<ITicketSlaRepository>();
        }

        [EnableQuery]
        public IQueryable<TicketSlaODataModel> Get()
        {
            return _ticketSlaRepository.QueryMaxHistoryIndex().ToList().Select(TicketSlaODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketSlaODataModel> Get([FromODataUri] int ticketId, [FromODataUri] int slaId)
        {
            return SingleResult.Create(_ticketSlaRepository.QueryMaxHistoryIndex().Where(p => p.TicketId == ticketId && p.SlaId == slaId)
                .ToList().Select(TicketSlaODataModel.ODataSelector()).AsQueryable());
        }
    }
}
