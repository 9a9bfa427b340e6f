/*
 * Administers the fields shown on user profiles and registration forms, mostly through AJAX calls
 * that return partial views or JSON. Index lists the fields in Index order. AddType appends a
 * custom field and returns its rendered row, while Delete and ChangePositions change the set and
 * its order. Settings are edited in a dialog: GetSettings fills it from the stored field,
 * including its items and the domain/property choices from MembershipR. SaveSettings splits the
 * posted items into existing and new ones, saves them, and re-reads the field to redraw its row.
 * The domain and AD property are saved on their own through SaveDomainProperty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class UserFieldsController : Controller
    {
        private readonly IUserFieldService _userFieldService;

        public UserFieldsController(IUserFieldService userFieldService)
        {
            _userFieldService = userFieldService;
        }

        public ActionResult Index()
        {

            // Sorting by Index makes the list reflect the stored positions that ChangePositions
            // maintains.
            var model = _userFieldService.GetAllAsQueryable().OrderBy(or => or.Index)
                .Select(sl => new UserFieldModel
                {
                    Id = sl.Id,
                    FieldType = sl.FieldType,
                    CustomFieldType = sl.CustomFieldType,
                    Index = sl.Index,
                    CustomFieldTitle = sl.CustomFieldTitle,
                    Show = sl.Show,
                    Required = sl.Required
                }).ToList();

            return View(model);
        }

        [HttpPost]
        public PartialViewResult AddType(int type, int index)
        {
            // The int from the client is cast to CustomFieldTypeEnum, and the enum's GetText
            // result becomes the initial title. The service returns the new field's id.
            var id = _userFieldService.AddType((CustomFieldTypeEnum)type, index, ((CustomFieldTypeEnum)type).GetText());
            // The row is rendered from the values just sent instead of being re-read, with Show
            // true and FieldType Custom. This lets the client insert it without reloading the
            // list.
            return PartialView("_UserField", new UserFieldModel { Show = true, CustomFieldTitle = ((CustomFieldTypeEnum)type).GetText(), CustomFieldType = ((CustomFieldTypeEnum)type), FieldType = UserFieldTypeEnum.Custom, Id = id, Index = index });
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            _userFieldService.Delete(id);
            return Json(true);
        }

        [HttpPost]
        public JsonResult ChangePositions(List<int> ids)
        {
            // The posted id list is handed to the service unchanged, and the service assigns the
            // positions.
            _userFieldService.ChangePositions(ids);
            return Json(true);
        }

        public PartialViewResult GetSettings(int id)
        {
            var model = _userFieldService.Get(id);
            return PartialView("_UserFieldSettings", new UserFieldSettingsModel
            {
                CustomFieldTitle = model.CustomFieldTitle,
                CustomFieldType = model.CustomFieldType,
                Descripiton = model.Description,
                FieldType = model.FieldType,
                HintText = model.HintText,
                Id = model.Id,
                Index = model.Index,
                Show = model.Show,
                IsUnique = model.IsUnique,
                ShowInPublicRegistrationForm = model.ShowInPublicRegistrationForm,
                ShowInRegistrationForm = model.ShowInRegistrationForm,
                PleaseSelect = model.PleaseSelect,
                Required = model.Required,
                MinLength = model.MinLength,
                MaxLength = model.MaxLength,
                Items = model.UserFieldItems.OrderBy(or => or.Index).Select(sl => new UserFieldItemSettingsModel
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    IsNew = false,
                    Title = sl.Title
                }).ToList(),
                Domains = MembershipR.GetDomainList(model.Domain),
                SelectedDomain = model.Domain,
                ADProperties = MembershipR.GetPropertiesList(model.Domain, model.ADProperty),
                SelectedADProperty = model.ADProperty
            });
        }

        public JsonResult CheckIsUnique(int id)
        {
            // Returns the service's uniqueness check for the field as JSON. Without AllowGet, only
            // non-GET requests get an answer.
            return Json(_userFieldService.CheckAllIsUnique(id));
        }

        [HttpPost]
        public PartialViewResult SaveSettings(UserFieldSettingsModel model)
        {
            // Items with IsNew false go onto the entity with their Id. Items with IsNew true go in
            // the second argument without an Id. For example, posting item Id 5 plus one new item
            // "Other" sends [5] on the entity and ["Other"] as new items. When Items is null, both
            // lists are null. Domain and ADProperty are not set here.
            _userFieldService.SaveSettings(new Requestor.Domain.Model.Entities.UserField
            {
                MinLength = model.MinLength,
                MaxLength = model.MaxLength,
                IsUnique = model.IsUnique,
                PleaseSelect = model.PleaseSelect,
                UserFieldItems = model.Items == null ? null : model.Items.Where(wh => !wh.IsNew).Select(sl => new Requestor.Domain.Model.Entities.UserFieldItem
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    Title = sl.Title
                }).ToList(),
                CustomFieldTitle = model.CustomFieldTitle,
                Description = model.Descripiton,
                Id = model.Id,
                HintText = model.HintText,
                Required = model.Required,
                Show = model.Show,
                ShowInPublicRegistrationForm = model.ShowInPublicRegistrationForm,
                ShowInRegistrationForm = model.ShowInRegistrationForm
            }, model.Items == null ? null : model.Items.Where(wh => wh.IsNew).Select(sl => new Requestor.Domain.Model.Entities.UserFieldItem
            {
                Index = sl.Index,
                Title = sl.Title
            }).ToList());
            // The field is re-read after saving, so the returned row shows the stored values.
            var entity = _userFieldService.Get(model.Id);
            return PartialView("_UserField", new UserFieldModel
            {
                Id = entity.Id,
                FieldType = entity.FieldType,
                CustomFieldType = entity.CustomFieldType,
                Index = entity.Index,
                Show = entity.Show,
                IsUnique = entity.IsUnique,
                CustomFieldTitle = entity.CustomFieldTitle,
                Required = entity.Required
            });
        }

        public JsonResult GetADProperties(string domain)
        {
            // No property is preselected. AllowGet lets the dialog fetch this list with a GET
            // request when the domain changes.
            return Json(MembershipR.GetPropertiesList(domain, null), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public void SaveDomainProperty(int id, string domain, string property)
        {
            _userFieldService.SaveDomainProperty(id, domain, property);
        }
    }
}
