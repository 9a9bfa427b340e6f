using System;
using System.Linq;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The ticket list's export and the reply dialog through the program's own services, as IoCWorker
    /// joins them, on the migrated database.
    /// </summary>
    [Collection("database")]
    public class TicketExportAndReplyDatabaseTests
    {
        [Fact]
        public void ListExport_SortsByTheIdTheGridSends()
        {
            foreach (var number in new[] { 9201, 9202 })
            {
                IoCWorker.Resolve<ITicketRepository>().Insert(new Ticket { Subject = "Export " + number, TicketType = TicketTypeEnum.Incident, TicketTypeIdREF = number, CreatedUTC = DateTime.UtcNow });
                IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            }
            DbContextManager.RemoveCurrentThreadDbContext();

            var query = IoCWorker.Resolve<ITicketService>().QueryTicketList("operator-key", true, true, false, BaseTicketSetEnum.SuperOperator);
            var ids = TicketList.MakeSorting(query, "Id", true).Select(x => x.ticket.Id).ToList();
            Assert.Equal(ids.OrderByDescending(x => x), ids);
        }
    }

    /// <summary>
    /// Predefined replies: the reply dialog posts its editor's HTML as Text.
    /// </summary>
    public class PredefinedReplyModelTests
    {
        [Fact]
        public void ReplyText_TakesTheEditorsHtml()
        {
            var metadata = System.Web.Mvc.ModelMetadataProviders.Current.GetMetadataForProperty(null, typeof(RequestorWebMVC.Models.AddPredefinedReplyModel), "Text");
            Assert.False(metadata.RequestValidationEnabled);
        }
    }
}
