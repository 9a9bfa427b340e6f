/*
 * Looks up one priority through the priority service and returns it with its values sorted by
 * their Index. An unknown id yields a 400 rather than a 404.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers.API;

[ExtendedApiAuthorize]
public class PriorityController : BaseApiController
{
    private readonly IPriorityService _priorityService = IoCWorker.Resolve<IPriorityService>();

    [HttpGet]
    [ResponseType(typeof(GetPriorityResult))]
    public IHttpActionResult GetPriority(int id)
    {
        var priority = _priorityService.Get(id);
        if (priority == null)
        {
            return BadRequest("Priority does not exist");
        }

        var getPriorityResult = new GetPriorityResult
        {
            Id = priority.Id,
            PriorityValues = new System.Collections.Generic.List<PriorityValue>()
        };
        // Each value's Index is exposed as Order and the values are sorted on it in ascending
        // order. The result replaces the empty list set just above.
        getPriorityResult.PriorityValues = (from sl in priority.PriorityValues
            select new PriorityValue
            {
                Id = sl.Id,
                Color = sl.Color,
                Name = sl.Name,
                Order = sl.Index
            } into or
            orderby or.Order
            select or).ToList();
        return Ok(getPriorityResult);
    }
}
