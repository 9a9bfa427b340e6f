/*
 * Provides administrator-only management of internal groups: paged listing, lookup with member
 * keys, creation, update, and adding, removing or flagging users in a group. Each action checks
 * IsAdministrator on the user from GetUser. It then validates through private helpers that return
 * an OperationMessage, whose Success picks either a 400 carrying its Message or the service call.
 * Creation and update save through _unitOfWork.SaveChanges. The membership actions call only the
 * internal group service.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Http.Description;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class InternalGroupsController : BaseApiController
    {
        /// <summary>
        /// Resolved from the IoC container for each controller instance and shared by all actions
        /// and helpers.
        /// </summary>
        readonly IInternalGroupService _internalGroupService = IoCWorker.Resolve<IInternalGroupService>();

        /// <summary>
        /// Gets the list of internal groups.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        [HttpGet]
        [ResponseType(typeof(GetInternalGroupsResult))]
        public IHttpActionResult GetInternalGroups(int? pageIndex = null, int? pageSize = null)
        {
            // Nulls are replaced first, because a lifted comparison such as null < 0 is false and
            // would let a null slip past the range checks.
            pageIndex = pageIndex ?? 0;
            // Unlike the activities list, a missing page size defaults to 200 rather than 1.
            pageSize = pageSize ?? 200;

            if (pageIndex < 0)
                pageIndex = 0;

            // Keeps pageSize at least 1 so the Skip product and the TotalPages division stay
            // valid.
            if (pageSize < 1)
                pageSize = 1;

            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            var queryable = _internalGroupService.GetAllAsQueryable();
            var totalRowCount =  queryable.Count();

            // Ascending by Id. Index 1 with size 200 skips 200 rows and takes up to the next 200.
            // Only Id, Name and Description are returned.
            var pageItems = queryable.OrderBy(or => or.Id).Skip(pageIndex.Value * pageSize.Value).Take(pageSize.Value).Select(sl => new GetInternalGroupsResult.InternalGroupRow
            {
                Id = sl.Id,
                Name = sl.Name,
                Description = sl.Description
            }).ToList();

            // Ceiling division: 401 groups at size 200 give 400/200+1 = 3 pages, and an empty set
            // still reports 1. The page is stored under PagedEvents.
            var result = new GetInternalGroupsResult()
            {
                PagedEvents = new PagedData<GetInternalGroupsResult.InternalGroupRow>
                {
                    Items = pageItems,
                    PageIndex = pageIndex.Value,
                    PageSize = pageSize.Value,
                    TotalItems = totalRowCount,
                    TotalPages = (totalRowCount - 1) / pageSize.Value + 1,
                }
            };

            return Ok(result);
        }

        /// <summary>
        /// Get the internal group with the list of users
        /// </summary>
        /// <param name="id">Id of the internal group.</param>
        [HttpGet]
        [ResponseType(typeof(GetInternalGroupResult))]
        public IHttpActionResult GetInternalGroup(int id)
        {
            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            var internalGroup = _internalGroupService.Get(id);
            // An unknown Id returns a 400 with a message here, not a 404.
            if(internalGroup == null) return BadRequest("The internal group does not exist");

            // Members are returned only as their UserProviderKey values.
            var result = new GetInternalGroupResult()
            {
                Description = internalGroup.Description,
                Id = internalGroup.Id,
                Name = internalGroup.Name,
                Users = internalGroup.Users.Select(sl => sl.UserProviderKey).ToArray()
            };

            return Ok(result);
        }

        [HttpGet]
        public IHttpActionResult NewInternalGroup(NewInternalGroupPost internalGroup)
        {
            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            // Called without an Id, so no existence check runs. It repeats the administrator test
            // with a fresh GetUser and requires non-null input and a non-empty Name.
            var result = CheckDataIntegrity(internalGroup, GetUser());
            if (result.Success == false) return BadRequest(result.Message);

            // TimeZone is not read from the request; it comes from the default in the loaded
            // RequestorConfig. Color and Description are copied unchecked.
            var newInternalGroup = new InternalGroup
            {
                Color = internalGroup.Color,
                Description = internalGroup.Description,
                Name = internalGroup.Name,
                TimeZone = Requestor.Application.Core.Config.RequestorConfig.loadedConfig.DefaultTimeZone
            };

            _internalGroupService.Insert(newInternalGroup);
            _unitOfWork.SaveChanges();

            // The Id is read after SaveChanges, so the response carries the value the entity holds
            // once saved.
            return Ok(newInternalGroup.Id);
        }

        [HttpPost]
        public IHttpActionResult UpdateInternalGroup(UpdateInternalGroupPost internalGroup)
        {
            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            // The null-conditional passes a null Id when the body is missing, so
            // CheckDataIntegrity answers "Input data is required." instead of throwing. With a
            // body present, the Id must name an existing group.
            var result = CheckDataIntegrity(internalGroup, GetUser(), internalGroup?.Id);
            if (result.Success == false) return BadRequest(result.Message);

            // Reloads the group just confirmed to exist. Only Name, Description and Color change,
            // so TimeZone and members keep their stored values.
            var existingInternalGroup = _internalGroupService.Get(internalGroup.Id);
            existingInternalGroup.Name = internalGroup.Name;
            existingInternalGroup.Description = internalGroup.Description;
            existingInternalGroup.Color = internalGroup.Color;

            _internalGroupService.Update(existingInternalGroup);
            _unitOfWork.SaveChanges();

            return Ok();
        }

        [HttpPost]
        public IHttpActionResult AddUserToInternalGroup(AddUserToInternalGroupPost addUserToInternalGroupPost)
        {
            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            // Both the group and the user must exist before the service is asked to add the
            // membership with its CanAccessOthersTickets flag.
            var result = CheckIfInternalGroupAndUserExist(addUserToInternalGroupPost.InternalGroupId, addUserToInternalGroupPost.UserProviderKey);
            if (result.Success == false) return BadRequest(result.Message);

            _internalGroupService.AddUser(addUserToInternalGroupPost.InternalGroupId, addUserToInternalGroupPost.UserProviderKey, addUserToInternalGroupPost.CanAccessOthersTickets);

            return Ok();
        }

        [HttpPost]
        public IHttpActionResult RemoveUserFromInternalGroup(RemoveUserFromInternalGroupPost removeUserFromInternalGroupPost)
        {
            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            var result = CheckIfInternalGroupAndUserExist(removeUserFromInternalGroupPost.InternalGroupId, removeUserFromInternalGroupPost.UserProviderKey);
            if (result.Success == false) return BadRequest(result.Message);

            _internalGroupService.DeleteUser(removeUserFromInternalGroupPost.InternalGroupId, removeUserFromInternalGroupPost.UserProviderKey);

            return Ok();
        }

        [HttpPost]
        public IHttpActionResult SetUserCanAccessOthersTickets(SetUserCanAccessOthersTicketsPost changeUserCanAccessOthersTickets)
        {
            var user = GetUser();
            if (!user.IsAdministrator) return BadRequest("Access denied.");

            var result = CheckIfInternalGroupAndUserExist(changeUserCanAccessOthersTickets.InternalGroupId, changeUserCanAccessOthersTickets.UserProviderKey);
            if (result.Success == false) return BadRequest(result.Message);

            // Only the flag changes; group and user existence are checked first, as in the other
            // membership actions.
            _internalGroupService.ChangeUserCanAccessOthersTickets(changeUserCanAccessOthersTickets.InternalGroupId, changeUserCanAccessOthersTickets.UserProviderKey, changeUserCanAccessOthersTickets.CanAccessOthersTickets);

            return Ok();
        }

        /// <summary>
        /// The group is checked first, so a request where both the group and the user are unknown
        /// reports the group error. The user is looked up by provider key through MembershipR, and
        /// a null result means unknown.
        /// </summary>
        private OperationMessage CheckIfInternalGroupAndUserExist(int internalgroupId,string userProviderKey)
        {
            if (CheckIfInternalGroupDoesNotExist(internalgroupId))
                return new OperationMessage("The Internal group does not exist", MessageType.Error);

            var userModel = MembershipR.GetUserByUserProviderKey(userProviderKey);
            if (userModel == null)
                return new OperationMessage("The User does not exist", MessageType.Error);

            return new OperationMessage(MessageType.Success);
        }
        
        private OperationMessage CheckDataIntegrity(NewInternalGroupPost internaGroup, MembershipUserR user)
        {
            // The creation form: passing a null Id skips the existence check.
            return CheckDataIntegrity(internaGroup, user, null);
        }

        /// <summary>
        /// Checks run in order and the first failure wins: administrator, non-null input, non-empty
        /// Name, then group existence, but only when an Id is given. A Name of only spaces passes
        /// IsNullOrEmpty.
        /// </summary>
        private OperationMessage CheckDataIntegrity(NewInternalGroupPost internaGroup, MembershipUserR user, int? id)
        {
            if (!user.IsAdministrator)
                return new OperationMessage("Access denied.", MessageType.Error);

            if (internaGroup == null)
                return new OperationMessage("Input data is required.", MessageType.Error);

            if (string.IsNullOrEmpty(internaGroup.Name))
                return new OperationMessage("The name is required.", MessageType.Error);


            if (id.HasValue)
            {
                if (CheckIfInternalGroupDoesNotExist(id.Value))
                    return new OperationMessage("The Internal group does not exist", MessageType.Error);
            }

            return new OperationMessage(MessageType.Success);
        }

        private bool CheckIfInternalGroupDoesNotExist(int id)
        {
            // Tests existence by loading the entity through Get and comparing the result with
            // null.
            return _internalGroupService.Get(id) == null;
        }
    }
}
