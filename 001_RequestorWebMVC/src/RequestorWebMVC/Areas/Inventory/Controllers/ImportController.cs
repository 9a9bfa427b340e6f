/*
 * Runs a multi-step CSV import of inventory items, passing state between requests through session
 * under three keys. The GET Index page issues a fresh upload identifier, and UploadImportAjax
 * stores chunks under it and records the stored file name in session. The POST Index saves the
 * category, separator and header settings, then SelectedColumn maps file columns to category
 * fields and stores that mapping. The ImportData page is followed by repeated ImportNextData
 * calls, each handing the file, the mapping and the settings to InventoryImport.SaveData and then
 * committing the unit of work.
 */
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Inventory;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Areas.Inventory.Models;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class ImportController : Controller
    {
        /// <summary>
        /// Session keys: the file name is the upload identifier plus the original extension; the
        /// data key holds the column mapping and the settings key holds the first-step form.
        /// </summary>
        private const string SessionFileName = "FileName";
        private const string SessionData = "DataHowSave";
        private const string SessionSettings = "Settings";
        private readonly IInventoryService _inventoryService;
        private readonly IUnitOfWork _unitOfWork;

        public ImportController(IInventoryService inventoryService,IUnitOfWork unitOfWork)
        {
            _inventoryService = inventoryService;
            _unitOfWork = unitOfWork;
        }


        /// <summary>
        /// A new GUID per page load gives this import attempt its own upload name, and removing the
        /// file name and mapping keeps a previous import's state from leaking into this one.
        /// </summary>
        public ActionResult Index()
        {
            var model = new InventoryImportModel
            {
                IdentifierForAsyncAttachments = Guid.NewGuid().ToString(),
                Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem
                {
                    Text = sl.Name,
                    Value = sl.Id.ToString()
                }).ToList(),
                HaveHeader = true
            };
            Session.Remove(SessionFileName);
            Session.Remove(SessionData);
            return View(model);
        }

        [HttpPost]
        public ActionResult Index(InventoryImportModel model)
        {
            // Continues only when a category was picked (0 means none) and the file recorded in
            // session still exists according to InventoryImport.FileExist.
            if (ModelState.IsValid && model.CategoryId != 0 && Session[SessionFileName] != null && InventoryImport.FileExist(Session[SessionFileName].ToString()))
                {
                    Session.Add(SessionSettings,model);
                    return RedirectToAction("SelectedColumn", new { controller = "Import", area = "Inventory", id = model.CategoryId });
                }

            // The category list is not posted back, so it is rebuilt before the form is
            // redisplayed with errors.
            model.Categories = _inventoryService.GetInventoryCategories().Select(sl => new SelectListItem() { Text = sl.Name, Value = sl.Id.ToString() }).ToList();
            if (model.CategoryId == 0)
            {
                ModelState.AddModelError("CategoryId", "Musíte vybrat kategorii");
            }
            if (Session[SessionFileName] == null || !InventoryImport.FileExist(Session[SessionFileName].ToString()))
            {
                ModelState.AddModelError("File", "Musíte nahrát *.csv soubor");
            }
            return View(model);
        }


        [HttpPost]
        public string UploadImportAjax(int? chunk, string identifierForAsyncAttachments)
        {
            Guid identifier;
            // Only a hyphenated 36-character GUID ("D" format) is accepted, because the identifier
            // becomes part of the stored file name; anything else ends with HTTP 400.
            if (!Guid.TryParseExact(identifierForAsyncAttachments, "D", out identifier))
            {
                throw new HttpException(400, "Neplatný identifikátor souboru");
            }
            var file = Request.Files[0];
            var result = InventoryImport.UploadAttachmentAjax(chunk, identifierForAsyncAttachments, file);
            // Overwritten on every chunk, for example "<guid>.csv" when the uploaded file is named
            // data.csv.
            Session.Add(SessionFileName, identifierForAsyncAttachments + Path.GetExtension(file.FileName));
            return result;
        }

        public ActionResult SelectedColumn(int id)
        {
            if (Session[SessionFileName] == null)
            {
                return RedirectToAction("Index");
            }
            var settings = (InventoryImportModel) Session[SessionSettings];
            // Each header cell becomes an option whose value is its zero-based column index, read
            // with the separator chosen in the first step.
            var headerTexts = InventoryImport.GetHeader(Session[SessionFileName].ToString(), true,GetSeparator(settings.SelectedSeparator,settings.MySeparator)).Select((sl, index) => new SelectListItem
            {
                Text = sl,
                Value = index.ToString()
            }).ToList();
            // The blank option with value "-1" means "not mapped"; that sentinel is tested in the
            // POST and turned into null in ImportNextData.
            headerTexts.Insert(0, new SelectListItem
            {
                Text = "",
                Value = "-1"
            });
            var model = new InventorySelectedColumnModel
            {
                Categories = _inventoryService.GetFieldsForCategoryAndHerParentCategory(id),
                CategoryId=id,
                HeaderTexts = headerTexts
            };
            return View(model);
        }

        /// <summary>
        /// Maps the separator choice to a character: codes 2–6 are fixed characters, 7 uses the
        /// user's text, and 1 or any other code falls back to a comma. Convert.ToChar throws unless
        /// the custom text is exactly one character.
        /// </summary>
        private char GetSeparator(int selectedSeparator,string mySeparator)
        {
            switch (selectedSeparator)
            {
                case 2: return ';';
                case 3: return ' ';
                case 4: return '.';
                case 5: return ':';
                case 6: return '\t';
                case 7: return Convert.ToChar(mySeparator);
                default: return ',';
            }
        }

        [HttpPost]
        public ActionResult SelectedColumn(InventorySelectedColumnModel model)
        {
            if (Session[SessionFileName] == null)
            {
                return RedirectToAction("Index");
            }
            // A deferred query, so each Count() and the foreach below evaluate it again; it
            // selects required columns left at "-1".
            var missingValue =
                model.CategoriesSettings.SelectMany(sl => sl.Columns).Where(wh => wh.Required && wh.Value == "-1");
     
            if (missingValue.Count()>0 || model.CiName=="-1")
            {
                if (model.CiName == "-1")
                {
                    ModelState.AddModelError("CiName", "Název je povinný");
                }
                // Rebuilds the dropdowns exactly as the GET action does, since they are not posted
                // back.
                var settings = (InventoryImportModel)Session[SessionSettings];
                var headerTexts = InventoryImport.GetHeader(Session[SessionFileName].ToString(), true,GetSeparator(settings.SelectedSeparator, settings.MySeparator)).Select((sl, index) => new SelectListItem
                {
                    Text = sl,
                    Value = index.ToString()
                }).ToList();
                headerTexts.Insert(0, new SelectListItem
                {
                    Text = "",
                    Value = "-1"
                });
                model.Categories = _inventoryService.GetFieldsForCategoryAndHerParentCategory(model.CategoryId);
                model.HeaderTexts = headerTexts;
                if (missingValue.Count() > 0)
                {
                    foreach (var m in missingValue)
                    {
                        // The error key has the form "C{category}F{field}", for example "C3F12"
                        // for category 3 and field 12.
                        ModelState.AddModelError("C" + m.CategoryId + "F" + m.FieldId, "Tato položka je povinná");
                    }
                }
                return View(model);
            }
            // The validated mapping is stored for ImportNextData, which reads it on every call.
            Session.Add(SessionData, model);
            return RedirectToAction("ImportData");
        }

        public ActionResult ImportData()
        {
            if (Session[SessionFileName] == null || Session[SessionData] == null)
            {
                return RedirectToAction("Index");
            }

            return View();
        }

        [HttpPost]
        public JsonResult ImportNextData(int id)
        {
            var data = (InventorySelectedColumnModel) Session[SessionData];
            // Optional columns become null when left at "-1"; otherwise the stored index string is
            // parsed, so "4" becomes 4.
            var ciLocation = data.CiLocation == "-1" ? (int?) null : Convert.ToInt32(data.CiLocation);
            var ciImpact = data.CiImpact == "-1" ? (int?) null : Convert.ToInt32(data.CiImpact);
            var description = data.CiDescription == "-1" ? (int?) null : Convert.ToInt32(data.CiDescription);
            var container = data.CategoriesSettings.SelectMany(sl => sl.Columns).Select(sl => new SelectedColumnContainer
            {
                FieldId = sl.FieldId,
                ColumnIndex = sl.Value == "-1" ? (int?) null : Convert.ToInt32(sl.Value)
            });
            var settings = (InventoryImportModel) Session[SessionSettings];
            // The id and the constant 20 are forwarded unchanged to SaveData. CiName is parsed
            // without a sentinel check because the POST step rejects "-1" for it.
            var result = InventoryImport.SaveData(Session[SessionFileName].ToString(), id, 20, Convert.ToInt32(data.CiName),ciLocation,ciImpact,description, container, data.CategoryId, data.SelectedDateFormate,settings.HaveHeader,GetSeparator(settings.SelectedSeparator,settings.MySeparator));
            // Commits the unit of work once per call, after SaveData returns.
            _unitOfWork.SaveChanges();
            return Json(result);
        }



    }
}
