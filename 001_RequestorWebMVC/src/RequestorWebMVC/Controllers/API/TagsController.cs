/*
 * Tag management API backed by ITagService, with every action open only to administrators. Each
 * action first checks GetUser().IsAdministrator and answers a non-administrator with 400 "Access
 * denied." The list action pages tags ordered by id. Create validates the name, type and
 * uniqueness of the name within its type. Update applies only the fields that were supplied.
 */
using Requestor.Domain.Model.Enumerations;
using RequestorApiDataStructures.DataStructures;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class TagsController : BaseApiController
    {
        private readonly Requestor.Application.Interfaces.ITagService _tagService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ITagService>();
        [HttpGet]
        [ResponseType(typeof(GetTagsResult))]
        public IHttpActionResult GetTags(int? pageIndex = null, int? pageSize = null)
        {
            // Missing paging values default to the first page and 200 tags per page.
            pageIndex = pageIndex ?? 0;
            pageSize = pageSize ?? 200;

            if (!GetUser().IsAdministrator)
            {
                return BadRequest("Access denied.");
            }


            var tagsQuery = _tagService.AllTagsQueryable();


            // Counted before Skip and Take so TotalItems reflects all tags, not just the page.
            var totalItems = tagsQuery.Count();

            // Ordering by Id gives Skip and Take a stable order so pages do not overlap. For
            // example, pageIndex 2 with pageSize 50 skips 100 tags and returns tags 101 to 150.
            var tags = tagsQuery.OrderBy(or => or.Id)
                .Skip(pageIndex.Value * pageSize.Value)
                .Take(pageSize.Value)
            .Select(sl => new TagData
            {
                Id = sl.Id,
                Name = sl.Name,
                Static = sl.Static,
                Color = sl.BackgroundColor,
                Type = sl.Type
            }).ToList();


            // TotalPages uses integer ceiling division. For example, 401 items at size 200 give
            // (400/200)+1 = 3, 400 items give 2, and 0 items give (-1/200)+1 = 1, because C#
            // division truncates toward zero.
            var result = new GetTagsResult
            {
                PagedTags = new PagedData<TagData>
                {
                    Items = tags,
                    PageIndex = pageIndex.Value,
                    PageSize = pageSize.Value,
                    TotalItems = totalItems,
                    TotalPages = ((totalItems - 1) / pageSize.Value) + 1
                }
            };

            return Ok(result);
        }

        [HttpGet]
        [ResponseType(typeof(GetTagResult))]
        public IHttpActionResult GetTag(int id)
        {
            if (!GetUser().IsAdministrator)
            {
                return BadRequest("Access denied.");
            }

            var tag = _tagService.GetTag(id);

            // An unknown id is reported as 400, not 404.
            if (tag == null)
            {
                return BadRequest("The tag does not exist");
            }

            var result = new GetTagResult
            {
                Tag = new TagData
                {
                    Id = tag.Id,
                    Name = tag.Name,
                    Static = tag.Static,
                    Color = tag.BackgroundColor,
                    Type = tag.Type
                }
            };

            return Ok(result);
        }

        /// <summary>
        /// Checks run in this order: administrator, body present, non-empty name, a type other than
        /// None, and a type of UserAndCompany or Ticket. The last check rejects a name already used
        /// by a tag of the same type.
        /// </summary>
        [HttpPost]
        public IHttpActionResult CreateTag(CreateTagPost tag)
        {
            if (!GetUser().IsAdministrator)
            {
                return BadRequest("Access denied.");
            }

            if (tag == null)
            {
                return BadRequest("Input data is required.");
            }

            if (string.IsNullOrEmpty(tag.Name))
            {
                return BadRequest("The name is required.");
            }

            if (tag.Type == TagTypeEnum.None)
            {
                return BadRequest("The type is required.");
            }

            if (tag.Type != TagTypeEnum.UserAndCompany && tag.Type != TagTypeEnum.Ticket)
            {
                return BadRequest("Wrong tag type.");
            }

            if (_tagService.TagNameExists(tag.Name, tag.Type))
            {
                return BadRequest("A tag with the same name already exist.");
            }

            // When Static is omitted, a new tag is static by default.
            bool tagStatic = tag.Static ?? true;

            var result = _tagService.CreateTag(tag.Name, tag.Color, tag.Type, tagStatic);

            return Ok(result);
        }

        /// <summary>
        /// Partial update in which each supplied field is its own service call, run in the order
        /// name, color, then static. An empty name or color leaves that field unchanged.
        /// </summary>
        [HttpPost]
        public IHttpActionResult UpdateTag(UpdateTagPost tag)
        {
            var me = GetUser();

            if (!me.IsAdministrator)
            {
                return BadRequest("Access denied.");
            }

            if (tag == null)
            {
                return BadRequest("Input data is required.");
            }

            if (!_tagService.TagExists(tag.Id))
            {
                return BadRequest("The tag does not exist.");
            }

            if (!string.IsNullOrEmpty(tag.Name))
            {
                _tagService.ChangeName(tag.Id, tag.Name);
            }

            if (!string.IsNullOrEmpty(tag.Color))
            {
                // Color and Static use two UpdateTag overloads, and both pass the caller's
                // UserProviderKey.
                _tagService.UpdateTag(tag.Id, tag.Color, me.UserProviderKey);
            }

            if (tag.Static != null)
            {
                _tagService.UpdateTag(tag.Id, tag.Static.Value, me.UserProviderKey);
            }

            return Ok();
        }

        /// <summary>
        /// The tag must exist before deletion, otherwise the reply is 400 "The tag does not exist."
        /// </summary>
        [HttpPost]
        public IHttpActionResult DeleteTag(int id)
        {
            if (!GetUser().IsAdministrator)
            {
                return BadRequest("Access denied.");
            }

            if (!_tagService.TagExists(id))
            {
                return BadRequest("The tag does not exist.");
            }

            _tagService.DeleteTag(id);

            return Ok();
        }
    }
}
