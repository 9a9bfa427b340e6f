/*
 * Runs the inventory category administration screens: listing root categories, creating, editing
 * and deleting a category, and uploading, serving and removing its small icon. The create and edit
 * posts turn a posted InventoryCategoryModel into an InventoryCategory with an ordered list of
 * field relations. Each relation either links an existing shared field or builds a new field owned
 * by the category. The service is then called and followed by the unit of work's SaveChanges. In
 * the form, parent id -1 means "no parent" and maps to null on the entity. The parent picker gets
 * a made-up root node with Id -1 whose Children are the real root categories.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Areas.Inventory.Models;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Utils;
using System.Linq.Expressions;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using System.Drawing;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class InventoryAdministrationController : Controller
    {
        /// <summary>
        /// SaveChanges on this is called only after InsertCategory and UpdateCategory in the two
        /// POST actions; the other actions rely on the service alone.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IInventoryService _inventoryService;

        public InventoryAdministrationController(
            IUnitOfWork unitOfWork, 
            IInventoryService inventoryService)
        {
            _unitOfWork = unitOfWork;
            _inventoryService = inventoryService;
        }

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Administration()
        {
            var list = _inventoryService.GetRootCategories();

            return View(list);
        }

        /// <summary>
        /// A missing categoryId becomes ParentId -1, the "no parent" choice, and Id 0 marks the
        /// model as a new category rather than an edit.
        /// </summary>
        public ActionResult New(int? categoryId)
        {
            var model = new InventoryCategoryModel
            {
                ParentId = categoryId ?? -1,
                Id = 0,
                PreparedFields = _inventoryService.GetInventoryFields(),
                CategoryType = InventoryCategoryAndFieldTypeEnum.Manual,
                InventoryCategories = RootCategory()
            };

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // The service returns the outcome message, which ShowMessage passes on to the
            // redirected page; no SaveChanges call is made here.
            var message = _inventoryService.DeleteCategory(id);

            this.ShowMessage(message);

            return RedirectToAction("Index");
        }

        /// <summary>
        /// Id -1 is the made-up root, so an empty InventoryCategory is rendered instead of looking
        /// one up. Any other id is searched among all categories, and the partial gets null if none
        /// matches.
        /// </summary>
        public ActionResult ParentAttributes(int id)
        {
            return PartialView("_ParentAttributes", id == -1 ? new InventoryCategory() : _inventoryService.GetInventoryCategories().FirstOrDefault(fr => fr.Id == id));
        }

        public ActionResult Edit(int id)
        {
            // Builds the same made-up root node as RootCategory, so the parent picker offers "-"
            // (no parent) above the real tree.
            var root = new InventoryCategory
            {
                Id = -1,
                Name = "-",
                Children = _inventoryService.GetRootCategories()
            };

            var cat = _inventoryService.Get(id);

            var model = new InventoryCategoryModel
            {
                Id = id,
                Edit = true,
                ParentId = cat.ParentId ?? -1,
                Name = cat.Name,
                Description = cat.Description,
                PreparedFields = _inventoryService.GetInventoryFields(),
                InventoryCategories = new System.Collections.Generic.List<InventoryCategory> { root },
                CategoryType = cat.CategoryType,
                HaveImage = cat.Image != null,

                CustomFields = cat.Fields.OrderBy(or => or.Index).Select(sl => new FieldModel
                {
                    TypeField = sl.Field.Shared ? TypeEnum.Custom : (TypeEnum)sl.Field.Type,

                    DatabaseId = sl.Field.Id,

                    TypeForSystem = sl.Field.FieldType,

                    DatabaseId2 = sl.InventoryCategoryId,

                    Name = sl.Field.Name,

                    Values = sl.Field.Items.Select(sl2 => new Items
                    {
                        Value = sl2.Value,
                        Id = sl2.Id
                    }).ToList(),

                    Required = sl.Field.Required
                }).ToList()
            };

            return View(model);
        }

        [HttpPost]
        public ActionResult New(InventoryCategoryModel model)
        {
            if (ModelState.IsValid)
            {
                var category = new InventoryCategory
                {
                    CreatedUTC = System.DateTime.UtcNow,
                    Description = model.Description,
                    LastUpdatedAtUTC = System.DateTime.UtcNow,
                    Name = model.Name,
                    CategoryType = model.CategoryType,
                    ParentId = model.ParentId == -1 ? null : model.ParentId
                };

                category.Fields = new System.Collections.Generic.List<InventoryCategoryRelationInventoryField>();

                int index = 0;
                foreach (var field in model.CustomFields)
                {
                    if (field.TypeField == TypeEnum.Custom)
                    {
                        var relation = CustomItem(field.Id, index);
                        category.Fields.Add(relation);
                    }
                    else
                    {
                        var relation = NewItem(field, index);
                        category.Fields.Add(relation);
                    }

                    index++;
                }

                _inventoryService.InsertCategory(category);
                _unitOfWork.SaveChanges();

                return RedirectToAction("Administration");
            }

            // The parent list is not posted back, so it must be rebuilt before the form is shown
            // again with validation errors.
            model.InventoryCategories = RootCategory();

            return View("New", model);
        }

        /// <summary>
        /// Only the first uploaded file is used. A stream that is not an image makes
        /// Image.FromStream throw ArgumentException, which becomes a JSON error. A valid image is
        /// shrunk to 20x20 and stored as PNG, and any exception from the service is returned as its
        /// message.
        /// </summary>
        public JsonResult UploadIcon(int id)
        {
            Image img = null;

            var httpPostedFileBase = Request.Files.Count > 0 ? Request.Files[0] : null;
            if (ModelState.IsValid && httpPostedFileBase != null && httpPostedFileBase.ContentLength > 0)
            {
                bool isError = false;

                try
                {
                    img = Image.FromStream(httpPostedFileBase.InputStream);
                }
                catch (System.ArgumentException)
                {
                    isError = true;
                    return Json(new { success = false, message = "Špatný formát" });
                }

                if (!isError)
                {
                    var image = ImageUtils.ResizeImage(img, 20, 20);

                    try
                    {
                        _inventoryService.UploadImageToCategory(id, image, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    catch(System.Exception e)
                    {
                        isError = true;
                        return Json(new { success = false, message = e.Message });
                    }
                }

                if (!isError)
                {
                    return Json(new { success = true });
                }
            }
            else
            {
                return Json(new { success = false, message = "Soubor je povinný" });
            }

            // Reached only if neither branch above returned, and gives the same reply as a missing
            // file.
            return Json(new { success = false, message = "Soubor je povinný" });
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DeleteIcon(int id)
        {
            _inventoryService.DeletePhoto(id);
            return Json(true);
        }

        /// <summary>
        /// The content type comes from the format name in lower case, e.g. ImageFormat.Png gives
        /// "Png", so the header is "image/png". When no icon is stored, null is returned instead of
        /// a file.
        /// </summary>
        public FileResult GetIcon(int id)
        {
            System.Drawing.Imaging.ImageFormat imageFormat;
            var data = _inventoryService.GetPhoto(id, out imageFormat);
            if (data != null)
            {
                return new FileStreamResult(new System.IO.MemoryStream(data), string.Format("image/{0}", imageFormat.ToString().ToLower()));
            }
            return null;
        }

        /// <summary>
        /// Links an already existing field, looked up by id, at the given position; no new field is
        /// created.
        /// </summary>
        private InventoryCategoryRelationInventoryField CustomItem(int id, int index)
        {
            var field = _inventoryService.GetInventoryField(id);

            return new InventoryCategoryRelationInventoryField
            {
                Field = field,
                Index = index
            };
        }

        /// <summary>
        /// Creates a manual, non-shared field owned by this category. Its Type is a plain cast from
        /// TypeEnum, so the two enums must share numeric values.
        /// </summary>
        private InventoryCategoryRelationInventoryField NewItem(FieldModel field, int index)
        {
            var f = new InventoryField
            {
                Name = field.Name,

                FieldType = InventoryCategoryAndFieldTypeEnum.Manual,

                Shared = false,

                Type = (InventoryFieldTypeEnum)field.TypeField
            };

            // Only drop-down fields carry items. Posted values are copied in order without their
            // Ids, so they are all inserted as new items.
            if (field.TypeField == TypeEnum.DropDown)
            {
                // A freshly built InventoryField is not assumed to have its Items list set, so one
                // is created before adding.
                if (f.Items == null)
                {
                    f.Items = new System.Collections.Generic.List<InventoryFieldItem>();
                }

                if (field.Values != null)
                {
                    foreach (var a in field.Values)
                    {
                        f.Items.Add(new InventoryFieldItem
                        {
                            Value = a.Value
                        });
                    }
                }
            }

            return new InventoryCategoryRelationInventoryField
            {
                Field = f,
                Index = index
            };
        }

        [HttpPost]
        public ActionResult Edit(InventoryCategoryModel model)
        {
            if (ModelState.IsValid)
            {
                var category = _inventoryService.Get(model.Id);

                category.Description = model.Description;
                category.LastUpdatedAtUTC = System.DateTime.UtcNow;
                category.Name = model.Name;
                category.CategoryType = model.CategoryType;
                category.ParentId = model.ParentId == -1 ? null : model.ParentId;

                int index = 0;
                if (category.Fields == null)
                {
                    category.Fields = new System.Collections.Generic.List<InventoryCategoryRelationInventoryField>();
                }

                // For example, if the category has fields 5 and 7 and the form posts DatabaseIds 5
                // and 0, the relation to field 7 is deleted. New entries carry 0, so they never
                // match a stored field.
                category.Fields.Where(fr => !model.CustomFields.Any(an => an.DatabaseId == fr.Field.Id))
                    .ToList()
                    .ForEach(r =>
                    {
                        _inventoryService.DeleteRelation(r.InventoryCategoryId, r.InventoryFieldId);
                    });

                foreach (var field in model.CustomFields)
                {
                    if (field.DatabaseId == 0)
                    {
                        if (field.TypeField == TypeEnum.Custom)
                        {
                            var relation = CustomItem(field.Id, index);
                            category.Fields.Add(relation);
                        }
                        else
                        {
                            var relation = NewItem(field, index);
                            category.Fields.Add(relation);
                        }
                    }
                    else
                    {
                        var relation = category.Fields.FirstOrDefault(fr => fr.InventoryCategoryId == field.DatabaseId2 && fr.InventoryFieldId == field.DatabaseId);

                        // For a shared field only Required and the position are changed; its name
                        // and items are not edited from here.
                        if (field.TypeField == TypeEnum.Custom)
                        {
                            relation.Field.Required = field.Required;
                            relation.Index = index;
                        }
                        else
                        {
                            relation.Field.Name = field.Name;
                            relation.Field.Required = field.Required;
                            relation.Index = index;

                            if (field.TypeField == TypeEnum.DropDown)
                            {
                                int i = 0;
                                // Deletes any stored item whose Id is not among the posted values,
                                // or every item when no values were posted.
                                relation.Field.Items.Where(wh => field.Values == null || !field.Values.Any(an => an.Id == wh.Id))
                                    .ToList()
                                    .ForEach(r =>
                                    {
                                        _inventoryService.DeleteItem(r.Id);
                                    });

                                // Posted values are renumbered from 0 in form order. Values with
                                // Id 0 are appended as new items, and the others update the
                                // matching stored item's value and index.
                                foreach (var value in field.Values ?? new System.Collections.Generic.List<Items>())
                                {
                                    if (value.Id == 0)
                                    {
                                        relation.Field.Items.Add(new InventoryFieldItem
                                        {
                                            Index = i,
                                            Value = value.Value
                                        });
                                    }
                                    else
                                    {
                                        var item = relation.Field.Items.FirstOrDefault(fr => fr.Id == value.Id);
                                        item.Index = i;
                                        item.Value = value.Value;
                                    }

                                    i++;
                                }
                            }
                        }
                    }
                    // Incremented for every posted field, added or updated, so each relation's
                    // Index mirrors its position in the form.
                    index++;
                }

                _inventoryService.UpdateCategory(category);
                _unitOfWork.SaveChanges();

                return RedirectToAction("Administration");
            }

            model.InventoryCategories = RootCategory();

            return View(model);
        }

        /// <summary>
        /// Wraps the real root categories under a node with Id -1 named "-", which the form treats
        /// as "no parent".
        /// </summary>
        private System.Collections.Generic.List<InventoryCategory> RootCategory()
        {
            var root = new InventoryCategory
            {
                Id = -1,
                Name = "-",
                Children = _inventoryService.GetRootCategories()
            };

            return new System.Collections.Generic.List<InventoryCategory> { root };
        }
    }
}
