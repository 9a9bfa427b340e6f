/*
 * Builds a worksheet report of tracked time for the calling user. It turns flat rows from the
 * report service into tickets that hold their own track times and tasks, with each task holding
 * its own track times. Rows are grouped first by ticket and then, for rows tied to a task, by task
 * id. The first row of each group supplies the ticket or task fields.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class ReportsController : BaseApiController
    {
        IReportService _reportService = IoCWorker.Resolve<IReportService>();

        [HttpPost]
        [ResponseType(typeof(GetWorkSheetFromTicketsResult))]
        public IHttpActionResult GetWorkSheetFromTickets(WorkSheetFromTicketsPost post)
        {
            // The date range is optional but all-or-nothing: both bounds or neither, otherwise the
            // request is rejected before the report runs.
            if(post.DateFromUtc != null || post.DateToUtc != null)
                if (post.DateFromUtc == null || post.DateToUtc == null)
                    return BadRequest("You must fill date from and date to");

            // Filters are passed through unchanged; the calling user's provider key goes first.
            var res = _reportService.WorkSheetForTicket(GetUser().UserProviderKey, post.Source, post.DateFromUtc, post.DateToUtc, post.UserProviderKeys, post.ServiceIds, post.CustomerIds, post.TicketTypes);
            var workSheetFromTickets = new GetWorkSheetFromTicketsResult();

            // Each row is one track time; for example three rows of ticket 7, two with no task and
            // one with task 4, give one ticket with two direct track times and one task holding
            // one track time.
            foreach (var gr in res.GroupBy(gr => gr.TicketId))
            {
                // Ticket fields are read from the first row of the group; values on later rows are
                // not used.
                WorkSheetForTicketResult first = gr.First();
                var nticket = new GetWorkSheetFromTicketsResult.Ticket
                {
                     CustomerId = first.CustomerId,
                     CustomerName = first.CustomerName,
                     FolderName = first.FolderName,
                     ServiceId = first.ServiceId,
                     ServiceName = first.ServiceName,
                     Subject = first.Subject,
                     TicketId = first.TicketId,
                     TicketREF = first.TicketREF,
                     TicketType = first.TicketType
                };

                if (nticket.TrackTimes == null) nticket.TrackTimes = new List<GetWorkSheetFromTicketsResult.TrackTime>();
                // Rows without a task are time logged directly on the ticket; DurationInSeconds
                // becomes a TimeSpan, e.g. 5400 gives 1 h 30 min.
                nticket.TrackTimes.AddRange(gr.Where(wh => wh.Task == null).Select(
                    ttwt => new GetWorkSheetFromTicketsResult.TrackTime
                    {
                        Duration = TimeSpan.FromSeconds(ttwt.DurationInSeconds),
                        TrackTimeDate = ttwt.TrackTimeDate,
                        TrackTimeDescription = ttwt.TrackTimeDescription,
                        UserFullName = ttwt.UserFullName,
                        UserProviderKey = ttwt.UserProviderKey
                    }
                )
                );

                // The task rows are split by task id, so each task appears once per ticket with
                // all its rows.
                foreach (var grt in gr.Where(wh => wh.Task != null).GroupBy(g => g.Task?.Id))
                {
                    WorkSheetForTicketResult firstTask = grt.First();
                    var ntask = new GetWorkSheetFromTicketsResult.Task
                    {
                        AssignedToFullName = firstTask.Task.AssignedToFullName,
                        AssignedToUserProviderKey = firstTask.Task.AssignedTo,
                        CreatedUtc = firstTask.Task.CreatedUtc,
                        Description = firstTask.Task.Description,
                        EndDateUtc = firstTask.Task.DueUTC,
                        Id = firstTask.Task.Id,
                        MarkAsComplete = firstTask.Task.MarkComplete,
                        Name = firstTask.Task.Name,
                        OwnerUserFullName = firstTask.Task.UserFullName,
                        OwnerUserProviderKey = firstTask.Task.UserProviderKey,
                        StartDateUtc = firstTask.Task.StartDateUtc
                    };

                    if (ntask.TrackTimes == null) ntask.TrackTimes = new List<GetWorkSheetFromTicketsResult.TrackTime>();
                    ntask.TrackTimes.AddRange(grt.Select(
                    ttwt => new GetWorkSheetFromTicketsResult.TrackTime
                    {
                        Duration = TimeSpan.FromSeconds(ttwt.DurationInSeconds),
                        TrackTimeDate = ttwt.TrackTimeDate,
                        TrackTimeDescription = ttwt.TrackTimeDescription,
                        UserFullName = ttwt.UserFullName,
                        UserProviderKey = ttwt.UserProviderKey
                    }
                    )
                    );
                    // The Tasks list is only created when the ticket has at least one task row.
                    if (nticket.Tasks == null) nticket.Tasks = new List<GetWorkSheetFromTicketsResult.Task>();
                    nticket.Tasks.Add(ntask);
                }

                // Likewise Tickets is only created here, so an empty report leaves it as the
                // result type sets it.
                if (workSheetFromTickets.Tickets == null) workSheetFromTickets.Tickets = new List<GetWorkSheetFromTicketsResult.Ticket>();
                workSheetFromTickets.Tickets.Add(nticket);
            }

            return Ok(workSheetFromTickets);
        }
    }
}
