/*
 * Publishes SLA records over OData straight from the SLA repository: the full list, one SLA by id,
 * its ticket-SLA links, and the tickets behind those links. Each keyed action filters in the
 * repository query, then maps to OData models in memory. It hands an IQueryable back to
 * EnableQuery for the client's options.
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
    public class SlasController : ODataController
    {
        private ISlaRepository _slaRepository;

        public SlasController()
        {
            _slaRepository = IoCWorker.Resolve<ISlaRepository>();
        }

        [EnableQuery()]
        public IQueryable<SlaODataModel> Get()
        {
            var filteredQuery = _slaRepository.Query().AsEnumerable().Select(SlaODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }

        [EnableQuery()]
        public SingleResult<SlaODataModel> Get([FromODataUri] int key)
        {
            var filteredQuery = _slaRepository.Query().Where(x => x.Id == key).AsEnumerable().Select(SlaODataModel.ODataSelector()).AsQueryable();
            return SingleResult.Create(filteredQuery);
        }

        [EnableQuery()]
        public IQueryable<TicketSlaODataModel> GetTicketSlas([FromODataUri] int key)
        {
            // SelectMany flattens the TicketSlas collection of the matched SLA, so the result
            // holds one row per link.
            var filteredQuery = _slaRepository.Query().Where(wh => wh.Id == key).SelectMany(sl => sl.TicketSlas).AsEnumerable().Select(TicketSlaODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }

        [EnableQuery()]
        public IQueryable<TicketODataModel> GetTickets([FromODataUri] int key)
        {
            // Ticket is read from each loaded link after AsEnumerable. A ticket linked to this SLA
            // through two links appears twice, since nothing removes duplicates.
            var filteredQuery = _slaRepository.Query().Where(wh => wh.Id == key).SelectMany(sl => sl.TicketSlas).AsEnumerable().Select(x=>x.Ticket).Select(TicketODataModel.ODataSelector()).AsQueryable();
            return filteredQuery;
        }
    }
}
