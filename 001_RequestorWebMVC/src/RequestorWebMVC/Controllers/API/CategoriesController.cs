/*
 * Serves ticket categories and their item trees to API clients, and sets the chosen items of one
 * category on a ticket. Reads go through the category service, scoped by the user's provider key.
 * FillCategoryItems then turns each category's flat item list into a nested tree, recursing
 * through FillCategoryItemChildren. The write action checks the ticket, the category, the user's
 * role and the item ids in turn, and only then hands the change to the ticket service.
 */
using Requestor.Application.Core.Users;
using RequestorApiDataStructures.DataStructures;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace RequestorWebMVC.Controllers.API
{
    [ExtendedApiAuthorize]
    public class CategoriesController : BaseApiController
    {

        Requestor.Application.Interfaces.ICategoryService _categoryService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ICategoryService>();
        Requestor.Application.Interfaces.ITicketService _ticketService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ITicketService>();

        [HttpGet]
        [ResponseType(typeof(List<GetTicketCategoriesResult>))]
        public IHttpActionResult GetTicketCategories(int? serviceId)
        {
            MembershipUserR user = GetUser();
            // A category passes if it is for tickets and is linked either to no service or to
            // serviceId. A null serviceId leaves only the unlinked ones. The first Select runs in
            // the query and ToList materializes it. The second Select then runs in memory, since
            // FillCategoryItems is a plain C# method.
            var categories = _categoryService.GetAllCategoriesAsQueryable(user.UserProviderKey).Where(wh => wh.ForTickets && (!wh.Services.Any() || wh.Services.Any(an => an.Id == serviceId))).Select(sl => new
            {
                sl.Disabled,
                sl.Id,
                sl.Multiselect,
                sl.Name,
                sl.DisableForNewEntity,
                sl.ShowForEndUserAndSmartUser,
                sl.EndUserAndSmartUserCanEdit,
                sl.SelectionRequired,
                CategoryItems = sl.CategoryItems.ToList()
            }).ToList().Select(sl => new GetTicketCategoriesResult
            {
                Disabled = sl.Disabled,
                Id = sl.Id,
                Multiselect = sl.Multiselect,
                Name = sl.Name,
                DisableForNewEntity = sl.DisableForNewEntity,
                ShowForEndUserAndSmartUser = sl.ShowForEndUserAndSmartUser,
                EndUserAndSmartUserCanEdit = sl.EndUserAndSmartUserCanEdit,
                ItemSelectionRequired = sl.SelectionRequired,
                CategoryItems = FillCategoryItems(sl.CategoryItems)
            }).ToList();
            return Ok(categories);
        }
        [HttpGet]
        [ResponseType(typeof(GetCategoryResult))]
        public IHttpActionResult GetCategory(int categoryId)
        {
            MembershipUserR user = GetUser();
            // The lookup runs within the user's own category set, so a category outside that set
            // gives 404 just like a missing one.
            var category = _categoryService.GetAllCategoriesAsQueryable(user.UserProviderKey).FirstOrDefault(fr => fr.Id == categoryId);
            if (category == null)
                return NotFound();
            return Ok(new GetCategoryResult
            {
                Disabled = category.Disabled,
                Id = category.Id,
                Multiselect = category.Multiselect,
                Name = category.Name,
                DisableForNewEntity = category.DisableForNewEntity,
                SelectionRequired = category.SelectionRequired,
                ShowForEndUserAndSmartUser = category.ShowForEndUserAndSmartUser,
                EndUserAndSmartUserCanEdit = category.EndUserAndSmartUserCanEdit,
                CategoryItems = FillCategoryItems(category.CategoryItems.ToList())
            });
        }
        [HttpPost]
        public IHttpActionResult SetTicketCategoryItems(SetTicketCategoryItemsPost changeTicketCategory)
        {
            MembershipUserR user = GetUser();
            // The lookup takes the user's role flags, so a ticket this user may not see comes back
            // null and gives 404.
            var ticket = _ticketService.GetTicket(changeTicketCategory.TicketId, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);
            if (ticket == null)
                return NotFound();
            var category = _categoryService.GetCategory(changeTicketCategory.CategoryId);
            if (category == null)
                return NotFound();
            // End users and smart users need the category's own edit flag; other roles skip this
            // check.
            if (user.IsEndUser || user.IsSmartUser)
            {
                if (!category.EndUserAndSmartUserCanEdit)
                    return BadRequest("The user cannot edit this category");
            }
            // The checks run in order and the first failure returns. A single-select category
            // accepts zero or one id, and an empty id list passes every check.
            if (!category.Multiselect && changeTicketCategory.CategoryItemsIds.Count > 1)
                return BadRequest("You cannot add more than one category items.");
            foreach (var categoryItemId in changeTicketCategory.CategoryItemsIds)
            {
                // Every id must be one of this category's own items, so an item id from another
                // category fails here.
                if (!category.CategoryItems.Any(an => an.Id == categoryItemId))
                {
                    return BadRequest($"Category item id:{categoryItemId} does not exist for this category {changeTicketCategory.CategoryId}.");
                }
            }
            _ticketService.SetCategoryItems(ticket.Id, changeTicketCategory.CategoryId, changeTicketCategory.CategoryItemsIds, Requestor.Domain.Enumerations.ActionInterfaceSourceEnum.Api);
            return Ok();
        }

        /// <summary>
        /// Items with a null ParentId become roots, and each root is added to the result before its
        /// descendants are filled in. For example, items 1, 2 (parent 1) and 3 (parent 2) give one
        /// root, 1, whose Children hold 2, whose Children hold 3.
        /// </summary>
        List<CategoryItem> FillCategoryItems(List<Requestor.Domain.Model.Entities.CategoryItem> categoryItems)
        {
            List<CategoryItem> result = new List<CategoryItem>();
            foreach (var item in categoryItems.Where(wh => wh.ParentId == null))
            {
                CategoryItem ci = new CategoryItem
                {
                    Id = item.Id,
                    Name = item.Name,
                    Color = item.Color,
                    IsFolder = item.IsFolder
                };
                result.Add(ci);
                FillCategoryItemChildren(ref ci, categoryItems);
            }
            return result;
        }
        /// <summary>
        /// Scans the whole list for items whose ParentId equals the model's id and recurses into
        /// each one, so the tree is built depth first. Children stays null on a leaf rather than
        /// becoming an empty list.
        /// </summary>
        void FillCategoryItemChildren(ref CategoryItem model, List<Requestor.Domain.Model.Entities.CategoryItem> categoryItems)
        {
            var parentId = model.Id;
            foreach (var item in categoryItems.Where(wh => wh.ParentId == parentId))
            {
                CategoryItem ci = new CategoryItem
                {
                    Id = item.Id,
                    Name = item.Name,
                    Color = item.Color,
                    IsFolder = item.IsFolder
                };
                if (model.Children == null)
                {
                    model.Children = new List<CategoryItem>();
                }
                model.Children.Add(ci);
                FillCategoryItemChildren(ref ci, categoryItems);
            }
        }
    }
}
