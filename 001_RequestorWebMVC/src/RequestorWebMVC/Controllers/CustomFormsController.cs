/*
 * Builds a custom form across several requests. New creates a CustomFormModel under a fresh
 * session key, and Edit and AddField work on that cached draft. Save copies the posted header
 * fields into the draft, passes it to ICustomFormService and then removes it from the session. The
 * session id travels in the URL and the posted model, and when the entry is gone each action
 * returns to the list. Delete removes a stored form and commits through the unit of work.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The custom forms (Administration/Index links Index): a new form is built in the session under
    /// "CustomForm" + its session id, where ManageShowForService's preview reads it, its fields are added there,
    /// and it is saved through ICustomFormService; a form is deleted.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CustomFormsController : Controller
    {
        private readonly ICustomFormService _customFormService;
        private readonly IUnitOfWork _unitOfWork;

        public CustomFormsController(ICustomFormService customFormService, IUnitOfWork unitOfWork)
        {
            _customFormService = customFormService;
            _unitOfWork = unitOfWork;
        }

        public ActionResult Index()
        {
            return View(new CustomFormListModel { CustomForms = _customFormService.GetCustomFormsWithData() });
        }

        public ActionResult New()
        {
            // The "N" format gives 32 hex digits without hyphens, so the id fits plainly into the
            // URL and the session key.
            var model = new CustomFormModel { Session_id = Guid.NewGuid().ToString("N") };
            Session["CustomForm" + model.Session_id] = model;
            return RedirectToAction("Edit", new { session_id = model.Session_id });
        }

        public ActionResult Edit(string session_id)
        {
            // A missing or expired draft sends the user back to the list instead of opening an
            // empty editor.
            var model = Session["CustomForm" + session_id] as CustomFormModel;
            if (model == null)
            {
                return RedirectToAction("Index");
            }
            return View(model);
        }

        [HttpPost]
        public ActionResult AddField(string session_id, CustomFormNewModel field)
        {
            var model = Session["CustomForm" + session_id] as CustomFormModel;
            if (model == null)
            {
                return RedirectToAction("Index");
            }
            // An invalid field is not added. The draft stays as it was, and the editor reopens
            // with an error message.
            if (!ModelState.IsValid)
            {
                SharedStuff.ShowMessage(this, ModelResources.CustomFormNewModel.TitleRequired, Requestor.Domain.Model.OperationMessages.MessageType.Error);
                return RedirectToAction("Edit", new { session_id });
            }
            // Index is the count before adding, so fields are numbered 0, 1, 2 in the order they
            // were added.
            model.CustomFormFields.Add(new CustomFormField
            {
                Title = field.Title,
                Type = field.Type,
                Required = field.Required,
                RequiredWhenFinished = field.RequiredWhenFinished,
                AllowEditingByOperatorsOnly = field.AllowEditingByOperatorsOnly,
                Description = field.Description,
                PlaceHolderText = field.PlaceHolderText,
                RegularExpression = field.RegularExpression,
                Index = model.CustomFormFields.Count
            });
            return RedirectToAction("Edit", new { session_id });
        }

        [HttpPost]
        public ActionResult Save(CustomFormModel model)
        {
            var cache = Session["CustomForm" + model.Session_id] as CustomFormModel;
            if (cache == null)
            {
                return RedirectToAction("Index");
            }
            // Header fields are copied into the cached draft before validation, so an invalid post
            // re-renders Edit with the user's input and the fields already added.
            cache.Name = model.Name;
            cache.Description = model.Description;
            cache.OperatorsOnly = model.OperatorsOnly;
            if (!ModelState.IsValid)
            {
                return View("Edit", cache);
            }
            // Visibility, layout and fields come from the session draft, while name, description
            // and OperatorsOnly come from this post. User keys are joined with ';', e.g. keys a
            // and b become "a;b".
            _customFormService.CustomFormAdd(new CustomForm
            {
                Name = cache.Name,
                Description = cache.Description,
                OperatorsOnly = cache.OperatorsOnly,
                SetVisibility = cache.SetVisibility,
                CustomLayout = cache.CustomLayout,
                LayoutTemplate = cache.HiddenLayoutTemplate,
                CustomFormFields = cache.CustomFormFields,
                Users = string.Join(";", cache.UsersProviderKeys)
            }, cache.OperatorGroupsIds, cache.InternalGroupsIds, cache.CustomersIds);
            // The draft is removed only after CustomFormAdd returns, so an exception there leaves
            // it in the session.
            Session.Remove("CustomForm" + model.Session_id);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            _customFormService.DeleteCustomForm(id);
            _unitOfWork.SaveChanges();
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }
    }
}
