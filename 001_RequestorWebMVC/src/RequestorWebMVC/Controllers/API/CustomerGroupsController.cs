/*
 * Gives operators a paged list of customer groups, a single group lookup, and adding or removing
 * one customer in a group. Every action first checks that the current user is an operator and
 * otherwise answers 400 with "Insufficient rights.". The write actions then confirm through their
 * services that both the group and the customer exist before calling the group service.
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
    public class CustomerGroupsController : BaseApiController
    {
        Requestor.Application.Interfaces.ICustomerGroupService _customerGroupService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ICustomerGroupService>();
        Requestor.Application.Interfaces.ICustomerService _customerService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ICustomerService>();

        [HttpGet]
        [ResponseType(typeof(GetCustomerGroupsResult))]
        public IHttpActionResult GetCustomerGroups(int? pageIndex = null, int? pageSize = null)
        {
            if (!GetUser().IsOperator)
            {
                return BadRequest("Insufficient rights.");
            }
            // A missing or negative page index becomes 0, and a missing or non-positive page size
            // becomes 1, so a call with no arguments returns one group.
            if (pageIndex < 0 || pageIndex == null)
            {
                pageIndex = 0;
            }
            if (pageSize < 1 || pageSize == null)
            {
                pageSize = 1;
            }
            var vpageIndex = pageIndex.Value;
            var vpageSize = pageSize.Value;

            // Ordering by Id gives Skip a fixed order, so pages do not overlap. Page index 2 with
            // size 10 skips 20 groups and takes the next 10.
            var groups = _customerGroupService.CustomerGroupsQueryable().OrderBy(or => or.Id).Skip(vpageIndex * vpageSize).Take(vpageSize);

            // The total is counted over all groups, in a separate query from the page itself.
            var totalItems = _customerGroupService.CustomerGroupsQueryable().Count();

            // The page's items are materialized by the ToList inside the initializer. TotalPages
            // uses integer division: 11 groups with size 5 give (10 / 5) + 1 = 3, and 0 groups
            // give (-1 / 5) + 1 = 1, because the division truncates toward zero.
            var result = new GetCustomerGroupsResult
            {
                PagedCustomerGroups = new PagedData<GetCustomerGroupResult>()
                {
                    PageIndex = vpageIndex,
                    PageSize = vpageSize,
                    Items = groups.Select(sl => new GetCustomerGroupResult
                    {
                        Id = sl.Id,
                        Name = sl.Name,
                        Color = sl.Color,
                        Description = sl.Description
                    }).ToList(),
                    TotalItems = totalItems,
                    TotalPages = (totalItems - 1) / pageSize.Value + 1
                }
            };

            return Ok(result);
        }
        [HttpGet]
        [ResponseType(typeof(GetCustomerGroupResult))]
        public IHttpActionResult GetCustomerGroup(int id)
        {
            if (!GetUser().IsOperator)
            {
                return BadRequest("Insufficient rights.");
            }
            var publisher = _customerGroupService.Get(id);
            if (publisher == null)
            {
                // A missing group gives 400 here rather than 404.
                return BadRequest("The customer group doesn't exist");
            }
            var result = new GetCustomerGroupResult
            {
                Id = publisher.Id,
                Name = publisher.Name,
                Color = publisher.Color,
                Description = publisher.Description
            };
            return Ok(result);
        }
        [HttpPost]
        public IHttpActionResult AddCustomer(AddCustomerGroupCustomerPost post)
        {
            if (!GetUser().IsOperator)
            {
                return BadRequest("Insufficient rights.");
            }
            if (_customerGroupService.Get(post.CustomerGroupId) == null)
            {
                return BadRequest("The customer group doesn't exist");
            }
            if (_customerService.Get(post.CustomerId) == null)
            {
                return BadRequest("The customer doesn't exist");
            }
            // The single customer id is wrapped in a one-item list to go through the service's
            // bulk add.
            _customerGroupService.AddCustomersToGroup(post.CustomerGroupId, new System.Collections.Generic.List<int> { post.CustomerId });
            return Ok();
        }
        [HttpPost]
        public IHttpActionResult RemoveCustomer(RemoveCustomerCustomerGroupPost customerPost)
        {
            if (!GetUser().IsOperator)
            {
                return BadRequest("Insufficient rights.");
            }
            if (_customerGroupService.Get(customerPost.CustomerGroupId) == null)
            {
                return BadRequest("The customer group doesn't exist");
            }
            if (_customerService.Get(customerPost.CustomerId) == null)
            {
                return BadRequest("The customer doesn't exist");
            }
            // Both ids were checked to exist above, each failing with its own 400 message, before
            // the removal runs.
            _customerGroupService.RemoveCustomerFromGroup(customerPost.CustomerGroupId, customerPost.CustomerId);
            return Ok();
        }
    }
}
