using System.Web.Http;
using System.Web.Http.Description;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.API
{

    [ExtendedApiAuthorize]
    public class OperatorGroupsController : BaseApiController
    {

        /// <summary>
        /// The service is resolved from the IoC container once per controller instance, not
        /// injected through the constructor.
        /// </summary>
        private IOperatorGroupService _operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();

        /// <summary>
        /// Gets the requested list of operator groups.
        /// </summary>
        /// <param name="pageIndex"> - Pagination: Index into the result set that the result set should be returned from.  If beyond the result set, no results are returned. Default is 0.</param>
        /// <param name="pageSize"> - Pagination: The maximum number of records to return on this call, Default is 200.</param>
        [HttpGet]
        [ResponseType(typeof(GetOperatorGroupsResult))]
        public IHttpActionResult GetOperatorGroups(int? pageIndex = null, int? pageSize = null)
        {
            // parameter checking
            if (pageIndex == null)
                pageIndex = 0;
            if (pageSize == null)
                pageSize = 200;
            var user = GetUser();
            // Non-administrators get 400 with "Access denied." rather than 401 or 403, and this is
            // checked before any data is read.
            if (!user.IsAdministrator)
                return BadRequest("Access denied.");
            // Ordering by Id is needed for Skip/Take to give stable, non-overlapping pages; Entity
            // Framework also rejects Skip on an unordered query.
            var query = _operatorGroupService.GetAllAsQueryable();
            // The total is counted over the whole unpaged query, before Skip and Take, so
            // TotalItems reflects every group and not just this page.
            var totalCount = query.Count();
            // do the query with only required columns
            var operatorGroups = query.OrderBy(or => or.Id)
                    .Skip(pageIndex.Value * pageSize.Value)
                    .Take(pageSize.Value)
                    .Select(sl => new GetOperatorGroupsResult.OperatorGroupRow
                    {
                        Id = sl.Id,
                        Name = sl.Name,
                        Description = sl.Description
                    }).ToList();

            // TotalPages = (totalCount - 1) / pageSize + 1, so 450 rows at size 200 give 3 pages,
            // and 0 rows give 1 page because integer division of -1 truncates to 0. A pageSize of
            // 0 throws DivideByZeroException here.
            var result = new GetOperatorGroupsResult
            {
                PagedEvents = new PagedData<GetOperatorGroupsResult.OperatorGroupRow>
                {
                    Items = operatorGroups,
                    PageIndex = pageIndex.Value,
                    PageSize = pageSize.Value,
                    TotalItems = totalCount,
                    TotalPages = (int)(totalCount - 1) / pageSize.Value + 1
                }
            };

            return Ok(result);
        }

        /// <summary>
        /// Gets information about the specified operator group.
        /// </summary>
        /// <param name="id">Id of the operator group to return.</param>
        [HttpGet]
        [ResponseType(typeof(GetOperatorGroupResult))]
        public IHttpActionResult GetOperatorGroup(int id)
        {
            // security check
            var user = GetUser();
            if (!user.IsAdministrator)
                return BadRequest("Access denied.");
            var operatorGroup = _operatorGroupService.Get(id);
            // A missing group also returns 400, not 404, so callers cannot tell it apart from a
            // refused request by status alone.
            if (operatorGroup == null)
                return BadRequest("The operator group does not exist");
            return Ok(new GetOperatorGroupResult
            {
                Description = operatorGroup.Description,
                Id = operatorGroup.Id,
                Name = operatorGroup.Name,
                Users = operatorGroup.Users.Select(sl => sl.UserProviderKey).ToArray()             
            });
        }

 
    }
}
