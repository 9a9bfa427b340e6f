/*
 * Serves the inventory item pages: a category list whose grid pulls its rows from
 * ConfigurationItemsData, a detail page whose tabs call back for relationships, audits and
 * tickets, and an edit form. On the form's round trip, Edit GET seeds the model from the stored
 * item, and FillModel adds the choice lists and, through FieldValues, the type's fields with their
 * stored values. Edit POST then copies the plain values, writes each posted field through
 * SetFieldValue, syncs users, supports, departments and work positions, and commits once through
 * the unit of work.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using RequestorWebMVC.Areas.Inventory.Models;
using RequestorWebMVC.Models.Attributes;
using Trirand.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    /// <summary>
    /// Inventory items: the list of a category's items (the category tree and _TableFields' grid),
    /// an item's detail, its form (Edit over _ConfigurationItem) and its deletion.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class ConfigurationItemController : Controller
    {
        /// <summary>
        /// The controller calls SaveChanges only on _unitOfWork, after the services and
        /// repositories have made their changes.
        /// </summary>
        private readonly IInventoryService _inventoryService;
        private readonly ICompanyOrganizationNodeService _companyOrganizationNodeService;
        private readonly IConfigurationItemUserRepository _configurationItemUserRepository;
        private readonly IConfigurationItemTechnicalSupportRepository _configurationItemTechnicalSupportRepository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ITicketService _ticketService;

        public ConfigurationItemController(IInventoryService inventoryService, ICompanyOrganizationNodeService companyOrganizationNodeService,
            IConfigurationItemUserRepository configurationItemUserRepository, IConfigurationItemTechnicalSupportRepository configurationItemTechnicalSupportRepository,
            IUnitOfWork unitOfWork, ITicketService ticketService)
        {
            _ticketService = ticketService;
            _inventoryService = inventoryService;
            _companyOrganizationNodeService = companyOrganizationNodeService;
            _configurationItemUserRepository = configurationItemUserRepository;
            _configurationItemTechnicalSupportRepository = configurationItemTechnicalSupportRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The category tree and the grid of the chosen category's items (all items without one).
        /// </summary>
        public ActionResult Index(int? id)
        {
            // SelectedCategoryId goes to the view as given, null when the route has no id.
            ViewBag.SelectedCategoryId = id;
            ViewBag.Categories = _inventoryService.GetRootCategories();
            var model = new ConfigurationItemForTableModel();
            model.CreateGrid();
            // The grid fetches its rows from ConfigurationItemsData, not from this action.
            model.ConfigurationItemsGrid.DataUrl = Url.Action("ConfigurationItemsData");
            return View(model);
        }

        /// <summary>
        /// The grid's rows: the items of the category (posted as id) and of its children, -1 or
        /// none for all.
        /// </summary>
        public JsonResult ConfigurationItemsData(int? id)
        {
            // A new grid is built for each request so that DataBind has the same columns the page
            // was set up with.
            var model = new ConfigurationItemForTableModel();
            model.CreateGrid();
            // A null id becomes -1, which the service takes as all items; Actions is empty text
            // for the page to fill.
            var data = _inventoryService.GetConfigurationItems(id ?? -1).Select(c => new
            {
                Id = c.Id,
                Name = c.Name,
                Category = c.Category.Name,
                Actions = ""
            }).AsQueryable();
            return model.ConfigurationItemsGrid.DataBind(data);
        }

        public ActionResult Detail(int id)
        {
            var item = _inventoryService.GetConfigurationItem(id);
            if (item == null)
            {
                // An unknown id gives a 404 rather than an empty page.
                return HttpNotFound();
            }
            return View(item);
        }

        /// <summary>
        /// The item's relationships (the detail's relationship tab, reloaded after one is added).
        /// </summary>
        public ActionResult Relationships(int id)
        {
            // Reads the same item as Detail, rendered only as the relationship tab.
            return PartialView("_Relationship", _inventoryService.GetConfigurationItem(id));
        }

        /// <summary>
        /// The relationship types to choose from, each way (the detail's new relationship dialog).
        /// </summary>
        public ActionResult GetRelationship()
        {
            return PartialView(_inventoryService.GetRelationshipType());
        }

        /// <summary>
        /// The items to relate the item to (the dialog after the type is chosen).
        /// </summary>
        public ActionResult PartialconfigurationItem()
        {
            // -1 asks for every item, so the dialog lists all of them.
            return PartialView(_inventoryService.GetConfigurationItems(-1));
        }

        /// <summary>
        /// Relates the item to another one by the chosen type (posted as JSON by the detail).
        /// </summary>
        [HttpPost]
        public JsonResult AddRelationship(int idOriginal, int toId, int relationshipId, bool relationshipInversion)
        {
            // The ids and the inversion flag go to the service unchanged; the action answers true
            // once the call returns.
            _inventoryService.AddRelationship(idOriginal, toId, relationshipId, relationshipInversion);
            return Json(true);
        }

        /// <summary>
        /// The item's audit records as the detail's audit grid reads them.
        /// </summary>
        public JsonResult InventoryAudits(int id)
        {
            // Newest first by Id; all records go into one page, so page and total are fixed at 1
            // and records is the count.
            var audits = _inventoryService.AuditsForConfigurationItem(id).OrderByDescending(o => o.Id).ToList();
            return Json(new
            {
                page = 1,
                total = 1,
                records = audits.Count,
                rows = audits.Select(sl => new
                {
                    sl.Id,
                    AddDateUtc = sl.AddDateUtc.ToString(),
                    sl.Message
                })
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The item's tickets that the user may open (the detail's ticket grid, jqGrid); the
        /// count of all the item's tickets tells the page whether some are hidden.
        /// </summary>
        public JsonResult InventoryTickets(int id, int page = 1, int rows = 20)
        {
            // The ticket list is limited by the current user's provider key and operator flags
            // before it is narrowed to this item.
            var user = MembershipR.GetUser();
            var query = _ticketService.QueryTicketList(user.UserProviderKey, user.IsOperator, user.IsSuperOperator, null)
                .Where(x => x.ticket.ConfigurationItems.Any(ci => ci.Id == id))
                .OrderByDescending(x => x.ticket.CreatedUTC);
            // Paging example: 45 matching tickets with rows 20 give (45 + 19) / 20 = 3 pages, and
            // page 3 skips 40 and takes the last 5.
            var total = query.Count();
            var tickets = query.Skip((page - 1) * rows).Take(rows).ToList();
            // totalTicketCount counts all the item's tickets whatever the user may see, so the
            // page can compare it with records. Dates are shown in the user's time zone in the
            // short "g" pattern. CanAccessTicket is true on every row because each row came from
            // the user's own list.
            return Json(new
            {
                total = (total + rows - 1) / rows,
                page,
                records = total,
                totalTicketCount = _inventoryService.GetConfigurationItem(id).Tickets.Count,
                rows = tickets.Select(x => new
                {
                    TicketREF = x.ticket.TicketREF,
                    CreateDate = TimeZoneInfo.ConvertTimeFromUtc(x.ticket.CreatedUTC, user.TimeZone).ToString("g"),
                    Subject = x.ticket.Subject,
                    SolverFullName = x.ticket.SolverFullName,
                    SolverKey = x.ticket.SolverKey,
                    SubmitterFullName = x.ticket.SubmitterFullName,
                    SubmitterKey = x.ticket.SubmitterKey,
                    TicketTypeText = Requestor.Application.Core.Localization.Languages.GetText(x.ticket.TicketType),
                    TicketSummaryStateText = Requestor.Application.Core.Localization.Languages.GetText(x.ticket.TicketSummaryState),
                    CanAccessTicket = true
                })
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Seeds the form from the stored item, including the chosen departments, work positions
        /// and user keys; the attachment identifier is a fresh Guid on every load.
        /// </summary>
        public ActionResult Edit(int id)
        {
            var item = _inventoryService.GetConfigurationItem(id);
            if (item == null)
            {
                return HttpNotFound();
            }
            var model = new ConfigurationItemModel
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                SelectedCategory = item.CategoryId,
                SelectedImpact = item.ImpactId,
                SelectedLocation = item.LocationId,
                IdentifierForAsyncAttachments = Guid.NewGuid().ToString(),
                SelectedDepartmentIds = item.Departments.Select(sl => sl.Id).ToList(),
                SelectedWorkPositionIds = item.WorkPositions.Select(sl => sl.Id).ToList(),
                Users = item.Users.Select(sl => sl.UserKey).ToList(),
                TechnicalSupports = item.Supports.Select(sl => sl.UserKey).ToList()
            };
            FillModel(model, item);
            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(ConfigurationItemModel model)
        {
            // A post for an item id that no longer exists gives a 404.
            var item = _inventoryService.GetConfigurationItem(model.Id);
            if (item == null)
            {
                return HttpNotFound();
            }
            // A list the form posts no value of (no fields, nobody chosen) binds as null.
            model.FieldValues = model.FieldValues ?? new List<FieldValueModel>();
            model.Users = model.Users ?? new List<string>();
            model.TechnicalSupports = model.TechnicalSupports ?? new List<string>();
            model.SelectedDepartmentIds = model.SelectedDepartmentIds ?? new List<int>();
            model.SelectedWorkPositionIds = model.SelectedWorkPositionIds ?? new List<int>();

            // On failed validation, FillModel refills the choice lists before the form is shown
            // again. It also rebuilds FieldValues from the stored item, so the posted field values
            // are replaced.
            if (!ModelState.IsValid)
            {
                FillModel(model, item);
                return View(model);
            }

            // LastUpdatedAtUTC is set on every successful save, even when nothing changed.
            item.Name = model.Name;
            item.Description = model.Description;
            item.CategoryId = model.SelectedCategory;
            item.ImpactId = model.SelectedImpact;
            item.LocationId = model.SelectedLocation;
            item.LastUpdatedAtUTC = DateTime.UtcNow;

            // Field groups with no Items are skipped; every posted item of every other group goes
            // through SetFieldValue, keyed by its field Id.
            foreach (var value in model.FieldValues.Where(wh => wh.Items != null).SelectMany(sl => sl.Items))
            {
                SetFieldValue(item, value);
            }

            // ToList takes the list before the deletes begin; a stored user is kept only if its
            // key is still posted.
            foreach (var user in item.Users.Where(wh => !model.Users.Contains(wh.UserKey)).ToList())
            {
                _configurationItemUserRepository.Delete(user);
            }
            // Empty keys are skipped and keys already on the item are not added again. ToList
            // fixes the list before the loop adds to item.Users, which the filter reads. Example:
            // stored a, b and posted b, c leave b, delete a and add c.
            foreach (var key in model.Users.Where(wh => !string.IsNullOrEmpty(wh) && item.Users.All(u => u.UserKey != wh)).ToList())
            {
                item.Users.Add(new ConfigurationItemUser { UserKey = key, ConfigurationItemId = item.Id });
            }
            // Technical supports are synced the same way as users: drop what was not posted, then
            // add new non-empty keys.
            foreach (var support in item.Supports.Where(wh => !model.TechnicalSupports.Contains(wh.UserKey)).ToList())
            {
                _configurationItemTechnicalSupportRepository.Delete(support);
            }
            foreach (var key in model.TechnicalSupports.Where(wh => !string.IsNullOrEmpty(wh) && item.Supports.All(u => u.UserKey != wh)).ToList())
            {
                item.Supports.Add(new ConfigurationItemTechnicalSupport { UserKey = key, ConfigurationItemId = item.Id });
            }

            // Departments and work positions are replaced wholesale: cleared, then refilled with
            // the service's nodes whose ids were posted. A posted id with no matching node is
            // dropped.
            item.Departments.Clear();
            foreach (var node in _companyOrganizationNodeService.DepartmentsQuery().Where(wh => model.SelectedDepartmentIds.Contains(wh.Id)).ToList())
            {
                item.Departments.Add(node);
            }
            item.WorkPositions.Clear();
            foreach (var node in _companyOrganizationNodeService.WorkPositionsQuery().Where(wh => model.SelectedWorkPositionIds.Contains(wh.Id)).ToList())
            {
                item.WorkPositions.Add(node);
            }

            // The service call comes first and SaveChanges follows, so the redirect to Detail
            // happens only after the commit.
            _inventoryService.EditConfigurationItem(item);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Detail", new { id = item.Id });
        }

        /// <summary>
        /// The fields of the type chosen in the form (the form's #fields, reloaded on a change of type).
        /// </summary>
        [HttpPost]
        public ActionResult PartialFields(int id)
        {
            // With no item, every field comes back empty with no attachments, and a
            // product-and-vendor field gets VendorId -1.
            return PartialView("_Fields", new ConfigurationItemModel { FieldValues = FieldValues(id, null) });
        }

        /// <summary>
        /// Deletes the item (the grid's delete link) and comes back to the list with the
        /// service's message.
        /// </summary>
        public ActionResult Delete(int id)
        {
            // The service decides whether the item can be deleted. SaveChanges runs only when its
            // message reports success, and the message is shown either way.
            var message = _inventoryService.DeleteConfigurationItem(id);
            if (message.Success)
            {
                _unitOfWork.SaveChanges();
            }
            this.ShowMessage(message);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Deletes an attachment of the item's field (the form's delete link of a file).
        /// </summary>
        [HttpPost]
        public JsonResult DeleteAttachment(int id)
        {
            // Deletes the attachment, commits at once and answers true.
            _inventoryService.DeleteAttachment(id);
            _unitOfWork.SaveChanges();
            return Json(true);
        }

        /// <summary>
        /// The vendors of a product, for the form's vendor list.
        /// </summary>
        [HttpPost]
        public JsonResult LoadVendors(int id)
        {
            var product = _inventoryService.GetProduct(id);
            // An unknown product id gives an empty list, not an error; each option's value is the
            // vendor id as text.
            var vendors = product == null ? new List<SelectListItem>() : product.Vendors.Select(sl => new SelectListItem
            {
                Value = sl.VendorId.ToString(),
                Text = sl.Vendor.Name
            }).ToList();
            return Json(vendors);
        }

        /// <summary>
        /// Stores one posted field value into the item's field of that inventory field, as the
        /// import stores a column (a list field keeps one entry per choice, the chosen one checked).
        /// </summary>
        private void SetFieldValue(ConfigurationItem item, FieldItemValueModel value)
        {
            // If the item has no entry for this field yet, one is created, so the first save of a
            // field adds it.
            var field = item.Fields.FirstOrDefault(fr => fr.FieldId == value.Id);
            if (field == null)
            {
                field = new ConfigurationItemField { FieldId = value.Id, ConfigurationItemId = item.Id };
                item.Fields.Add(field);
            }
            // Types not named in the switch leave the field's values as they were; Text and
            // Textarea share ValueString.
            switch (value.Type)
            {
                case TypeEnum.Text:
                case TypeEnum.Textarea:
                    field.ValueString = value.Text;
                    break;
                case TypeEnum.Number:
                    field.ValueInt = value.Number;
                    break;
                case TypeEnum.Decimal:
                    field.ValueDouble = value.Decimal;
                    break;
                case TypeEnum.Checkbox:
                    field.ValueBool = value.Bool;
                    break;
                case TypeEnum.DateTime:
                    field.ValueDateTime = value.Date;
                    break;
                case TypeEnum.ProductAndVendor:
                    // Zero or below is stored as null, so the -1 that FieldValues gives an empty
                    // vendor is saved as no vendor.
                    field.ValueInt = value.ItemId > 0 ? value.ItemId : null;
                    field.ValueVendorId = value.VendorId > 0 ? value.VendorId : null;
                    break;
                case TypeEnum.DropDown:
                    // The chosen choice id goes into ValueInt and into the checkbox entries.
                    // Example: choices 4, 5 and 6 with ItemId 5 give entries 4 false, 5 true and 6
                    // false. Entries for ids the field no longer lists are left untouched.
                    field.ValueInt = value.ItemId;
                    if (field.FieldItems == null)
                    {
                        field.FieldItems = new List<ConfigurationItemFieldItem>();
                    }
                    foreach (var choice in _inventoryService.GetInventoryField(value.Id).Items)
                    {
                        var fieldItem = field.FieldItems.FirstOrDefault(fr => fr.ItemId == choice.Id);
                        if (fieldItem == null)
                        {
                            fieldItem = new ConfigurationItemFieldItem { ItemId = choice.Id };
                            field.FieldItems.Add(fieldItem);
                        }
                        fieldItem.CheckBoxValue = choice.Id == value.ItemId;
                    }
                    break;
            }
        }

        /// <summary>
        /// The form's lists, and the fields of the item's type and of its parents with the item's
        /// values.
        /// </summary>
        private void FillModel(ConfigurationItemModel model, ConfigurationItem item)
        {
            // AvaibleUsers lists only keys already chosen as users or supports. A key in both
            // lists appears once, and a key with no matching user is dropped.
            model.Categories = _inventoryService.GetRootCategories();
            model.Impacts = _inventoryService.GetImpacts();
            model.Locations = _inventoryService.GetRootLocation();
            model.Department = _companyOrganizationNodeService.GetDepartmentsTreeOnly();
            model.WorkPositions = _companyOrganizationNodeService.GetWorkPositionForRootDepartment();
            model.AvaibleUsers = model.Users.Concat(model.TechnicalSupports).Distinct()
                .Select(key => new { key, user = MembershipR.GetUserByUserProviderKey(key) })
                .Where(wh => wh.user != null)
                .Select(sl => new SelectListItem { Value = sl.key, Text = sl.user.FullName_LastNameFirst })
                .ToList();

            // The fields follow item.CategoryId, the stored type, not a type chosen in the post.
            model.FieldValues = FieldValues(item.CategoryId, item);
        }

        /// <summary>
        /// The fields of the type and of its parents, with the item's values where it has them.
        /// </summary>
        private List<FieldValueModel> FieldValues(int categoryId, ConfigurationItem item)
        {
            var fieldValues = new List<FieldValueModel>();
            // Builds one group per category the service returns, for the type and its parents.
            foreach (var category in _inventoryService.GetFieldsForCategoryAndHerParentCategory(categoryId))
            {
                var fieldValue = new FieldValueModel { Name = category.Name };
                // Index restarts at 0 in each group and follows the fields' Index order, matching
                // the posted FieldValues[j].Items[k] names.
                var index = 0;
                foreach (var relation in category.Fields.OrderBy(or => or.Index))
                {
                    // item is null when this is called from PartialFields, so data is null and
                    // every value comes out null. Products are looked up by categoryId, the item's
                    // own type, for every group.
                    var data = item?.Fields.FirstOrDefault(fr => fr.FieldId == relation.InventoryFieldId);
                    var type = (TypeEnum)relation.Field.Type;
                    fieldValue.Items.Add(new FieldItemValueModel
                    {
                        Id = relation.InventoryFieldId,
                        Index = index++,
                        Name = relation.Field.Name,
                        Required = relation.Field.Required,
                        Type = type,
                        Text = data?.ValueString,
                        Number = data?.ValueInt,
                        Decimal = data?.ValueDouble,
                        Bool = data?.ValueBool,
                        Date = data?.ValueDateTime,
                        ItemId = data?.ValueInt,
                        VendorId = type == TypeEnum.ProductAndVendor ? data?.ValueVendorId ?? -1 : data?.ValueVendorId,
                        Items = relation.Field.Items.ToList(),
                        ProductsForEdit = type == TypeEnum.ProductAndVendor ? _inventoryService.GetProductsForCategory(categoryId) : new List<InventoryProduct>(),
                        Attachments = data?.Attachments?.ToList() ?? new List<ConfigurationItemAttachment>()
                    });
                }
                fieldValues.Add(fieldValue);
            }
            return fieldValues;
        }
    }
}
