using System;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Areas.Reports.Controllers;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The report partials' data (issue 31): the Reports area's data actions over the program's
    /// ticket service on the migrated database.
    /// </summary>
    [Collection("database")]
    public class ReportsDataDatabaseTests
    {
        private static int[] EscalationsData()
        {
            var data = new ReportsController(IoCWorker.Resolve<ITicketService>()).IncidentsEscalationsData(null).Data;
            DbContextManager.RemoveCurrentThreadDbContext();
            return new[] { (int)data.GetType().GetProperty("TotalIncidents").GetValue(data), (int)data.GetType().GetProperty("TotalIncidentsEscalatated").GetValue(data) };
        }

        [Fact]
        public void IncidentsEscalationsData_CountsTheIncidentsAndTheEscalatedOnes()
        {
            var before = EscalationsData();
            foreach (var escalated in new[] { true, false })
            {
                IoCWorker.Resolve<ITicketRepository>().Insert(new Ticket
                {
                    Subject = "Escalation report", TicketType = TicketTypeEnum.Incident, FunctionEscalatedTo2ndLineSupport = escalated, CreatedUTC = DateTime.UtcNow,
                    TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Incident)
                });
            }
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            var after = EscalationsData();
            Assert.Equal(before[0] + 2, after[0]);
            Assert.Equal(before[1] + 1, after[1]);
        }
    }
}
