using System.Collections.Generic;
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
    /// OData set of the tickets' time metrics (read only), keyed by ticket id and metric: each metric is the
    /// statistics service's time of the same name (the operator's first message is its first reply time), one row
    /// per ticket (its earliest), the value in minutes. Computed from the statistics on each request, hence the
    /// "_SLOW" of the set's name.
    /// </summary>
    [IdentityBasicAuthentication]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [EnableQuery]
    public class TicketMetrics_SLOWController : ODataController
    {
        private IStatisticsService _statisticsService;

        public TicketMetrics_SLOWController()
        {
            _statisticsService = IoCWorker.Resolve<IStatisticsService>();
        }

        [EnableQuery]
        public IQueryable<TicketMetricsODataModel> Get()
        {
            return Metrics(null).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<TicketMetricsODataModel> Get([FromODataUri] int ticketId, [FromODataUri] MetricsType metricsType)
        {
            return SingleResult.Create(Metrics(ticketId).Where(p => p.MetricsType == metricsType).AsQueryable());
        }

        private IEnumerable<TicketMetricsODataModel> Metrics(int? ticketId)
        {
            return Rows(MetricsType.GetFirstResponseTime, _statisticsService.GetFirstResponseTime(ticketId, null, null, null, null))
                .Concat(Rows(MetricsType.GetTicketWithoutOperatorTime, _statisticsService.GetTicketWithoutOperatorTime(ticketId, null, null, null, null)))
                .Concat(Rows(MetricsType.GetFirstMessageFromOperator, _statisticsService.GetFirstOperatorMessageReplyTime(ticketId, null, null, null, null, null)));
        }

        private static IEnumerable<TicketMetricsODataModel> Rows(MetricsType metricsType, IEnumerable<TicketTimeRow> rows)
        {
            return rows.GroupBy(x => x.TicketId).Select(g => new TicketMetricsODataModel
            {
                TicketId = g.Key,
                MetricsType = metricsType,
                Value = g.OrderBy(x => x.DateTimeUtc).First().TimeSpan.TotalMinutes
            });
        }
    }
}
