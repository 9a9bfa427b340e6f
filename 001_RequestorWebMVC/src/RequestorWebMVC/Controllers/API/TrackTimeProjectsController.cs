/*
 * Exposes create, read, edit, delete and paged list operations for track time projects, which the
 * service stores as TrackTimeGroup entities. Requests map to and from the API result and post
 * types field by field. Listing, creating, editing and deleting require an administrator, checked
 * either directly or through IsProjectValid. IsProjectValid also checks field lengths and, for
 * edits, that the project exists. Reading one project by id does not check that role.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using Requestor.IoC;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class TrackTimeProjectsController : BaseApiController
    {
        private ITrackTimeGroupService _trackTimeGroupService = IoCWorker.Resolve<ITrackTimeGroupService>();

        /// <summary>
        /// Retrieves all available Track Time Projects
        /// </summary>
        /// <returns>The list of Track Time Projects</returns>
        [HttpGet]
        [ResponseType(typeof(GetTrackTimeProjectsResult))]
        public IHttpActionResult GetProjects(int? pageIndex = null, int? pageSize = null)
        {
            // A missing or negative page index falls back to the first page, and a missing or
            // non-positive size falls back to one item per page.
            if (pageIndex is null || pageIndex < 0)
                pageIndex = 0;
            if (pageSize is null || pageSize < 1)
                pageSize = 1;

            if (!GetUser().IsAdministrator)
                return BadRequest("Insufficient rights.");

            var query = _trackTimeGroupService.TrackTimeGroupsQueryable();
            // Counted on the whole query before paging, so TotalItems reflects every project.
            int totalItems = query.Count();

            // Newest ids come first; page 2 of size 10 skips 20 rows and takes the next 10.
            var projects = query.OrderByDescending(x => x.Id).Skip(pageIndex.Value * pageSize.Value).Take(pageSize.Value).Select(s => new GetTrackTimeProjectResult
            {
                Id = s.Id,
                Description = s.Description,
                Code = s.Code,
                Color = s.Color,
                IsArchived = s.IsArchived,
                Name = s.Name
            }).ToList();

            var response = new GetTrackTimeProjectsResult
            {
                PagedTrackTimeProjects = new PagedData<GetTrackTimeProjectResult>
                {
                    Items = projects,
                    PageIndex=pageIndex.Value,
                    PageSize=pageSize.Value,
                    TotalItems=totalItems,
                    TotalPages= (totalItems-1)/pageSize.Value +1
                }
            };

            return Ok(response);
        }

        /// <summary>
        /// Retrieves a Track Time project by Id
        /// </summary>
        /// <param name="id">Id of the Track Time project</param>
        /// <returns>The Track Time project related to the id</returns>
        [HttpGet]
        [ResponseType(typeof(GetTrackTimeProjectResult))]
        public IHttpActionResult GetProject(int id)
        {
            GetUser();

            // Returns 404 when no project has this id.
            var project = _trackTimeGroupService.TrackTimeGroupsQueryable().FirstOrDefault(f => f.Id == id);
            if (project is null)
                return NotFound();

            return Ok(
                new GetTrackTimeProjectResult
                {
                    Id = project.Id,
                    Description = project.Description,
                    Code = project.Code,
                    Color = project.Color,
                    IsArchived = project.IsArchived,
                    Name = project.Name
                }
            );
        }

        /// <summary>
        /// Called to create a new Track Time project
        /// </summary>
        /// <param name="project">The Track Time project to be created</param>
        /// <returns>Returns the Id of the newly created project</returns>
        [HttpPost]
        public IHttpActionResult NewProject(NewTrackTimeProjectPost project)
        {
            var user = GetUser();

            // The overload without id skips the existence check, since a new project has none yet.
            OperationMessage validationmessage = IsProjectValid(project, user);
            if (!validationmessage.Success)
                return BadRequest(validationmessage.Message);

            return Ok(
                _trackTimeGroupService.Create(new TrackTimeGroup
                {
                    Code = project.Code,
                    Color = project.Color,
                    Description = project.Description,
                    IsArchived = project.IsArchived,
                    Name = project.Name
                })
            );
        }

        /// <summary>
        /// Called to edit Track Time project
        /// </summary>
        /// <param name="project">The Track Time project to be edited</param>
        /// <returns>Returns the result of the edit</returns>
        [HttpPost]
        public IHttpActionResult EditProject(EditTrackTimeProjectPost project)
        {
            var user = GetUser();

            // Passing the id makes validation reject edits of a project that does not exist.
            OperationMessage validationmessage = IsProjectValid(project.Id, project, user);
            if (!validationmessage.Success)
                return BadRequest(validationmessage.Message);

            // Every editable field is sent as the post holds it, so the stored project takes all
            // of these values, not just changed ones.
            _trackTimeGroupService.Edit(new TrackTimeGroup
            {
                Id = project.Id,
                Code = project.Code,
                Color = project.Color,
                Description = project.Description,
                IsArchived = project.IsArchived,
                Name = project.Name
            });

            return Ok();
        }

        /// <summary>
        /// Called to delete a Track Time project
        /// </summary>
        /// <param name="id">Id of the Track Time project to be deleted</param>
        /// <returns>Returns the result of the deletion</returns>
        [HttpPost]
        public IHttpActionResult DeleteProject(int id)
        {
            // Deletion only checks the role; the id is passed on without checking that the project
            // exists.
            if (!GetUser().IsAdministrator)
                return BadRequest("Insufficient rights.");

            _trackTimeGroupService.Delete(id);

            return Ok();
        }

        private OperationMessage IsProjectValid(NewTrackTimeProjectPost project, MembershipUserR user)
        {
            return IsProjectValid(null, project, user);
        }

        /// <summary>
        /// Returns the first failing rule as an error message, checked in order: administrator
        /// role, existence when an id is given, then Name (required, at most 256 chars), Color
        /// (required, at most 32) and Code (optional, at most 32). For example, a 40-char Color
        /// with an empty Name fails on Name.
        /// </summary>
        private OperationMessage IsProjectValid(int? id, NewTrackTimeProjectPost project, MembershipUserR user)
        {
            if (!user.IsAdministrator)
                return new OperationMessage("Insufficient rights.", MessageType.Error);

            if (id.HasValue)
                if (_trackTimeGroupService.Get(id.Value) is null)
                    return new OperationMessage("The Track time project doesn't exist.", MessageType.Error);

            if (string.IsNullOrEmpty(project.Name))
                return new OperationMessage("Name is required.", MessageType.Error);
            if (project.Name.Length > 256)
                return new OperationMessage("Name cannot be longer than 256 chars.", MessageType.Error);

            if (string.IsNullOrEmpty(project.Color))
                return new OperationMessage("Color is required.", MessageType.Error);
            if (project.Color.Length > 32)
                return new OperationMessage("Color cannot be longer than 32 chars.", MessageType.Error);

            // Code may be null or empty; only a present code is length checked.
            if (!string.IsNullOrEmpty(project.Code))
                if (project.Code.Length > 32)
                    return new OperationMessage("Code cannot be longer than 32 chars.", MessageType.Error);

            return new OperationMessage(MessageType.Success);
        }
    }
}
