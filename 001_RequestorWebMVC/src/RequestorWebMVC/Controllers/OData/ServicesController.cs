/*
 * Serves services over OData, read-only and behind authorization: all services, one service by id,
 * and the tickets that belong to a service. Rows come from the service and ticket application
 * services and are mapped into OData models in memory after AsEnumerable. EnableQuery then applies
 * the request's query options to the wrapped result.
 */
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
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
    public class ServicesController : ODataController
    {
        private IServiceService _serviceService;
        private ITicketService _ticketService;

        public ServicesController()
        {
            _serviceService = IoCWorker.Resolve<IServiceService>();
            // The ticket service is used only by GetTickets, which reads tickets directly instead
            // of through a navigation on the service entity.
            _ticketService = IoCWorker.Resolve<ITicketService>();
        }

        [EnableQuery()]
        public IQueryable<ServiceODataModel> Get()
        {
            var filteredQuery = _serviceService.ServiceQuery().AsEnumerable().Select(ServiceODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }

        [EnableQuery()]
        public SingleResult<ServiceODataModel> Get([FromODataUri] int key)
        {
            var filteredQuery = _serviceService.ServiceQuery().Where(p => p.Id == key).AsEnumerable().Select(ServiceODataModel.ODataSelector()).AsQueryable();
            return SingleResult.Create(filteredQuery);
        }

        [EnableQuery()]
        public IQueryable<TicketODataModel> GetTickets([FromODataUri] int key)
        {
            // Tickets are matched on their ServiceId, so a key with no service simply yields an
            // empty collection.
            var filteredQuery = _ticketService.Query().Where(wh => wh.ServiceId == key).AsEnumerable().Select(TicketODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }
    }
}
