/*
 * Administers custom fields through MVC actions: it lists them, renders a type-specific editor
 * template, and saves, activates, deactivates and reorders them. Each of the three save actions
 * branches on CustomFieldId. Zero inserts a new CustomField; any other value loads the stored
 * field by id and overwrites its editable properties. Changes are staged through the custom field
 * service and committed with the unit of work's SaveChanges. A failed validation re-renders the
 * same template with the posted model, while a success redirects to Edit for updates or to Index
 * for inserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Models;
using Requestor.Domain.Enumerations;
using Requestor.Application.Interfaces;
using Requestor.Application.Core;
using Requestor.Domain.Model.Entities;
using System.Text.RegularExpressions;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Declared on the class, so the role restriction covers every action below, including the JSON
    /// Swap endpoint.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CustomFieldsController : Controller
    {
        /// <summary>
        /// Commits whatever the service calls have staged; every write action calls SaveChanges
        /// after its service calls, because the service calls alone are not followed by any other
        /// commit here.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private ICustomFieldService _customFieldService;

        public CustomFieldsController(IUnitOfWork unitOfWork, ICustomFieldService customFieldService)
        {
            this._unitOfWork = unitOfWork;
            this._customFieldService = customFieldService;
        }

        /// <summary>
        /// Lists the fields in the order that GetAllByOrder returns.
        /// </summary>
        public ActionResult Index()
        {
            CustomFieldListModel model = new CustomFieldListModel { CustomFields = _customFieldService.GetAllByOrder() };
            return View(model);
        }

        public ActionResult Add()
        {
            return View();
        }

        /// <summary>
        /// The id is the chosen field type. DropDown and Priority have their own templates and
        /// models. Every other type shares the Default template, with the type passed into the
        /// CustomFieldModel constructor so that it is posted back to Save.
        /// </summary>
        public ActionResult New(CustomFieldTypeEnum id)
        {
            ViewBag.Title = ControllerResources.CustomFieldsController.NewTitle;
            switch (id)
            {
                case CustomFieldTypeEnum.DropDown:
                    return View("templates/DropDown", new CustomDropDownFieldModel());
                case CustomFieldTypeEnum.Priority:
                    return View("templates/Priority", new PriorityFieldModel());
                default:
                    return View("templates/Default", new CustomFieldModel(id));
            }
        }

        /// <summary>
        /// Handles both creating and editing a drop-down field and its list of items, choosing
        /// between them by CustomFieldId.
        /// </summary>
        public ActionResult SaveDropDown(CustomDropDownFieldModel model)
        {
            // RegularExpression is only meaningful for the RegularExpression type. Dropping its
            // ModelState entry keeps a validation error on that property from blocking other
            // types.
            if (model.Type != CustomFieldTypeEnum.RegularExpression)
                ModelState.Remove("RegularExpression");

            if (ModelState.IsValid)
            {

                string error = string.Empty;
                // Selects the redirect target at the end: Edit after an update, Index after an
                // insert.
                bool edit = false;

                // Runs the item checks after model binding has passed. On failure, only the
                // message is shown and control falls through to re-render the form.
                if (!ValidateDropDownForm(out error, model))
                {
                    SharedStuff.ShowMessage(this, error, Requestor.Domain.Model.OperationMessages.MessageType.Error);
                }
                else
                {
                    // A zero id marks a field that has not been stored yet.
                    if (model.CustomFieldId == 0)
                    {
                        edit = false;

                        // New drop-downs are always non-system and active, and their type is fixed
                        // to DropDown whatever Type was posted.
                        CustomField cf = new CustomField
                        {
                            OperatorTitle = model.OperatorTitle,
                            OperatorRequired = model.OperatorRequired,
                            EndUserVisible = model.EndUserVisible,
                            EndUserTitle = model.EndUserTitle,
                            EndUserEditable = model.EndUserEditable,
                            EndUserDescription = model.EndUserDescription,
                            EndUserRequired = model.EndUserRequired,
                            System = false,
                            CustomFieldType = CustomFieldTypeEnum.DropDown,
                            RegularExpression = model.RegularExpression,
                            AddPleaseSelectItem = model.AddPleaseSelectItem,
                            Active = true,
                        };

                        _customFieldService.InsertItem(cf);
                        // The field is committed before its items are built, and its Id is then
                        // written into the CustomFieldId of each item. The item rows are committed
                        // in a second SaveChanges below, so insertion is two separate commits.
                        _unitOfWork.SaveChanges();

                        List<CustomFieldItem> items = new List<CustomFieldItem>();

                        foreach (DropDownItemModel dd in model.items)
                        {
                            items.Add(new CustomFieldItem
                            {
                                CustomFieldId = cf.Id,
                                Text = dd.Title,
                                Tag = dd.Tag,
                                Order = dd.Order
                            });
                        }

                        _customFieldService.InsertFieldItems(items);
                        _unitOfWork.SaveChanges();

                        model.CustomFieldId = cf.Id;
                        
                        SharedStuff.ShowMessage(this, ControllerResources.CustomFieldsController.DropDownCreated, Requestor.Domain.Model.OperationMessages.MessageType.Success);
                    }
                    else
                    {
                        edit = true;
                        // If no field has this id, nothing is written and no message is shown.
                        // Edit still redirects to Edit, which finds nothing and sends the user on
                        // to Index.
                        CustomField cf = _customFieldService.GetByID(model.CustomFieldId);

                        if (cf != null)
                        {
                            // Updates copy the same editable properties as an insert.
                            // CustomFieldType, System and Active are left as stored, so an edit
                            // cannot change the field's type or activity.
                            cf.OperatorTitle = model.OperatorTitle;
                            cf.OperatorRequired = model.OperatorRequired;
                            cf.EndUserVisible = model.EndUserVisible;
                            cf.EndUserTitle = model.EndUserTitle;
                            cf.EndUserEditable = model.EndUserEditable;
                            cf.EndUserDescription = model.EndUserDescription;
                            cf.EndUserRequired = model.EndUserRequired;
                            cf.RegularExpression = model.RegularExpression;
                            cf.AddPleaseSelectItem = model.AddPleaseSelectItem;

                            _customFieldService.UpdateItem(cf);

                            List<CustomFieldItem> items = new List<CustomFieldItem>();

                            foreach (DropDownItemModel dd in model.items)
                            {
                                // Each posted item keeps its ID, so UpdateFieldItems receives the
                                // item identities together with the owning field id.
                                items.Add(new CustomFieldItem
                                {
                                    Id = dd.ID,
                                    CustomFieldId = cf.Id,
                                    Text = dd.Title,
                                    Tag = dd.Tag,
                                    Order = dd.Order
                                });
                            }

                            _customFieldService.UpdateFieldItems(items, model.CustomFieldId);

                            // On the edit path, a single SaveChanges commits the field and its
                            // item changes together.
                            _unitOfWork.SaveChanges();

                            SharedStuff.ShowMessage(this, ControllerResources.CustomFieldsController.DropDownSaved, Requestor.Domain.Model.OperationMessages.MessageType.Success);
                        }
                    }

                    if (edit)
                    {
                        return RedirectToAction("Edit", new { id = model.CustomFieldId });
                    }
                    else
                    {
                        return RedirectToAction("Index");
                    }

                }
            }
            // Reached when binding validation or ValidateDropDownForm fails. The posted model,
            // including its items, is shown again so the user keeps their input.
            return View("templates/DropDown", model);
        }

        /// <summary>
        /// Saves every type that uses the Default template, following the same insert/update split
        /// as SaveDropDown but with no items.
        /// </summary>
        public ActionResult Save(CustomFieldModel model)
        {
            if (model.Type != CustomFieldTypeEnum.RegularExpression)
                ModelState.Remove("RegularExpression");

            if (ModelState.IsValid)
            {
                string error = string.Empty;
                bool edit = false;

                // ValidateForm only checks regular-expression fields. Other types pass once
                // ModelState is valid.
                if (!ValidateForm(out error, model))
                {
                    SharedStuff.ShowMessage(this, error, Requestor.Domain.Model.OperationMessages.MessageType.Error);
                }
                else
                {
                    if (model.CustomFieldId == 0)
                    {
                        edit = false;

                        // Unlike the drop-down insert, the stored type comes from the posted
                        // model, which New seeded through the CustomFieldModel constructor.
                        CustomField cf = new CustomField
                        {
                            OperatorTitle = model.OperatorTitle,
                            OperatorRequired = model.OperatorRequired,
                            EndUserVisible = model.EndUserVisible,
                            EndUserTitle = model.EndUserTitle,
                            EndUserEditable = model.EndUserEditable,
                            EndUserDescription = model.EndUserDescription,
                            EndUserRequired = model.EndUserRequired,
                            System = false,
                            CustomFieldType = model.Type,
                            RegularExpression = model.RegularExpression,
                            AddPleaseSelectItem = model.AddPleaseSelectItem,
                            Active = true,
                        };

                        _customFieldService.InsertItem(cf);
                        _unitOfWork.SaveChanges();

                        // The assigned Id is copied back to the model before the redirect to
                        // Index.
                        model.CustomFieldId = cf.Id;

                        SharedStuff.ShowMessage(this, ControllerResources.CustomFieldsController.CustomFieldCreated, Requestor.Domain.Model.OperationMessages.MessageType.Success);
                    }
                    else
                    {
                        edit = true;
                        CustomField cf = _customFieldService.GetByID(model.CustomFieldId);

                        if (cf != null)
                        {
                            cf.OperatorTitle = model.OperatorTitle;
                            cf.OperatorRequired = model.OperatorRequired;
                            cf.EndUserVisible = model.EndUserVisible;
                            cf.EndUserTitle = model.EndUserTitle;
                            cf.EndUserEditable = model.EndUserEditable;
                            cf.EndUserDescription = model.EndUserDescription;
                            cf.EndUserRequired = model.EndUserRequired;
                            cf.RegularExpression = model.RegularExpression;
                            cf.AddPleaseSelectItem = model.AddPleaseSelectItem;

                            _customFieldService.UpdateItem(cf);
                            _unitOfWork.SaveChanges();

                            SharedStuff.ShowMessage(this, ControllerResources.CustomFieldsController.CustomFieldSaved, Requestor.Domain.Model.OperationMessages.MessageType.Success);
                        }
                    }
                    if (edit)
                    {
                        return RedirectToAction("Edit", new { id =  model.CustomFieldId });
                    }
                    else {
                        return RedirectToAction("Index");
                    }
                }
            }
            return View("templates/Default", model);
        }

        /// <summary>
        /// Saves a priority field. It has no custom validation step, so only ModelState is checked.
        /// </summary>
        public ActionResult SavePriority(PriorityFieldModel model)
        {
            // Priority fields have no pattern, so the RegularExpression entry is always removed,
            // whatever the posted type is.
            ModelState.Remove("RegularExpression");

            if (ModelState.IsValid)
            {
                string error = string.Empty;
                bool edit = false;

                if (model.CustomFieldId == 0)
                {
                    edit = false;

                    // Priority fields are always visible to and editable by end users, and their
                    // end-user title mirrors OperatorTitle. OperatorRequired is not set here.
                    CustomField cf = new CustomField
                    {
                        OperatorTitle = model.OperatorTitle,
                        EndUserVisible = true,
                        EndUserTitle = model.OperatorTitle,
                        EndUserEditable = true,
                        EndUserDescription = model.EndUserDescription,
                        EndUserRequired = model.EndUserRequired,
                        System = false,
                        CustomFieldType = CustomFieldTypeEnum.Priority,
                        AddPleaseSelectItem = model.AddPleaseSelectItem,
                        Active = true,
                        PriorityUse5Options = model.Use5Options,
                    };

                    _customFieldService.InsertItem(cf);
                    _unitOfWork.SaveChanges();

                    model.CustomFieldId = cf.Id;

                    SharedStuff.ShowMessage(this, ControllerResources.CustomFieldsController.CustomFieldCreated, Requestor.Domain.Model.OperationMessages.MessageType.Success);
                }
                else
                {
                    edit = true;
                    CustomField cf = _customFieldService.GetByID(model.CustomFieldId);

                    if (cf != null)
                    {
                        // The update path enforces the same fixed visibility, editability and
                        // title rules as the insert path, so posted values for them are ignored.
                        cf.OperatorTitle = model.OperatorTitle;
                        cf.EndUserVisible = true;
                        cf.EndUserTitle = model.OperatorTitle;
                        cf.EndUserEditable = true;
                        cf.EndUserDescription = model.EndUserDescription;
                        cf.EndUserRequired = model.EndUserRequired;
                        cf.AddPleaseSelectItem = model.AddPleaseSelectItem;
                        // The model's Use5Options is stored as PriorityUse5Options and read back
                        // into Use5Options by Edit.
                        cf.PriorityUse5Options = model.Use5Options;

                        _customFieldService.UpdateItem(cf);
                        _unitOfWork.SaveChanges();

                        SharedStuff.ShowMessage(this, ControllerResources.CustomFieldsController.CustomFieldSaved, Requestor.Domain.Model.OperationMessages.MessageType.Success);
                    }
                }
                if (edit)
                {
                    return RedirectToAction("Edit", new { id =  model.CustomFieldId });
                }else {
                    return RedirectToAction("Index");
                }
            }
            return View("templates/Priority", model);
        }

        /// <summary>
        /// A missing id or an unknown id both redirect to Index. Otherwise, the stored field's type
        /// selects the same template and model pairing that New uses.
        /// </summary>
        public ActionResult Edit(int? id)
        {
            if (id != null)
            {
                CustomField cf = _customFieldService.GetByID((int)id);
                if (cf != null)
                {
                    ViewBag.Title = ControllerResources.CustomFieldsController.EditTitle;
                    CustomFieldTypeEnum type = cf.CustomFieldType;
                    switch (type)
                    {
                        case CustomFieldTypeEnum.DropDown:
                            var model1 = new CustomDropDownFieldModel
                            {
                                CustomFieldId = cf.Id,
                                Type = cf.CustomFieldType,
                                OperatorTitle = cf.OperatorTitle,
                                OperatorRequired = cf.OperatorRequired,
                                EndUserTitle = cf.EndUserTitle,
                                EndUserVisible = cf.EndUserVisible,
                                EndUserEditable = cf.EndUserEditable,
                                EndUserRequired = cf.EndUserRequired,
                                EndUserDescription = cf.EndUserDescription,
                                RegularExpression = cf.RegularExpression,
                                AddPleaseSelectItem = cf.AddPleaseSelectItem,
                            };
                            // The drop-down model is filled with the stored items so the template
                            // can list them for editing, with their IDs carried through to
                            // SaveDropDown.
                            model1.LoadItems(_customFieldService.GetFieldItemsByID(id.Value));

                            return View("templates/DropDown", model1);
                        case CustomFieldTypeEnum.Priority:
                            // Only the properties the Priority template posts back are loaded. The
                            // visibility and title fields are omitted because SavePriority sets
                            // them itself.
                            var model2 = new PriorityFieldModel
                            {
                                CustomFieldId = cf.Id,
                                Type = cf.CustomFieldType,
                                OperatorTitle = cf.OperatorTitle,
                                EndUserRequired = cf.EndUserRequired,
                                EndUserDescription = cf.EndUserDescription,
                                AddPleaseSelectItem = cf.AddPleaseSelectItem,
                                Use5Options = cf.PriorityUse5Options
                            };
                            return View("templates/Priority", model2);
                        default:
                            // Every type other than DropDown and Priority falls here, and Type
                            // keeps the stored type so that Save knows whether to validate a
                            // pattern.
                            var model = new CustomFieldModel
                            {
                                CustomFieldId = cf.Id,
                                Type = cf.CustomFieldType,
                                OperatorTitle = cf.OperatorTitle,
                                OperatorRequired = cf.OperatorRequired,
                                EndUserTitle = cf.EndUserTitle,
                                EndUserVisible = cf.EndUserVisible,
                                EndUserEditable = cf.EndUserEditable,
                                EndUserRequired = cf.EndUserRequired,
                                EndUserDescription = cf.EndUserDescription,
                                RegularExpression = cf.RegularExpression,
                                AddPleaseSelectItem = cf.AddPleaseSelectItem,
                            };
                            return View("templates/Default", model);
                    }
                }
                else
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
        }

        /// <summary>
        /// POST with an anti-forgery token. The field is marked inactive through SetActivity rather
        /// than removed.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Deactivate(int id)
        {
            _customFieldService.SetActivity(id, false);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Activate(int id)
        {
            _customFieldService.SetActivity(id, true);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Passes the two posted values to the service's Swap, commits, and answers with the JSON
        /// string "Ok". No failure result is produced here.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult Swap(int from, int to)
        {
            _customFieldService.Swap(from, to);
            _unitOfWork.SaveChanges();
            return Json("Ok");
        }

        #region Private Functions

        /// <summary>
        /// Returns false with a resource message when a RegularExpression-type field has an empty
        /// pattern or one that the Regex constructor rejects. Every other type returns true with
        /// error left null.
        /// </summary>
        private bool ValidateForm(out string error, CustomFieldModel model)
        {
            error = null;
            if (model.Type == CustomFieldTypeEnum.RegularExpression)
            {
                if (string.IsNullOrEmpty(model.RegularExpression))
                {
                    error = ControllerResources.CustomFieldsController.RegExRequired;
                    return false;
                }
                try
                {
                    // The Regex is built only to test that the pattern parses and is then
                    // discarded. For example, an unclosed pattern such as "[a-" throws
                    // ArgumentException and yields RegExNotValid.
                    Regex regex = new Regex(model.RegularExpression);
                }
                catch (ArgumentException)
                {
                    error = ControllerResources.CustomFieldsController.RegExNotValid;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Requires at least one item, a non-empty Title and Tag on each item, and no two items
        /// that share either their Title or their Tag.
        /// </summary>
        private bool ValidateDropDownForm(out string error, CustomDropDownFieldModel model)
        {
            error = null;
            if (model.items.Count == 0)
            {
                error = ControllerResources.CustomFieldsController.ItemRequired;
                return false;
            }

            // Compares every ordered pair (i, j), so each pair is checked twice and the cost grows
            // as n squared. At i = 0 the inner loop checks every item for emptiness, and item j is
            // always checked just before it is compared, so Equals never runs on a null Title or
            // Tag.
            for (int i = 0; i < model.items.Count; i++)
            {
                for (int j = 0; j < model.items.Count; j++)
                {
                    if (string.IsNullOrEmpty(model.items[j].Title) || string.IsNullOrEmpty(model.items[j].Tag))
                    {
                        error = ControllerResources.CustomFieldsController.ItemTagAndTitleRequired;
                        return false;
                    }

                    if (i != j)
                    {
                        // A clash on either property fails the check. Equals here is ordinal and
                        // case-sensitive, so items (Title "A", Tag "x") and (Title "B", Tag "x")
                        // fail on the shared tag, while tags "x" and "X" are allowed.
                        if (model.items[i].Title.Equals(model.items[j].Title) || model.items[i].Tag.Equals(model.items[j].Tag))
                        {
                            error = ControllerResources.CustomFieldsController.ItemTagAndTitleMustBeUnique;
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
