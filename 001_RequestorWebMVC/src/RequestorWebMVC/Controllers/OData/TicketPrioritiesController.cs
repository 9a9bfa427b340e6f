/*
 * Serves ticket-priority links over OData, addressed by the pair ticketId and priorityId. Each
 * action starts from the service's priority query and applies the key filter and any navigation
 * step on that query. It then calls AsEnumerable and maps each row in memory with a model's
 * delegate selector. The result is wrapped back with AsQueryable so that EnableQuery can apply the
 * request's query options, which therefore run in memory on the mapped models.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Application.Interfaces;
using Requestor.Application.Services;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;

namespace RequestorWebMVC.Controllers.OData
{
    [EnableQuery]
    [ApiExplorerSettings(IgnoreApi = true)]
    [IdentityBasicAuthentication]
    [Authorize]
    public class TicketPrioritiesController : ODataController
    {
        private IPriorityService _priorityService;

        public TicketPrioritiesController()
        {
            // The service is resolved from IoCWorker each time the controller is constructed,
            // rather than injected.
            _priorityService = IoCWorker.Resolve<IPriorityService>();
        }

        [EnableQuery]
        public IQueryable<TicketPriorityODataModel> Get()
        {
            // No filter comes before AsEnumerable, so every ticket-priority row is loaded and
            // mapped before OData options such as $filter or $top apply.
            return _priorityService.GetAllTicketsPrioritiesAsQuery().AsEnumerable().Select(TicketPriorityODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketPriorityODataModel> Get([FromODataUri] int ticketId, [FromODataUri] int priorityId)
        {
            // Filtering happens before AsEnumerable. When nothing matches, the result is an empty
            // SingleResult rather than an exception.
            return SingleResult.Create(_priorityService.GetAllTicketsPrioritiesAsQuery().Where(p => p.TicketId == ticketId && p.PriorityId == priorityId).AsEnumerable().Select(TicketPriorityODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public SingleResult<TicketODataModel> GetTicket([FromODataUri] int ticketId, [FromODataUri] int priorityId)
            {
            return SingleResult.Create(_priorityService.GetAllTicketsPrioritiesAsQuery()
                .Where(p => p.TicketId == ticketId && p.PriorityId == priorityId).Select(sl => sl.Ticket).AsEnumerable()
                .Select(TicketODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public SingleResult<PriorityODataModel> GetPriority([FromODataUri] int ticketId, [FromODataUri] int priorityId)
        {
            // Same pattern as GetTicket, but it steps to the Priority navigation instead.
            return SingleResult.Create(_priorityService.GetAllTicketsPrioritiesAsQuery()
                .Where(p => p.TicketId == ticketId && p.PriorityId == priorityId).Select(sl => sl.Priority).AsEnumerable()
                .Select(PriorityODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public SingleResult<PriorityValueODataModel> GetPriorityValue([FromODataUri] int ticketId, [FromODataUri] int priorityId)
        {
            return SingleResult.Create(_priorityService.GetAllTicketsPrioritiesAsQuery()
                .Where(p => p.TicketId == ticketId && p.PriorityId == priorityId).Select(sl => sl.PriorityValue)
                .AsEnumerable().Select(PriorityValueODataModel.ODataSelector()).AsQueryable());
        }

    }
}
