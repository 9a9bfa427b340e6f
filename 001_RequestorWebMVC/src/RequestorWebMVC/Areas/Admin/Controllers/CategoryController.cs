/*
 * Administrator pages for managing categories, their linked services and the tree of category
 * items inside each category. Index lists categories, New and Edit build the basic settings form,
 * and FillModel fills that form's service drop-down on every path that renders it. Item dialogs
 * build a parent list with a placeholder entry of Id -1, and AddOrEditCategoryItem turns that -1
 * back into a null parent when saving. Many actions are AJAX endpoints that return Json(true) on
 * success, a partial view to redisplay a dialog, or a script that reloads the Edit page.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;

#endregion

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The Administrator role is given to the custom ExtendedAuthorize attribute at class level, so
    /// it covers every action here.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CategoryController : Controller
    {
        /// <summary>
        /// Both services come in through the constructor and are shared by all actions; the service
        /// service is used only to fill and resolve the linked-service list.
        /// </summary>
        private readonly ICategoryService _categoryService;
        private readonly IServiceService _serviceService;

        public CategoryController(ICategoryService categoryService, IServiceService serviceService)
        {
            _categoryService = categoryService;
            _serviceService = serviceService;
        }

        /// <summary>
        /// Ordering by Index runs in the query before the projection, so the list follows the
        /// stored category positions.
        /// </summary>
        public ActionResult Index()
        {
            var model = new IndexCategoryModel
            {
                Categories =
                    _categoryService.GetAllCategoriesAsQueryable()
                        .OrderBy(or => or.Index)
                        .Select(sl => new CategoryModel {Name = sl.Name, Disabled = sl.Disabled, Id = sl.Id})
                        .ToList()
            };

            return View(model);
        }

        #region New

        public ActionResult New()
        {
            var model = new BasicSettingsCategoryModel();
            FillModel(model);

            return View(model);
        }

        /// <summary>
        /// Builds a fresh Services list on each call, replacing whatever the model held, because
        /// the drop-down items are not posted back with the form.
        /// </summary>
        private void FillModel(BasicSettingsCategoryModel model)
        {
            model.Services = new List<ServiceTreeDropDownListItem>();
            // Items from the service tree are changed in place before they are added, so the list
            // holds the same objects the service returned.
            foreach (var service in _serviceService.GetServiceTreeForDDL())
            {
                //we want to replace department ids from 0 to "ROOT" because "0" id was represent as a value of "All services" item so we have to convert it to unique identifier
                if (service.IsDepartment && service.Depth == 0)
                {
                    service.Id = "ROOT";
                }

                model.Services.Add(service);
            }
        }

        [HttpPost]
        public ActionResult New(BasicSettingsCategoryModel model)
        {
            if (ModelState.IsValid)
            {
                // New categories always start enabled; the selected service ids are matched
                // against ServiceQuery to load the service entities, and SaveCategory returns the
                // new id.
                int id = _categoryService.SaveCategory(new Category
                {
                    Disabled = false,
                    ForCalls = model.ForCalls,
                    ForChats = model.ForChats,
                    ForTickets = model.ForTickets,
                    Multiselect = model.Multiselect,
                    EndUserAndSmartUserCanEdit = model.EndUserAndSmartUserCanEdit,
                    ShowForEndUserAndSmartUser = model.ShowForEndUserAndSmartUser,
                    DisableForNewEntity = model.DisableForNewEntity,
                    Name = model.Name,
                    Services = _serviceService.ServiceQuery().Where(wh => model.SelectedServices.Contains(wh.Id)).ToList(),
                    SelectionRequired = model.SelectionRequired
                });

                // Goes to Edit after creation, since category items can only be managed on that
                // page.
                return RedirectToAction("Edit", "Category", new {area = "Admin", id = id});
            }

            // The drop-down must be rebuilt here too, or the redisplayed form would have no
            // service list.
            FillModel(model);
            return View(model);
        }

        #endregion

        #region Edit

        /// <summary>
        /// CategoryItemExists is true when the category holds at least one item that is not a
        /// folder, for example one folder plus one item gives true and two folders give false.
        /// </summary>
        public ActionResult Edit(int id)
        {
            var category = _categoryService.GetCategory(id);

            var model = new EditCategoryModel
            {
                CategoryItemExists = category.CategoryItems.Any(an => !an.IsFolder),
                Settings = new BasicSettingsCategoryModel
                {
                    ForCalls = category.ForCalls,
                    ForChats = category.ForChats,
                    ForTickets = category.ForTickets,
                    DisableForNewEntity = category.DisableForNewEntity,
                    ShowForEndUserAndSmartUser = category.ShowForEndUserAndSmartUser,
                    EndUserAndSmartUserCanEdit = category.EndUserAndSmartUserCanEdit,
                    Id = id,
                    Multiselect = category.Multiselect,
                    Name = category.Name,
                    SelectedServices = category.Services.Select(sl => sl.Id).ToList(),
                    SelectionRequired = category.SelectionRequired
                }
            };

            FillModel(model.Settings);
            // Only top-level items (ParentId null) go to the converter; if CategoryItems is null,
            // null is passed on.
            model.CategoryItems = EditCategoryModel.ConvertCategoryItemsToCategoryItemModels(category.CategoryItems?.Where(wh => wh.ParentId == null).ToList());

            return View(model);
        }

        #endregion

        #region EditSettings

        /// <summary>
        /// Returns Json(true) on success and the _DialogBasicSettings partial with validation
        /// errors otherwise, so the caller tells the cases apart by the response type; model.Id
        /// must carry a value, which Edit sets from the route id.
        /// </summary>
        public ActionResult EditSettings(BasicSettingsCategoryModel model)
        {
            if (ModelState.IsValid)
            {
                _categoryService.UpdateCategory(model.Id.Value, model.ForCalls, model.ForChats, model.ForTickets,
                    model.DisableForNewEntity,
                    model.Multiselect, model.Name, model.SelectionRequired, model.ShowForEndUserAndSmartUser,
                    model.EndUserAndSmartUserCanEdit, model.SelectedServices);

                return Json(true);
            }

            FillModel(model);
            return PartialView("_DialogBasicSettings", model);
        }

        #endregion

        #region  DialogCategory

        /// <summary>
        /// Builds the add or edit dialog for one category item; when categoryItemId points to an
        /// existing item, its values replace the defaults, including SelectedParent, which is then
        /// taken from the item's ParentId instead of the argument.
        /// </summary>
        public PartialViewResult DialogCategory(bool? isFolder, int categoryId, int? categoryItemId, int? selectedParent)
        {
            var root = _categoryService.GetCategory(categoryId).CategoryItems.Where(wh => wh.ParentId == null).ToList();
            // The placeholder with Id -1 is put first so the parent list offers "no parent" as its
            // first choice; it gets an empty Children list like a folder.
            root.Insert(0, new CategoryItem {Id = -1, Index = -1, Name = ControllerResources.Administration.CategoryController.NoneCategoryItem, IsFolder = true,
                Children = new List<CategoryItem>()});
            var model = new NewOrUpdateCategoryItemModel
            {
                IsFolder = isFolder ?? false,
                Color = (isFolder ?? false) ? "#FF9900" : "#CC0066",
                CategoryId = categoryId,
                RootCategoryItemsAsList = root,
                SelectedParent = selectedParent
            };

            if (categoryItemId != null)
            {
                var categoryItem = _categoryService.GetCategoryItem(categoryItemId.Value);
                if (categoryItem != null)
                {
                    model.IsFolder = categoryItem.IsFolder;
                    model.Color = categoryItem.Color;
                    model.Name = categoryItem.Name;
                    model.Id = categoryItem.Id;
                    model.SelectedParent = categoryItem.ParentId;
                }
            }

            return PartialView("_DialogCategoryItem", model);
        }

        #endregion

        #region ChangeCategoryItemPosition

        [HttpPost]
        public JsonResult ChangeCategoryItemPosition(bool up, int id)
        {
            // The direction flag and the item id go straight to the service, which performs the
            // move.
            _categoryService.ChangeCategoryItemPosition(up, id);
            return Json(true);
        }

        #endregion

        #region SortedCategories

        /// <summary>
        /// sortedIds is passed unchanged as the full new order of categories.
        /// </summary>
        public JsonResult SortCategories(List<int> sortedIds)
        {
            _categoryService.SortedCategories(sortedIds);

            return Json(true);
        }

        #endregion

        #region DisableOrEnable

        public JsonResult DisableOrEnable(int id, bool enabled)
        {
            // The service's second argument is the opposite of enabled, so enabled = true sends
            // false and enabled = false sends true.
            _categoryService.DisableOrEnable(id, !enabled);
            return Json(true);
        }

        #endregion

        #region AddOrEdit

        /// <summary>
        /// With an Id the item is updated, but only its parent, colour and name are sent, so
        /// IsFolder cannot change on edit; without an Id a new item is added to model.CategoryId.
        /// </summary>
        public ActionResult AddOrEditCategoryItem(NewOrUpdateCategoryItemModel model)
        {
            if (ModelState.IsValid)
            {
                if (model.Id.HasValue)
                {
                    // A SelectedParent of -1 is the dialog's placeholder entry and is stored as a
                    // null parent, which makes the item top-level.
                    _categoryService.UpdateCategoryItem(model.Id.Value, model.SelectedParent == -1 ? null : model.SelectedParent, model.Color, model.Name);
                }
                else
                {
                    _categoryService.AddCategoryItem(new CategoryItem
                    {
                        ParentId = model.SelectedParent == -1 ? null : model.SelectedParent,
                        Color = model.Color,
                        IsFolder = model.IsFolder,
                        Name = model.Name,
                        CategoryId = model.CategoryId
                    });
                }

                // Returns a script instead of a redirect because the dialog is answered as a
                // partial; running it reloads the category's Edit page.
                return
                    JavaScript("window.location = '" +
                               Url.Action("Edit", new {id = model.CategoryId, controller = "Category", area = "Admin"}) + "'");
            }

            return PartialView("_DialogCategoryItem", model);
        }

        #endregion

        #region DeleteCategoryItem

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteCategoryItem(int id)
        {
            // DeleteCategoryItem returns the id of the owning category, which is needed to
            // redirect back to its Edit page.
            int categoryId = _categoryService.DeleteCategoryItem(id);

            return RedirectToAction("Edit", new {id = categoryId});
        }

        #endregion

        #region DeleteCategory

        /// <summary>
        /// Both delete actions take only POST requests and check the anti-forgery token.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteCategory(int id)
        {
            _categoryService.DeleteCategory(id);

            return RedirectToAction("Index");
        }

        #endregion
    }
}
