/*
 * Serves read-only activity data to administrators: a paged list and a single activity by Id. Both
 * actions load the caller with GetUser, answer non-administrators with a 400 and a message, then
 * read through the activity service and copy each entity, with its specific prices, into result
 * objects. The list action counts the whole set before paging so it can report totals.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Http.Description;
using RequestorApiDataStructures.Results;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class ActivitiesController : BaseApiController
    {
        /// <summary>
        /// Resolved from the IoC container once for each controller instance, when that instance is
        /// built.
        /// </summary>
        private IActivityService _activityService = IoCWorker.Resolve<IActivityService>();

        /// <summary>
        /// Gets the list of Activities.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        [HttpGet]
        [ResponseType(typeof (GetActivitiesResult))]
        public IHttpActionResult GetActivities(int? pageIndex = null, int? pageSize = null)
        {
            // Pages are zero-based, because Skip uses pageIndex times pageSize, so a missing or
            // negative index falls back to the first page.
            if (pageIndex == null || pageIndex < 0)
                pageIndex = 0;

            // A missing or non-positive size becomes 1, which also keeps the TotalPages division
            // below from dividing by zero.
            if (pageSize == null || pageSize < 1)
                pageSize = 1;

            var user = GetUser();
            // Paging input is normalized before this check, but non-administrators still get a 400
            // with a message and no data.
            if (!user.IsAdministrator)
                return BadRequest("Insufficient rights.");

            var queryable = _activityService.ActivitiesQueryable();
            // Counts the full, unpaged set, which feeds TotalItems and TotalPages.
            var totalRowCount = queryable.Count();
            
            // Newest first by descending Id. Skip/Take then cuts the page: index 2 with size 10
            // skips 20 rows and takes up to 10. Each activity's specific prices are copied into
            // SpecificPriceData lists.
            var pageItems = queryable.OrderByDescending(x => x.Id).Skip(pageIndex.Value * pageSize.Value).Take(pageSize.Value).Select(s => new GetActivityResult
            {
                Id = s.Id,
                Name = s.Name,
                Type = s.Type,
                Unit = s.Unit,
                UnitLabel = s.UnitLabel,
                Currency = s.Currency,
                DefaultPrice = s.DefaultPrice,
                SpecificPrices = s.SpecificPrices.Select(sl => new RequestorApiDataStructures.DataStructures.SpecificPriceData
                {
                    Id = sl.Id,
                    Currency = sl.Currency,
                    CustomerGroupId = sl.CustomerGroupId,
                    CustomerId = sl.CustomerId,
                    Price = sl.Price
                }).ToList()
            }).ToList();

            // TotalPages is a ceiling division: 25 rows at size 10 give 24/10+1 = 3. With 0 rows,
            // -1/10 truncates to 0, so it reports 1 page.
            var result = new GetActivitiesResult
            {
                PagedActivites = new PagedData<GetActivityResult>
                {
                    Items = pageItems,
                    PageIndex = pageIndex.Value,
                    PageSize = pageSize.Value,
                    TotalItems = totalRowCount,
                    TotalPages = (totalRowCount - 1)/pageSize.Value + 1,
                }

            };

            return Ok(result);
        }

        /// <summary>
        /// Gets the activity.
        /// </summary>
        /// <param name="id">Id of the activity.</param>
        [HttpGet]
        [ResponseType(typeof(GetActivityResult))]
        public IHttpActionResult GetActivity(int id)
        {
            var user = GetUser();
            if (!user.IsAdministrator)
                return BadRequest("Insufficient rights.");

            // An unknown Id yields a not-found response.
            var activity = _activityService.Get(id);
            if (activity == null)
                return NotFound();

            // Uses the same field mapping as GetActivities, so a change to GetActivityResult needs
            // the same edit in both places.
            return Ok(new GetActivityResult
                {
                    Id = activity.Id,
                    Name = activity.Name,
                    Type = activity.Type,
                    Unit = activity.Unit,
                    UnitLabel = activity.UnitLabel,
                    Currency = activity.Currency,
                    DefaultPrice = activity.DefaultPrice,
                    SpecificPrices = activity.SpecificPrices.Select(sl => new RequestorApiDataStructures.DataStructures.SpecificPriceData
                    {
                        Id = sl.Id,
                        Currency = sl.Currency,
                        CustomerGroupId = sl.CustomerGroupId,
                        CustomerId = sl.CustomerId,
                        Price = sl.Price
                    }).ToList()
                });
        }
    }
}
