/*
 * Exposes priorities from IPriorityService as an OData entity set, with navigation to each
 * priority's type and its ticket priorities. The service is resolved from IoCWorker in the
 * constructor. Every action starts from GetAllAsQuery, narrows by id when a key is given and
 * projects through a model selector. Each action ends with AsEnumerable().AsQueryable(), so
 * EnableQuery options are applied in memory to the projected models rather than to the source
 * query.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Interfaces;
using Requestor.IoC;

namespace RequestorWebMVC.Controllers.OData
{
    [IdentityBasicAuthentication]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    [EnableQuery]
    public class PrioritiesController : ODataController
    {
        private IPriorityService _priorityService;
        
        public PrioritiesController()
        {
            _priorityService = IoCWorker.Resolve<IPriorityService>();
        }

        [EnableQuery]
        public IQueryable<PriorityODataModel> Get()
        {
            var query = _priorityService.GetAllAsQuery()
                .Select(PriorityODataModel.ODataSelector());

            return query.AsEnumerable().AsQueryable();
        }

        [EnableQuery]
        public SingleResult<PriorityODataModel> Get([FromODataUri] int key)
        {
            var query = _priorityService.GetAllAsQuery()
                .Where(wh => wh.Id == key)
                .Select(PriorityODataModel.ODataSelector());

            return SingleResult.Create(query.AsEnumerable().AsQueryable());
        }

        [EnableQuery]
        public SingleResult<PriorityTypeODataModel> GetPriorityType([FromODataUri] int key)
        {
            // Selecting PriorityType before the model selector turns the matched priority into its
            // single type. A key with no matching priority gives an empty SingleResult.
            var query = _priorityService.GetAllAsQuery()
                .Where(wh => wh.Id == key)
                .Select(sl => sl.PriorityType)
                .Select(PriorityTypeODataModel.OdataSelector());

            return SingleResult.Create(query.AsEnumerable().AsQueryable());
        }

        [EnableQuery]
        public IQueryable<TicketPriorityODataModel> GetTicketPriorities([FromODataUri] int key)
        {
            // SelectMany flattens the ticket priorities of the priority with this id into one
            // sequence. An unknown key gives an empty set rather than an error.
            var query = _priorityService.GetAllAsQuery()
                .Where(wh => wh.Id == key)
                .SelectMany(sl => sl.TicketPriorities)
                .Select(TicketPriorityODataModel.ODataSelector());

            return query.AsEnumerable().AsQueryable();
        }
    }
}
