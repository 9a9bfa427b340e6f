/*
 * Manages print templates for track-time records: listing them, creating, editing, deleting and
 * choosing the default one. On the New and Edit posts, ValidModel first adds a Name-required error
 * to ModelState, and only then is ModelState checked. On success, the service receives the schema
 * entity and a separately mapped list of its columns, a confirmation message is shown, and the
 * browser is redirected to Index. ValidateInput(false) on those posts turns off ASP.NET request
 * validation, so text fields such as TextBefore and TextAfter may contain markup.
 */
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class TrackTimeRecordsPrintSchemasController : Controller
    {
        private readonly ITrackTimeRecordsPrintSchemaService _trackTimeRecordsPrintSchemaService;

        public TrackTimeRecordsPrintSchemasController(ITrackTimeRecordsPrintSchemaService trackTimeRecordsPrintSchemaService)
        {
            _trackTimeRecordsPrintSchemaService = trackTimeRecordsPrintSchemaService;
        }

        public ActionResult Index()
        {
            var model = new IndexTrackTimeRecordsPrintSchemaModel();

            // Only Name, Id and IsDefault are projected, and ToList runs the query before the view
            // renders.
            model.Rows =
                _trackTimeRecordsPrintSchemaService.TrackTimeRecordsPrintSchemasQueryable().Select(s => new RowTrackTimeRecordsPrintSchemaModel
                {
                    Name = s.Name,
                    Id = s.Id,
                    IsDefault = s.IsDefault
                }).ToList();
            return View(model);
        }

        public ActionResult New()
        {
            return View(new NewOrEditTrackTimeRecordsPrintSchemaModel());
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult New(NewOrEditTrackTimeRecordsPrintSchemaModel model)
        {
            // This must run before the IsValid check, because it is the only place a missing Name
            // becomes a model error.
            ValidModel(model);
            if (ModelState.IsValid)
            {
                // Columns are passed separately from the schema, each reduced to Index, Selected
                // and Type. model.Columns must be non-null, because Select is called on it
                // directly.
                _trackTimeRecordsPrintSchemaService.Insert(new TrackTimeRecordsPrintSchema
                {
                    Name = model.Name,
                    ShowSummation = model.ShowSummation,
                    OrderBy = model.SelectedOrderBy,
                    Group = model.Group,
                    TextAfter = model.TextAfter,
                    TextBefore = model.TextBefore
                }, model.Columns.Select(s => new TrackTimeRecordsPrintSchemaColumn
                {
                    Index = s.Index,
                    Selected = s.Selected,
                    Type = s.Type
                }).ToList());
                SharedStuff.ShowMessage(this, ControllerResources.Administration.TrackTimeRecordsPrintSchemasController.TemplateWasCreated);
                return RedirectToAction("Index");
            }
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            var trackTimeRecordsPrintSchema = _trackTimeRecordsPrintSchemaService.Get(id);
            // The fetched entity is passed straight to the model constructor, which fills the
            // form.
            return View(new NewOrEditTrackTimeRecordsPrintSchemaModel(trackTimeRecordsPrintSchema));
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(NewOrEditTrackTimeRecordsPrintSchemaModel model)
        {
            ValidModel(model);

            if (ModelState.IsValid)
            {
                // Maps the same fields as New, plus Id, so the service can tell which stored
                // schema to update.
                _trackTimeRecordsPrintSchemaService.Update(new TrackTimeRecordsPrintSchema
                {
                    Id = model.Id,
                    ShowSummation = model.ShowSummation,
					OrderBy = model.SelectedOrderBy,
                    Group = model.Group,
                    Name = model.Name,
                    TextAfter = model.TextAfter,
                    TextBefore = model.TextBefore
                }, model.Columns.Select(s => new TrackTimeRecordsPrintSchemaColumn
                {
                    Index = s.Index,
                    Selected = s.Selected,
                    Type = s.Type
                }).ToList());
                SharedStuff.ShowMessage(this, ControllerResources.Administration.TrackTimeRecordsPrintSchemasController.TemplateWasEdited);
                return RedirectToAction("Index");
            }
            return View(model);
        }

        public ActionResult Delete(int id)
        {
            _trackTimeRecordsPrintSchemaService.Delete(id);
            SharedStuff.ShowMessage(this, ControllerResources.Administration.TrackTimeRecordsPrintSchemasController.TemplateWasDeleted);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public JsonResult SetAsDefault(int id)
        {
            // The service decides how the other schemas lose their default flag. The action itself
            // always returns true.
            _trackTimeRecordsPrintSchemaService.SetAsDefault(id);
            return Json(true);
        }

        #region Private Methods

        /// <summary>
        /// Adds an error under the "Name" key, so it appears beside the Name field, when the name
        /// is null or empty. Other rules come from the model's own validation.
        /// </summary>
        private void ValidModel(NewOrEditTrackTimeRecordsPrintSchemaModel model)
        {
            if (string.IsNullOrEmpty(model.Name))
            {
                ModelState.AddModelError("Name", ControllerResources.Administration.TrackTimeRecordsPrintSchemasController.NameIsRequired);
            }
        }

        #endregion
    }
}
