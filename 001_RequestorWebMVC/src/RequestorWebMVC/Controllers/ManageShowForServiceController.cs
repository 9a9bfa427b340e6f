/*
 * Lets administrators decide which custom forms appear when a request is raised for a service or
 * for a category item, and where the subject and message block sits among them. The two
 * relationship actions load a ServiceLayout into the same editing model and view. In that model
 * the message block is a pseudo-entry with Id -1 whose Index gives its position.
 * SaveServiceRelationship either renders a preview from the posted model or turns that list back
 * into a ServiceLayout and its CustomFormServiceLayout rows. PartialViewForCustomForm previews a
 * form that is still being designed and kept in session state.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations.Model;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Category = Requestor.Domain.Model.Entities.Category;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{    
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ManageShowForServiceController : Controller
    {
        private readonly IServiceService _serviceService;
        private readonly ICustomFormService _customFormService;
        private readonly ICategoryService _categoryService;
                
        public ManageShowForServiceController(IServiceService serviceService , ICustomFormService customFormService, ICategoryService categoryService)
        {
            _customFormService = customFormService;
            _categoryService = categoryService;
            _serviceService = serviceService;
        }
        public ActionResult Index()
        {
            var manageShowForServiceModels = new ManageShowForServiceModels();

            manageShowForServiceModels.Services = _serviceService.GetServiceTreeForDDL();
            // Builds the category dropdown, with each category id as the option value.
            manageShowForServiceModels.Categories =_categoryService.GetAllCategoriesAsQueryable().Select(sl => new SelectListItem { Text = sl.Name, Value = sl.Id.ToString() }).ToList();

            return View(manageShowForServiceModels);
        }


        /// <summary>
        /// Loads the layout stored for the service. Each linked form becomes a settings row that
        /// holds its position and its incident, change, problem and request-fulfilment flags.
        /// </summary>
        public PartialViewResult ServiceRelationship(int id)
        {
            var serviceLayout = _serviceService.GetServiceLayoutForService(id);
            var model = new ServiceRelationshipModels();
            model.ServiceId = id;
            // Every custom form is offered as a choice, whether it is linked or not.
            model.Forms = _customFormService.GetCustomForms().ToDictionary(x => x.Id, x => x.Name);
            if (serviceLayout != null)
            {
                model.DisableEdit = serviceLayout.DisableEdit;
                model.SubjectText = serviceLayout.Subject;
                model.Message = serviceLayout.Message;
                model.DontShow = serviceLayout.DontShow;
                model.CustomForms = serviceLayout.CustomFormServices
                    .Select(sl => new CustomFormSetttings
                    {
                        Chm = sl.ChangeManagement,
                        Id = sl.CustomFormId,
                        Inc = sl.IncidentManagement,
                        Index = sl.Index,
                        Pr = sl.ProblemManagement,
                        Sr = sl.RequestFulfilment,
                        Name = sl.CustomForm.Name
                    }).ToList();

                // Id -1 stands for the subject and message block. Its Index comes from
                // MessageIndex, so sorting places it among the forms. For example, forms at 0 and
                // 2 with MessageIndex 1 put the message between them.
                model.CustomForms.Add(new CustomFormSetttings { Id = -1, Index = serviceLayout.MessageIndex });
            }
            else
            {
                // With no stored layout, the message block is the only entry and sits at position
                // 0.
                model.CustomForms.Add(new CustomFormSetttings { Id = -1, Index = 0 });
            }
            model.CustomForms = model.CustomForms.OrderBy(or => or.Index).ToList();
            return PartialView("_ServiceRelationship", model);
        }


        /// <summary>
        /// Does the same as ServiceRelationship but keys the layout by category item and sets
        /// CategoryItemId instead of ServiceId. On save, this is what makes the layout attach to
        /// the category item.
        /// </summary>
        public PartialViewResult CategoryRelationship(int id)
        {
            var serviceLayout = _serviceService.GetServiceLayoutForCategoryItem(id);
            var model = new ServiceRelationshipModels();
            model.CategoryItemId = id;
            model.Forms = _customFormService.GetCustomForms().ToDictionary(x => x.Id, x => x.Name);
            if (serviceLayout != null)
            {
                model.DisableEdit = serviceLayout.DisableEdit;
                model.SubjectText = serviceLayout.Subject;
                model.Message = serviceLayout.Message;
                model.DontShow = serviceLayout.DontShow;
                model.CustomForms = serviceLayout.CustomFormServices
                    .Select(sl => new CustomFormSetttings
                    {
                        Chm = sl.ChangeManagement,
                        Id = sl.CustomFormId,
                        Inc = sl.IncidentManagement,
                        Index = sl.Index,
                        Pr = sl.ProblemManagement,
                        Sr = sl.RequestFulfilment,
                        Name = sl.CustomForm.Name
                    }).ToList();

                model.CustomForms.Add(new CustomFormSetttings { Id = -1, Index = serviceLayout.MessageIndex });
            }
            else
            {
                model.CustomForms.Add(new CustomFormSetttings { Id = -1, Index = 0 });
            }
            model.CustomForms = model.CustomForms.OrderBy(or => or.Index).ToList();
            return PartialView("_ServiceRelationship", model);
        }


        public PartialViewResult GetCategoryItems(int id)
        {
            var category = 
                _categoryService.GetCategory(id);

            // Only top-level category items, those without a ParentId, are offered.
            return PartialView("_CategoryItemSelect", new ManageShowForServiceModels
            {
                CategoryItems = category.CategoryItems.Where(wh=> !wh.ParentId.HasValue).ToList()
            });
        }

        /// <summary>
        /// Reads the form definition stored in session under "CustomForm" plus session_id, and
        /// returns null when no entry exists. An unsaved CustomForm is built from it purely for
        /// rendering.
        /// </summary>
        public PartialViewResult PartialViewForCustomForm(string session_id)
        {
            var cache = (CustomFormModel)Session["CustomForm" + session_id];
            if (cache == null) return null;
            var previewModel = new CustomFormPreviewModels();
            var form = new CustomForm
            {
                Name = cache.Name,
                Description = cache.Description,
                OperatorsOnly = cache.OperatorsOnly,
                CustomLayout = cache.CustomLayout,
                LayoutTemplate = cache.HiddenLayoutTemplate,
                CustomFormFields = cache.CustomFormFields,
                SetVisibility = cache.SetVisibility,
                Users = string.Join(";",cache.UsersProviderKeys)
            };
            // The preview shows only the form and hides the subject and message block.
            previewModel.DontShowMessageAndSubject = true;
            previewModel.ServiceName = "Náhled na uživatelský formulář";
            previewModel.CustomForms = new List<CustomForm> { form };
            return PartialView("_Preview", previewModel);
        }
        public ActionResult SaveServiceRelationship(ServiceRelationshipModels model, FormCollection collection)
        {

            // A posted "Preview" field turns this into a read-only render. Nothing is saved, and
            // the view is returned instead of JSON.
            if (collection.Get("Preview") != null)
            {
                var previewModel = new CustomFormPreviewModels();
                previewModel.DisableEdit = model.DisableEdit;
                previewModel.DontShow = model.DontShow;
                previewModel.SubjectText = model.SubjectText;
                previewModel.Message = model.Message;
                previewModel.ServiceName = _serviceService.Get(model.ServiceId).Name;
                // Forms are loaded by id in Index order. The Id -1 entry only sets where the
                // message block appears.
                foreach (var customFormSetttingse in model.CustomForms.OrderBy(or => or.Index))
                {
                    if (customFormSetttingse.Id != -1)
                    {
                        previewModel.CustomForms.Add(_customFormService.GetCustomForm(customFormSetttingse.Id));
                    }
                    else
                    {
                        previewModel.MessageIndex = customFormSetttingse.Index;
                    }
                }

                return PartialView("_Preview", previewModel);
            }
            // ServiceId takes precedence. When it is null, CategoryItemId must have a value,
            // because .Value on an empty nullable throws InvalidOperationException.
            var seriveLayout = model.ServiceId.HasValue
                ? _serviceService.GetServiceLayoutForService(model.ServiceId.Value)
                : _serviceService.GetServiceLayoutForCategoryItem(model.CategoryItemId.Value);
            if (seriveLayout == null)
            {
             // When no layout exists yet, a new one is created. UpdateOrInsertServiceLayout then
             // receives it like an existing one.
             seriveLayout = new ServiceLayout();
            }
            var customFormLayouts = new List<CustomFormServiceLayout>();
            seriveLayout.DisableEdit = model.DisableEdit;
            seriveLayout.DontShow = model.DontShow;
            seriveLayout.Message = model.Message;
            seriveLayout.Subject = model.SubjectText;
            seriveLayout.ServiceId = model.ServiceId;
            seriveLayout.CategoryItemId = model.CategoryItemId;
            // Entries are split up: Id -1 becomes MessageIndex, and every other entry becomes a
            // form row carrying its flags. For example, [5@0, -1@1, 7@2] gives MessageIndex 1 and
            // two rows.
            foreach (var customFormSetttingse in model.CustomForms)
            {
                if (customFormSetttingse.Id == -1)
                {
                    seriveLayout.MessageIndex = customFormSetttingse.Index;
                }
                else
                {
                    customFormLayouts.Add(new CustomFormServiceLayout
                    {
                        CustomFormId = customFormSetttingse.Id,
                        Index = customFormSetttingse.Index,
                        IncidentManagement = customFormSetttingse.Inc,
                        ChangeManagement = customFormSetttingse.Chm,
                        ProblemManagement = customFormSetttingse.Pr,
                        RequestFulfilment = customFormSetttingse.Sr
                    });
                }
            }
            _serviceService.UpdateOrInsertServiceLayout(seriveLayout , customFormLayouts);              
            return Json("Ok");         
        }
    }
}
