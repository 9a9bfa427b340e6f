/*
 * Exposes priority values over OData as read-only endpoints: the whole set, one value by id, and
 * the ticket priorities linked to one value. Each action pulls from the priority service's query
 * and switches to memory with AsEnumerable. It then maps entities through the model selector and
 * wraps the result with AsQueryable, so EnableQuery can apply the client's OData options to it.
 */
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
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
    public class PriorityValuesController : ODataController
    {
        private IPriorityService _priorityService;

        public PriorityValuesController()
        {
            _priorityService = IoCWorker.Resolve<IPriorityService>();
        }

        [EnableQuery()]
        public IQueryable<PriorityValueODataModel> Get()
        {
            var filteredQuery = _priorityService.GetAllValuesAsQuery().AsEnumerable().Select(PriorityValueODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }
        [EnableQuery()]
        public SingleResult<PriorityValueODataModel> Get([FromODataUri] int key)
        {
            // The id filter sits before AsEnumerable, so it runs in the service's query; an
            // unknown key leaves the SingleResult empty.
            var filteredQuery = _priorityService.GetAllValuesAsQuery().Where(wh => wh.Id == key).AsEnumerable().Select(PriorityValueODataModel.ODataSelector()).AsQueryable();
            return SingleResult.Create(filteredQuery);
        }

        [EnableQuery()]
        public IQueryable<TicketPriorityODataModel> GetTicketPriorities([FromODataUri] int key)
        {
            // SelectMany flattens the matched value's TicketPriorities into one sequence.
            var filteredQuery = _priorityService.GetAllValuesAsQuery().Where(wh => wh.Id == key).SelectMany(sl => sl.TicketPriorities).AsEnumerable().Select(TicketPriorityODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }
    }
}
