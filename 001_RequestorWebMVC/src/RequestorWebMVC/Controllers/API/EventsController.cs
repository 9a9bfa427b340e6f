/*
 * Lets administrators page through recorded events, highest id first, with optional filters. The
 * GET overload only fills in defaults and passes a filter object to the POST overload. That
 * overload does the rights check, narrows the query by each filter, counts the matches and then
 * takes one page.
 */
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class EventsController : BaseApiController
    {
        Requestor.Application.Interfaces.IEventService _eventService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IEventService>();

        [HttpGet]
        [ResponseType(typeof(GetEventsResult))]
        public IHttpActionResult GetEvents(int? pageIndex = null, int? pageSize = null)
        {
            // Omitted values default to page 0 and 200 rows; the rights check happens in the
            // overload called here.
            return GetEvents(new EventsFilterPost
            {
                PageIndex = pageIndex ?? 0,
                PageSize = pageSize ?? 200
            });
        }
        [HttpPost]
        [ResponseType(typeof(GetEventsResult))]
        public IHttpActionResult GetEvents(EventsFilterPost filter)
        {
            // Only administrators pass; everyone else gets 400.
            if (!GetUser().IsAdministrator)
                return BadRequest("Insufficient rights.");
            // Out-of-range posted values are clamped: the index to 0 and the size to 1.
            if (filter.PageIndex < 0)
                filter.PageIndex = 0;
            if (filter.PageSize < 1)
                filter.PageSize = 1;

            // Each filter that is set adds a Where to the same query, so the filters combine with
            // AND. The date range includes AddedFromUtc and excludes AddedUntilUtc.
            var events = _eventService.GetAllAsQueryable();
            if (filter.EventType != null)
            {
                events = events.Where(wh => wh.Type == filter.EventType.Value);
            }
            if (!string.IsNullOrEmpty(filter.UserProviderKey))
            {
                events = events.Where(wh => wh.UserProviderKey == filter.UserProviderKey);
            }
            if (filter.AddedFromUtc != null)
            {
                events = events.Where(wh => wh.DateAddUTC >= filter.AddedFromUtc);
            }
            if (filter.AddedUntilUtc != null)
            {
                events = events.Where(wh => wh.DateAddUTC < filter.AddedUntilUtc);
            }
            if (filter.TicketId != null)
            {
                events = events.Where(wh => wh.TicketId == filter.TicketId);
            }

            // The count is taken after filtering but before paging, so TotalItems is the number of
            // matches across all pages.
            var totalItems = events.Count();

            // Sorting by descending Id puts the highest id first. Page 1 with size 200 skips the
            // first 200 matches and takes the next 200.
            var list = events.OrderByDescending(x => x.Id).Skip(filter.PageIndex * filter.PageSize).Take(filter.PageSize).Select(sl => new GetEventsResult.EventRow
            {
                Browser = sl.Browser,
                CustomerId = sl.CustomerId,
                CustomerName = sl.CustomerName,
                UserProviderKey = sl.UserProviderKey,
                DateAddUtc = sl.DateAddUTC,
                FullName = sl.FullName,
                Id = sl.Id,
                Ip = sl.Ip,
                IsAvailable = sl.IsAvailable,
                NewValue = sl.NewValue,
                OldValue = sl.OldValue,
                Os = sl.Os,
                PriorityName = sl.PriorityName,
                PropertyName = sl.PropertyName,
                TicketId = sl.TicketId,
                TicketREF = sl.TicketRef,
                TicketSubject = sl.TicketSubject,
                Type = sl.Type
            }).ToList();

            // TotalPages uses integer division: 450 matches with size 200 give (449 / 200) + 1 = 3
            // pages.
            var result = new GetEventsResult
            {
                PagedEvents = new PagedData<GetEventsResult.EventRow>
                {
                    Items = list,
                    PageIndex = filter.PageIndex,
                    PageSize = filter.PageSize,
                    TotalItems = totalItems,
                    TotalPages = (totalItems - 1) / filter.PageSize + 1
                }
            };
            return Ok(result);
        }
    }
}
