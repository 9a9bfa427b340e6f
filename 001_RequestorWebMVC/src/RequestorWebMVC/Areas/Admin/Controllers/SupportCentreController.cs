/*
 * Administrator pages for a support centre: switching it on, editing its Czech look settings and
 * logo, managing a three-level tree of areas, categories and articles, and editing custom CSS and
 * template files. Look settings live in the static SupportCentreConfig.loadedConfig, which is
 * changed in place and written out with Save(). Content changes go through ISupportCentreService,
 * and every call that takes a culture passes "cs-CZ". Area and category forms come back as partial
 * views on GET and on validation failure, while a successful POST answers JSON with Success =
 * true. Template files are located through GetPathInRootFolder, and when none exists on disk the
 * text falls back to embedded resources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SupportCentreController : Controller
    {
        private readonly ISupportCentreService _supportCentreService;
        /// <summary>
        /// Absolute path of the folder that holds CustomCss.css and the template files, resolved
        /// once per controller instance; GetPathInRootFolder treats it as the boundary that
        /// request-supplied file names may not leave.
        /// </summary>
        private string pathToRootFolder = HostingEnvironment.MapPath("~/App_Data/SupportCentre/");

        public SupportCentreController(ISupportCentreService supportCentreService)
        {
            _supportCentreService = supportCentreService;
        }

        public ActionResult Index()
        {
            return View(new SupportCentreIndexModel {Enable = SupportCentreConfig.loadedConfig.Enabled});
        }

        [HttpPost]
        public ActionResult Index(SupportCentreIndexModel model)
        {
            // loadedConfig is shared static state, so the flag must be set before Save(), or the
            // persisted config would lack it; an invalid model changes nothing.
            if (ModelState.IsValid)
            {
                SupportCentreConfig.loadedConfig.Enabled = model.Enable;
                SupportCentreConfig.loadedConfig.Save();
            }
            return View(model);
        }


        public ActionResult Edit()
        {
            // Starts from an empty settings object, so the form renders blank instead of indexing
            // a missing key, which would throw KeyNotFoundException before any cs entry exists.
            SupportCentreConfig.SupportCentreSettings settingsCz = new SupportCentreConfig.SupportCentreSettings();
            if (SupportCentreConfig.loadedConfig.SupportCentreSettingsForLanguage.ContainsKey(LanguageEnum.cs))
            {
                settingsCz = SupportCentreConfig.loadedConfig.SupportCentreSettingsForLanguage[LanguageEnum.cs];
            }
            var model = new SupportCentreModel
            {
                Title = settingsCz.Title,
                HeaderColor = settingsCz.HeaderColor,
                HeaderSecondColor = settingsCz.HeaderSecondColor,
                MainBoxColor = settingsCz.MainBoxColor,
                MenuBoxColor = settingsCz.MenuBoxColor,
                MenuBoxFontColor = settingsCz.MenuBoxFontColor,
                MainBoxBorderTopColor = settingsCz.MainBoxBorderTopColor,
                MainBoxBorderBottomColor = settingsCz.MainBoxBorderBottomColor,
            };
            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(SupportCentreModel model)
        {
            // Stays null when nothing was uploaded or decoding failed; null later means the
            // current logo is left as it is.
            Image logo = null;
            if (model.Logo != null && model.Logo.ContentLength > 0)
            {
                try
                {
                    // Image.FromStream throws ArgumentException for data that is not a readable
                    // image; the catch turns that into a model error, so ModelState.IsValid is
                    // false and nothing below is saved.
                    logo = Image.FromStream(model.Logo.InputStream);
                }
                catch (ArgumentException)
                {
                    ModelState.AddModelError("Logo", "Špatný formát");
                }
            }
            if (ModelState.IsValid)
            {
                if (logo != null)
                {
                    // The logo is scaled to 150 by 30 and always written as PNG to a fixed name in
                    // the same folder as pathToRootFolder, overwriting any earlier upload; the
                    // CustomLogo flag is persisted by the Save() at the end of this block.
                    ImageUtils.ResizeImage(logo, 150, 30).Save(Server.MapPath("~/App_Data/SupportCentre/CustomLogo.png"), ImageFormat.Png);
                    SupportCentreConfig.loadedConfig.CustomLogo = true;
                }

                //cs
                if (SupportCentreConfig.loadedConfig.SupportCentreSettingsForLanguage.ContainsKey(LanguageEnum.cs))
                {
                    // An existing cs entry is updated field by field.
                    var settingsCz = SupportCentreConfig.loadedConfig.SupportCentreSettingsForLanguage[LanguageEnum.cs];
                    settingsCz.Title = model.Title;
                    settingsCz.HeaderColor = model.HeaderColor;
                    settingsCz.HeaderSecondColor = model.HeaderSecondColor;
                    settingsCz.MainBoxColor = model.MainBoxColor;
                    settingsCz.MenuBoxColor = model.MenuBoxColor;
                    settingsCz.MenuBoxFontColor = model.MenuBoxFontColor;
                    settingsCz.MainBoxBorderTopColor = model.MainBoxBorderTopColor;
                    settingsCz.MainBoxBorderBottomColor = model.MainBoxBorderBottomColor;
                }
                else
                {
                    // Reached only when ContainsKey was false, so Add cannot hit a duplicate key,
                    // which would throw ArgumentException.
                    SupportCentreConfig.loadedConfig.SupportCentreSettingsForLanguage.Add(LanguageEnum.cs, new SupportCentreConfig.SupportCentreSettings
                    {
                        Title = model.Title,
                        HeaderColor = model.HeaderColor,
                        HeaderSecondColor = model.HeaderSecondColor,
                        MainBoxColor = model.MainBoxColor,
                        MenuBoxColor = model.MenuBoxColor,
                        MenuBoxFontColor = model.MenuBoxFontColor,
                        MainBoxBorderTopColor = model.MainBoxBorderTopColor,
                        MainBoxBorderBottomColor = model.MainBoxBorderBottomColor
                    });
                }
                SupportCentreConfig.loadedConfig.Save();
            }
            return View(model);
        }

        public ActionResult LogoReset()
        {
            // Only the flag is cleared; CustomLogo.png stays on disk until the next upload
            // overwrites it.
            SupportCentreConfig.loadedConfig.CustomLogo = false;
            SupportCentreConfig.loadedConfig.Save();
            return RedirectToAction("Edit");
        }

        /// <summary>
        /// A null id yields an empty model for creating an area. Otherwise name and description
        /// come from the area's first resource entry, and ?. gives null when there is none. HasLogo
        /// is true whenever the area has any image.
        /// </summary>
        public ActionResult GetArea(int? id)
        {
            if (!id.HasValue)
                return PartialView("_Area", new SupportCentreAreaModel());
            var area = _supportCentreService.GetArea(id.Value);
            return PartialView("_Area", new SupportCentreAreaModel
            {
                Id = id.Value,
                Description = area.SupportCentreAreaResources.FirstOrDefault()?.Description,
                Name = area.SupportCentreAreaResources.FirstOrDefault()?.Name,
                HasLogo = area.Image != null
            });
        }

        /// <summary>
        /// The image is not bound to the model; it is read from the first file in Request.Files.
        /// exImage records that a file was sent but could not be decoded.
        /// </summary>
        [HttpPost]
        public ActionResult InsertOrEditArea(SupportCentreAreaModel model)
        {
            if (ModelState.IsValid)
            {
                bool exImage = false;
                Image image = null;
                if (Request.Files.Count > 0)
                {
                    var file = Request.Files[0];
                    if (file != null && file.ContentLength > 0)
                    {
                        try
                        {
                            image = Image.FromStream(file.InputStream);
                        }
                        catch (ArgumentException)
                        {
                            exImage = true;
                            ModelState.AddModelError("Logo", "Špatný formát");
                        }
                        // Only a decoded image is cut to a 40-pixel square. With no file, image
                        // stays null and that null is what the service receives.
                        if(!exImage)
                        image = ImageUtils.ResizeImageAndPanSquare(image, 40);
                    }
                }
                // The format error is added after ModelState.IsValid was checked, so exImage is
                // the flag that stops saving and falls through to re-render _Area with the error.
                if (!exImage)
                {
                    // Deletion needs an existing Id and an explicit true flag. It runs before
                    // EditArea, so an image sent in the same request reaches EditArea after the
                    // old one was removed.
                    if (model.DeleteAreaImage.HasValue)
                    {
                        if (model.Id.HasValue)
                        {
                            if (model.DeleteAreaImage.Value)
                            {
                                _supportCentreService.DeleteAreaImage(model.Id.Value);
                            }
                        }
                    }

                    // No Id means a new area, otherwise the area is edited; both calls pass PNG as
                    // the format for the resized image.
                    if (!model.Id.HasValue)
                    {
                        _supportCentreService.NewArea(model.Name, model.Description, "cs-CZ", image, ImageFormat.Png);
                    }
                    else
                    {
                        _supportCentreService.EditArea(model.Id.Value, model.Name, model.Description, "cs-CZ", image, ImageFormat.Png);
                    }

                    return Json(new {Success = true});
                }
            }

            return PartialView("_Area", model);
        }

        /// <summary>
        /// Redirects to Index of the SupportCentre controller outside any area (area = ""), not to
        /// this admin controller's Index.
        /// </summary>
        public ActionResult DeleteArea(int id)
        {
            _supportCentreService.DeleteArea(id);
            return RedirectToAction("Index", new {controller = "SupportCentre", area = ""});
        }

        /// <summary>
        /// Receives area ids in their new order and passes the list to the service unchanged; the
        /// answer is always true.
        /// </summary>
        [HttpPost]
        public JsonResult AreasChangePosition(List<int> ids)
        {
            _supportCentreService.AreasChangePosition(ids);
            return Json(true);
        }

        /// <summary>
        /// Areas are loaded with ToList() before Select, so the projection using
        /// FirstOrDefault().Name runs in memory. Each item's text is the name from that area's
        /// first resource. A new category preselects areaId, while an existing one preselects its
        /// own area.
        /// </summary>
        public ActionResult GetCategory(int? areaId, int? id)
        {
            if (!id.HasValue)
                return PartialView("_Category",
                    new SupportCentreCategoryModel
                    {
                        Areas = _supportCentreService.AreasQueryable().ToList().Select(sl => new SelectListItem
                        {Selected = sl.Id == id, Text = sl.SupportCentreAreaResources.FirstOrDefault().Name, Value = sl.Id.ToString()}).ToList(),
                        SelectedArea = areaId.Value
                    });
            var category = _supportCentreService.GetCategory(id.Value);
            return PartialView("_Category", new SupportCentreCategoryModel
            {
                Id = id.Value,
                Areas = _supportCentreService.AreasQueryable().ToList().Select(sl => new SelectListItem
                        { Selected = sl.Id == category.SupportCentreAreaId, Text = sl.SupportCentreAreaResources.FirstOrDefault().Name, Value = sl.Id.ToString() }).ToList(),
                SelectedArea = category.SupportCentreAreaId,
                Description = category.SupportCentreCategoryResources.FirstOrDefault()?.Description,
                Name = category.SupportCentreCategoryResources.FirstOrDefault()?.Name
            });
        }

        /// <summary>
        /// SelectedArea comes from the form, so an edit can also move the category to another area.
        /// </summary>
        [HttpPost]
        public ActionResult InsertOrEditCategory(SupportCentreCategoryModel model)
        {
            if (ModelState.IsValid)
            {
                if (!model.Id.HasValue)
                {
                    _supportCentreService.NewCategory(model.SelectedArea, "cs-CZ", model.Name, model.Description);
                }
                else
                {
                    _supportCentreService.EditCategory(model.Id.Value, model.SelectedArea, "cs-CZ", model.Name, model.Description);
                }
                return Json(new {Success = true});
            }
            return PartialView("_Category", model);
        }

        /// <summary>
        /// Same redirect target as DeleteArea.
        /// </summary>
        public ActionResult DeleteCategory(int id)
        {
            _supportCentreService.DeleteCategory(id);
            return RedirectToAction("Index", new {controller = "SupportCentre", area = ""});
        }

        /// <summary>
        /// Category ids in their new order, passed to the service unchanged.
        /// </summary>
        [HttpPost]
        public JsonResult CategoriesChangePosition(List<int> ids)
        {
            _supportCentreService.CategoriesChangePosition(ids);
            return Json(true);
        }

        /// <summary>
        /// id is a category id here; that category is preselected for the new article in both the
        /// dropdown and SelectedCategory.
        /// </summary>
        public ActionResult NewArticle(int id)
        {
            var model = new SupportCentreArticleModel
            {
                Categories = _supportCentreService.CategoriesQueryable().ToList().Select(sl => new SelectListItem
                {
                    Selected = sl.Id == id,
                    Text = sl.SupportCentreCategoryResources.FirstOrDefault().Name,
                    Value = sl.Id.ToString()
                }).ToList(),
                SelectedCategory = id,
            };

            return View(model);
        }

        /// <summary>
        /// Request validation is disabled so that the Description may contain HTML markup. The
        /// author's full name and provider key are both read from the current user through
        /// MembershipR.GetUser().
        /// </summary>
        [HttpPost]
        [ValidateInput(enableValidation: false)]
        public ActionResult NewArticle(SupportCentreArticleModel model)
        {
            if (ModelState.IsValid)
            {
                _supportCentreService.NewArticle(model.SelectedCategory, "cs-CZ", model.Name, model.Description, model.IsConcept, 
                    MembershipR.GetUser().FullName, 
                    MembershipR.GetUser().UserProviderKey);
                return RedirectToAction("Index", new { controller = "SupportCentre", area = "" });
            }

            return View(model);
        }

        public ActionResult EditArticle(int id)
        {
            // The article's own category is preselected, and name and description come from its
            // first resource entry.
            var article = _supportCentreService.GetArticle(id);
            var model = new SupportCentreArticleModel
            {
                Id = id,
                Categories = _supportCentreService.CategoriesQueryable().ToList().Select(sl => new SelectListItem
                {
                    Selected = sl.Id == article.SupportCentreCategoryId,
                    Text = sl.SupportCentreCategoryResources.FirstOrDefault().Name,
                    Value = sl.Id.ToString()
                }).ToList(),
                SelectedCategory = article.SupportCentreCategoryId,
                Description = article.SupportCentreArticleResources.FirstOrDefault()?.Description,
                Name = article.SupportCentreArticleResources.FirstOrDefault()?.Name,
            };
            return View(model);
        }

        /// <summary>
        /// Same as NewArticle but keyed by model.Id. The current user is recorded again, with the
        /// same two MembershipR.GetUser() reads.
        /// </summary>
        [HttpPost]
        [ValidateInput(enableValidation: false)]
        public ActionResult EditArticle(SupportCentreArticleModel model)
        {
            if (ModelState.IsValid)
            {
                _supportCentreService.EditArticle(model.Id, model.SelectedCategory, "cs-CZ", 
                    model.Name, model.Description, model.IsConcept, 
                    MembershipR.GetUser().FullName,
                    MembershipR.GetUser().UserProviderKey);
                return RedirectToAction("Index", new { controller = "SupportCentre", area = "" });
            }

            return View(model);
        }

        public ActionResult DeleteArticle(int id)
        {
            // Same redirect target as the area and category deletes.
            _supportCentreService.DeleteArticle(id);
            return RedirectToAction("Index", new { controller = "SupportCentre", area = "" });
        }

        [HttpPost]
        public JsonResult ArticlesChangePosition(List<int> ids)
        {
            // Article ids in their new order, passed to the service unchanged; the answer is
            // always true.
            _supportCentreService.ArticlesChangePosition(ids);
            return Json(true);
        }



        #region Šablony

        /// <summary>
        /// Loads CustomCss.css when it exists; otherwise model.Css keeps its default value.
        /// </summary>
        public ActionResult Templates()
        {
            SupportCentreTemplatesModel model = new SupportCentreTemplatesModel();

            string file = Path.Combine(pathToRootFolder, "CustomCss.css");
            if (System.IO.File.Exists(file))
            {
                model.Css = System.IO.File.ReadAllText(file);
            }
            return View(model);
        }

        [HttpPost]
        [ValidateInput(enableValidation: false)]
        public ActionResult Css(SupportCentreTemplatesModel model)
        {
            // FileMode.Create creates the file or truncates an existing one, so the posted text
            // fully replaces the old CSS. A null Css leaves the file empty. The name is fixed, so
            // no path check is needed.
            using (FileStream fs = new FileStream(Path.Combine(pathToRootFolder, "CustomCss.css"), FileMode.Create, FileAccess.Write, FileShare.Write))
            {
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    writer.Write(model.Css);
                    writer.Close();
                }
                fs.Close();
            }

            return View("Templates", model);
        }

        [HttpPost]
        [ValidateInput(enableValidation: false)]
        public ActionResult ChangeTemplate(SupportCentreTemplatesModel model)
        {
            // model.Action picks the branch. "save" writes the posted text to the chosen template
            // file. "reset" deletes that file and loads the built-in text into the model for
            // display. Any other value only re-renders the page.
            if (model.Action == "save")
            {
                // An empty name, or one that resolves outside the root folder, gives null, and
                // nothing is written.
                var templateFile = string.IsNullOrEmpty(model.SelectedTemplate) ? null : GetPathInRootFolder(model.SelectedTemplate);
                if (templateFile != null)
                {
                    using (FileStream fs = new FileStream(templateFile, FileMode.Create, FileAccess.Write, FileShare.Write))
                    {
                        using (StreamWriter writer = new StreamWriter(fs))
                        {
                            writer.Write(model.Template);
                            writer.Close();
                        }
                        fs.Close();
                    }
                }
            }
            else if (model.Action == "reset")
            {
                var file = string.IsNullOrEmpty(model.SelectedTemplate) ? null : GetPathInRootFolder(model.SelectedTemplate);
                if (file != null)
                {
                    // File.Delete does not throw when the file is already missing, so resetting a
                    // template that was never customised is harmless.
                    System.IO.File.Delete(file);

                    string lang = Languages.GetCurrentCultureInfo().TwoLetterISOLanguageName;
                    // Example: language "cs" and SelectedTemplate "Header.template" give
                    // "RequestorWebMVC.Resources.SupportCentre.cs.HeaderDefault.template". Replace
                    // removes every ".template" in the name, not only a trailing one.
                    string resource = "RequestorWebMVC.Resources.SupportCentre." + lang + "." + model.SelectedTemplate.Replace(".template", "") + "Default.template";
                    using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
                    {
                        if (resourceStream != null)
                        {
                            using (TextReader contentStream = new StreamReader(resourceStream))
                            {
                                model.Template = contentStream.ReadToEnd();
                            }
                        }
                        else
                        {
                            // No resource exists for the current language, so the lookup falls
                            // back to the "default" folder built the same way.
                            resource = "RequestorWebMVC.Resources.SupportCentre.default." + model.SelectedTemplate.Replace(".template", "") + "Default.template";
                            using (Stream resourceStreamDef = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
                            {
                                using (TextReader contentStreamDef = new StreamReader(resourceStreamDef))
                                {
                                    model.Template = contentStreamDef.ReadToEnd();
                                }
                            }
                        }
                    }
                }
            }

            return View("Templates", model);
        }

        [HttpPost]
        public JsonResult GetTemplate(string id)
        {
            // Precedence is the custom file on disk, then the resource for the current language,
            // then the "default" resource, and otherwise an empty string. A name that escapes the
            // root folder also returns an empty string.
            var file = GetPathInRootFolder(id);
            if (file == null)
            {
                return Json("");
            }
            if (System.IO.File.Exists(file))
            {
                return Json(System.IO.File.ReadAllText(file));
            }

            string lang = Languages.GetCurrentCultureInfo().TwoLetterISOLanguageName;
            string resource = "RequestorWebMVC.Resources.SupportCentre." + lang +  "." + id.Replace(".template", "") + "Default.template"; 
            using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
            {
                if (resourceStream != null)
                {
                    using (TextReader contentStream = new StreamReader(resourceStream))
                    {
                        return Json(contentStream.ReadToEnd());
                    }
                }
                else
                {
                    // Unlike ChangeTemplate, this fallback checks the stream for null, so a
                    // template with no resource at all ends in Json("").
                    resource = "RequestorWebMVC.Resources.SupportCentre.default." + id.Replace(".template", "") + "Default.template";
                    using (Stream resourceStreamDef = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
                    {
                        if (resourceStreamDef != null)
                        {
                            using (TextReader contentStreamDef = new StreamReader(resourceStreamDef))
                            {
                                return Json(contentStreamDef.ReadToEnd());
                            }
                        }
                    }
                }
            }
            return Json("");
        }

        /// <summary>
        /// Returns the full path of fileName inside pathToRootFolder, or null when it would resolve
        /// elsewhere.
        /// </summary>
        private string GetPathInRootFolder(string fileName)
        {
            string root = Path.GetFullPath(pathToRootFolder);
            // The trailing separator matters for the prefix check: without it, a sibling folder
            // such as "SupportCentreX" would also start with the root text.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // GetFullPath collapses "..": for example, "../Web.config" resolves into App_Data
            // itself, fails the StartsWith test and yields null. A rooted fileName makes
            // Path.Combine return fileName unchanged, so it is rejected the same way unless it
            // lies under the root.
            string fullPath = Path.GetFullPath(Path.Combine(root, fileName));
            // The comparison ignores case, matching how Windows file paths compare.
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }
        #endregion
    }
}
