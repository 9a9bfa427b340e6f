/*
 * Manages satisfaction questionnaires and the icons shown for their answer options, all through
 * ISatisfactionService. It can list, create, edit and delete them. For create and edit, FillModel
 * first seeds six fixed icon scales with 2, 3, 4, 5, 7 and 11 options. The posted form then
 * becomes SatisfactionOption rows for every scale, which go to the service with the selected
 * services and emails. Custom icons take two requests: UploadIcon saves a resized PNG under
 * App_Data/SatisfactionIcons and returns its generated name, and the form posts that name back so
 * GetIconForOption can read the bytes. GetFileIcon previews uploaded files, and GetIcon serves
 * stored or default icons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using HtmlAgilityPack;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Controllers;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;
using SelectListItem = System.Web.Mvc.SelectListItem;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The whole controller carries ExtendedAuthorize for the Administrator role, so every action
    /// below is gated by that attribute.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SatisfactionsController : Controller
    {
        private readonly ISatisfactionService _satisfactionService;
        private readonly IServiceService _serviceService;
        /// <summary>
        /// Both services are supplied through the constructor and kept for the lifetime of the
        /// controller instance.
        /// </summary>
        public SatisfactionsController(ISatisfactionService satisfactionService, IServiceService serviceService)
        {
            _satisfactionService = satisfactionService;
            _serviceService = serviceService;
        }

        /// <summary>
        /// Builds the list view from a query over all questions, projecting only the id, the
        /// question text and an Enable flag that inverts the stored Disable flag.
        /// </summary>
        public ActionResult Index()
        {
            var model = _satisfactionService.GetAllAsQuery().Select(sl => new SatisfactionRowModel
            {
                Enable = !sl.Disable,
                Id = sl.Id,
                Name = sl.Question
            }).ToList();
            return View(model);
        }

        /// <summary>
        /// Deletes by id through a plain GET request and returns to the list, without asking for
        /// confirmation.
        /// </summary>
        public ActionResult Delete(int id)
        {
            _satisfactionService.Delete(id);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Fills the blank form with defaults, then preselects the first choice for icon count,
        /// evaluation type and after-fill action. These are the same numeric values the POST later
        /// casts to enums.
        /// </summary>
        public ActionResult New()
        {
            SatisfactionModel model = new SatisfactionModel();
            FillModel(model);
            model.NumberOfIcons = 2;
            model.EvaluationType = 2;
            model.ActionAfterFill = 2;
            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) switches off ASP.NET request validation for this post, so fields
        /// such as the HTML notification text can contain markup.
        /// </summary>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult New(SatisfactionModel model)
        {
            if (ModelState.IsValid)
            {
                // Turns every icon of every scale into an option, not only the icons of the chosen
                // scale. Each option keeps its scale in Type, so a scale that is picked later
                // still has its texts.
                List<SatisfactionOption> options = new List<SatisfactionOption>();
                foreach (var newIcon in model.NewIcons)
                {
                    // The index restarts at 0 for each scale, so it is the position of the icon
                    // within its own scale.
                    int index = 0;
                    foreach (var ic in newIcon)
                    {
                        // Returns null when no file was uploaded for this icon, leaving the option
                        // without custom bytes.
                        byte[] icon = GetIconForOption(ic.FileName, model.NumberOfIcons, index);
                        // Notification and comment rules work the same way. When the "only for"
                        // switch is off every option gets true, and when it is on only options
                        // whose MyId was ticked in the form do. Value spreads the options evenly
                        // over 0..1: in the five-icon scale, Type is 5 and the divisor is 4,
                        // giving 0, 0.25, 0.5, 0.75 and 1. The eleven-icon scale has Type 10 and
                        // is divided by 10 itself, so its indexes 0..10 also end at 1.
                        options.Add(new SatisfactionOption()
                        {
                            SendNotification = !model.NotitificationOnlyFor || model.SelectedIconsForNotifications.Any(an => an == ic.MyId),
                            RequireComment = !model.RequeiredCommentForSelectedSatisfaction || model.SelectedIconsRequeiredComment.Any(an => an == ic.MyId),
                            Index = index,
                            Text = ic.Text,
                            Value = index / Convert.ToDouble(ic.Type == 10 ? ic.Type : ic.Type - 1),
                            Icon = icon,
                            IconUrlHash = ImageUtils.GetUrlHash(icon),
                            TextResult = ic.TextResult,
                            Type = (IconTypeEnum)ic.Type
                        });
                        index++;
                    }
                }
                // The metrics type gives NPS priority over CSAT, and falls back to Average when
                // neither box is ticked. Services and email selections are passed to the service
                // separately from the entity.
                _satisfactionService.Insert(new Satisfaction()
                {
                    CanAddManually = model.CanAddManually,
                    CommentLabel = model.CommentLabel,
                    Disable = !model.Enable,
                    Question = model.Question,
                    CanUserEdit = model.CanUserEdit,
                    QuestionType = (SatisfactionQuestionType?)model.QuestionType,
                    SendAfterClosureHours = model.SendAfterClosureHours,
                    SendAfterReopen = model.SendAfterReopen,
                    SendEmail = model.SendEmail,
                    ShowFieldForComment = model.ShowFieldForComment,
                    ShowSatisfactionInEmail = model.ShowSatisfactionInEmail,
                    Type = (SatisfactionEvaluationType)model.EvaluationType,
                    NotificationSubject = model.NotificationSubject,
                    NotificationTextInHtml = model.NotificationText,
                    NotitificationOnlyFor = model.NotitificationOnlyFor,
                    OptionType = (IconTypeEnum)model.NumberOfIcons,
                    TextAfterFilling = model.TextAfterFilling,
                    RedirectUrl = model.RedirectUrl,
                    ActionAfterFill = (ActionAfterFillEnum?)model.ActionAfterFill,
                    RequeiredCommentForSelectedSatisfaction = model.RequeiredCommentForSelectedSatisfaction,
                    DisableLinkForOperator = model.DisableLinkForOperator,
                    MetricsType = model.ShowNps
                        ? SatisfactionMetricsEnum.Nps
                        : model.ShowCsat ? SatisfactionMetricsEnum.Csat : SatisfactionMetricsEnum.Average,
                    SatisfactionOptions = options
                }, model.SelectedServices, model.SelectedEmails);
                // The success message is stored through SharedStuff before the redirect, so the
                // list view that follows can display it.
                SharedStuff.ShowMessage(this, ControllerResources.Admin.SatisfactionsController.TheSatisfactionWasAdded, MessageType.Success);
                return RedirectToAction("Index");
            }
            // On validation errors the posted model is shown again. FillModel is not run here, so
            // lists it sets up are only present if they came back with the post.
            return View(model);
        }

        /// <summary>
        /// Starts from the same defaults as New, then overwrites them with the stored question, so
        /// defaults stay only where nothing is stored.
        /// </summary>
        public ActionResult Edit(int id)
        {
            SatisfactionModel model = new SatisfactionModel();
            var question = _satisfactionService.Get(id);
            FillModel(model);
            model.Id = id;
            foreach (var option in question.SatisfactionOptions)
            {
                // Finds where each stored option belongs: IndexForIconType turns its Type into the
                // row of NewIcons, and the option's own Index picks the column. For example, an
                // option of Type 5 with Index 3 fills NewIcons[3][3]. Any other Type gives -1.
                int index = IndexForIconType((int)option.Type);
                model.NewIcons[index][option.Index].Text = option.Text;
                model.NewIcons[index][option.Index].TextResult = option.TextResult;
                model.NewIcons[index][option.Index].Id = option.Id;
                model.NewIcons[index][option.Index].IconUrlHash = option.IconUrlHash;
                // Ticked options are recorded by the MyId of the matching form icon, which is the
                // same id the POST compares against.
                if (option.SendNotification)
                {
                    model.SelectedIconsForNotifications.Add(model.NewIcons[index][option.Index].MyId);
                }
                if (option.RequireComment)
                {
                    model.SelectedIconsRequeiredComment.Add(model.NewIcons[index][option.Index].MyId);
                }
            }
            model.CanAddManually = question.CanAddManually;
            model.CommentLabel = question.CommentLabel;
            model.Enable = !question.Disable;
            model.EvaluationType = (int)question.Type;
            model.Question = question.Question;
            model.CanUserEdit = question.CanUserEdit;
            model.QuestionType = (int?)question.QuestionType;
            // Only the ids of the linked services are needed to preselect them in the service
            // tree.
            model.SelectedServices = question.Services.Select(sl => sl.Id).ToList();
            model.SendAfterClosureHours = question.SendAfterClosureHours;
            model.SendAfterReopen = question.SendAfterReopen;
            model.SendEmail = question.SendEmail;
            model.ShowFieldForComment = question.ShowFieldForComment;
            model.ShowSatisfactionInEmail = question.ShowSatisfactionInEmail;
            model.NumberOfIcons = (int)question.OptionType;
            model.ActionAfterFill = (int?)question.ActionAfterFill;
            model.RedirectUrl = question.RedirectUrl;
            model.ShowNps = question.MetricsType == SatisfactionMetricsEnum.Nps;
            model.TextAfterFilling = question.TextAfterFilling;
            model.NotificationText = question.NotificationTextInHtml;
            model.NotificationSubject = question.NotificationSubject;
            model.NotitificationOnlyFor = question.NotitificationOnlyFor;
            model.DisableLinkForOperator = question.DisableLinkForOperator;
            model.ShowCsat = question.MetricsType == SatisfactionMetricsEnum.Csat;
            model.RequeiredCommentForSelectedSatisfaction = question.RequeiredCommentForSelectedSatisfaction;
            // Stored addresses are kept as one semicolon-separated string and are split into the
            // selected list.
            model.SelectedEmails = string.IsNullOrEmpty(question.Emails)
                ? new List<string>()
                : question.Emails.Split(';').ToList();
            if (!string.IsNullOrEmpty(question.Emails))
            {
                // Stored addresses are also added as choices next to the MANAGER and SOLVER
                // entries. Without this, the selected values would have no matching item to
                // display.
                model.Emails.AddRange(question.Emails.Split(';').Select(sl => new SelectListItem()
                {
                    Text = sl,
                    Value = sl
                }).ToList());
            }
            // The manager and solver flags are not addresses. They come back as the MANAGER and
            // SOLVER pseudo-values that FillModel offers in the email list.
            if (question.ManagerEmail)
            {
                model.SelectedEmails.Add("MANAGER");
            }
            if (question.SolverEmail)
            {
                model.SelectedEmails.Add("SOLVER");
            }
            return View(model);
        }

        [ValidateInput(false)]
        [HttpPost]
        public ActionResult Edit(SatisfactionModel model)
        {
            if (ModelState.IsValid)
            {
                // Reads the number of options stored before the update. Icons are reloaded from
                // disk when an icon was changed or when this count differs from the posted icon
                // count.
                int countBefore = _satisfactionService.Get(model.Id.Value).SatisfactionOptions.Count();
                List<SatisfactionOption> options = new List<SatisfactionOption>();
                foreach (var newIcon in model.NewIcons)
                {
                    int index = 0;
                    foreach (var ic in newIcon)
                    {
                        // When neither condition holds, Icon is null and its hash is computed from
                        // null. GetIconForOption also returns null if the icon is flagged
                        // DefaultImage or has no file name.
                        byte[] icon = ic.WasChanged || countBefore != model.NumberOfIcons? GetIconForOption(ic.FileName, model.NumberOfIcons, index, ic.DefaultImage) : null;
                        options.Add(new SatisfactionOption()
                        {
                            SendNotification = !model.NotitificationOnlyFor || model.SelectedIconsForNotifications.Any(an => an == ic.MyId),
                            RequireComment = !model.RequeiredCommentForSelectedSatisfaction || model.SelectedIconsRequeiredComment.Any(an => an == ic.MyId),
                            Id = ic.Id ?? 0,
                            Index = index,
                            Text = ic.Text,
                            Value = index / Convert.ToDouble(ic.Type == 10 ? ic.Type : ic.Type - 1),
                            TextResult = ic.TextResult,
                            Icon = icon,
                            IconUrlHash = ImageUtils.GetUrlHash(icon),
                            Type = (IconTypeEnum)ic.Type
                        });
                        index++;
                    }
                }
                // Sends the same field mapping as New, plus the question id, so the service can
                // replace the existing record's settings and options.
                _satisfactionService.Update(new Satisfaction()
                {
                    CanAddManually = model.CanAddManually,
                    CommentLabel = model.CommentLabel,
                    Disable = !model.Enable,
                    Question = model.Question,
                    CanUserEdit = model.CanUserEdit,
                    QuestionType = (SatisfactionQuestionType?)model.QuestionType,
                    SendAfterClosureHours = model.SendAfterClosureHours,
                    SendAfterReopen = model.SendAfterReopen,
                    SendEmail = model.SendEmail,
                    ShowFieldForComment = model.ShowFieldForComment,
                    ShowSatisfactionInEmail = model.ShowSatisfactionInEmail,
                    Type = (SatisfactionEvaluationType)model.EvaluationType,
                    TextAfterFilling = model.TextAfterFilling,
                    RedirectUrl = model.RedirectUrl,
                    ActionAfterFill = (ActionAfterFillEnum?)model.ActionAfterFill,
                    NotificationSubject = model.NotificationSubject,
                    NotificationTextInHtml = model.NotificationText,
                    RequeiredCommentForSelectedSatisfaction = model.RequeiredCommentForSelectedSatisfaction,
                    NotitificationOnlyFor = model.NotitificationOnlyFor,
                    DisableLinkForOperator = model.DisableLinkForOperator,
                    OptionType = (IconTypeEnum)model.NumberOfIcons,
                    MetricsType = model.ShowNps
                        ? SatisfactionMetricsEnum.Nps
                        : model.ShowCsat ? SatisfactionMetricsEnum.Csat : SatisfactionMetricsEnum.Average,
                    SatisfactionOptions = options
                }, model.SelectedServices, model.Id.Value, model.SelectedEmails);
                SharedStuff.ShowMessage(this, ControllerResources.Admin.SatisfactionsController.TheSatisfactionWasChanged, MessageType.Success);
                // After saving, the browser is redirected back to the edit page of the same
                // question, so refreshing does not post the form again.
                return RedirectToAction("Edit", new {id = model.Id});
            }
            return View(model);
        }

        /// <summary>
        /// Handles an asynchronous upload of one icon image and answers with JSON rather than a
        /// view.
        /// </summary>
        public JsonResult UploadIcon()
        {
            Image image = null;
            // Only the first uploaded file is used. Any further files in the request are ignored.
            HttpPostedFileBase file = Request.Files[0];
            if (ModelState.IsValid && file != null && file.ContentLength > 0)
            {
                var proc = false;
                try
                {
                    // Image.FromStream throws ArgumentException when the data is not a format GDI+
                    // can read, and that becomes a "wrong format" reply.
                    image = Image.FromStream(file.InputStream);
                }
                catch (ArgumentException)
                {
                    proc = true;
                    return Json(new
                    {
                        success = false,
                        message = ControllerResources.Admin.SatisfactionsController.WrongFormat
                    });
                }
                // A new GUID becomes the file name, so repeated uploads never overwrite each
                // other. The client keeps this name and posts it back as the icon's FileName.
                string fileName = Guid.NewGuid().ToString();
                if (!proc)
                {
                    // Every upload is scaled and fitted to a 40-pixel square before saving, so
                    // stored icons all have the same size.
                    Image imageRes = ImageUtils.ResizeImageAndPanSquare(image, 40);
                    try
                    {
                        // The folder is created on the first upload if it does not exist yet.
                        if (!Directory.Exists(Server.MapPath("~/App_Data/SatisfactionIcons/")))
                        {
                            Directory.CreateDirectory(Server.MapPath("~/App_Data/SatisfactionIcons/"));
                        }
                        // The image is always saved as .png, which is the name GetIconForOption
                        // and GetFileIcon later expect.
                        imageRes.Save(Path.Combine(Server.MapPath("~/App_Data/SatisfactionIcons/"), $"{fileName}.png"));
                    }
                    catch (Exception ex)
                    {
                        proc = true;
                        return Json(
                            new
                            {
                                success = false,
                                message = ex.Message
                            });
                    }
                }

                // The proc flag is only set just before a return, so at this point it is still
                // false and the success reply is sent with the generated name.
                if (!proc)
                {
                    return Json(new
                    {
                        success = true,
                        filename = fileName
                    });
                }
            }
            else
            {
                return Json(
                    new
                    {
                        success = false,
                        message = ControllerResources.Admin.SatisfactionsController.TheFileIsRequired
                    });
            }
            return Json(new
            {
                success = false,
                message = ControllerResources.Admin.SatisfactionsController.TheFileIsRequired
            });
        }

        /// <summary>
        /// The response is cached for 2592000 seconds, which is 30 days, with a separate entry for
        /// each parameter combination. The hash parameter is not read in the body. It only changes
        /// the cache key, so a new icon hash yields a fresh URL.
        /// </summary>
        [HttpGet]
        [OutputCache(Duration = 2592000, VaryByParam = "*")]
        public FileResult GetIcon(int? id, int index, int type, string hash)
        {
            if (id.HasValue)
            {
                // Looks up the stored option by its position and scale type within the question.
                var option = _satisfactionService.GetSatisfactionOptionsQuery(id.Value).FirstOrDefault(fr => fr.Index == index && (int)fr.Type == (int)type);
                if (option != null && option.Icon != null)
                {
                    // ImageFormat.Png.ToString() gives "Png", so the content type becomes
                    // image/png.
                    ImageFormat format = ImageFormat.Png;                    
                    return File(option.Icon, $"image/{format.ToString().ToLower()}");
                }
            }
            // Falls back to the service's default bitmap when there is no id, no matching option,
            // or no stored bytes. The default is chosen by scale type and position.
            Bitmap image = _satisfactionService.GetDefaultBitmap(type, index);
            byte[] qrCodeImage;
            // Encodes the bitmap to PNG bytes in memory, because File needs a byte array or a
            // path.
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                qrCodeImage = ms.ToArray();
            }
	        return File(qrCodeImage, "image/png");
        }

        /// <summary>
        /// Serves an uploaded PNG by the generated name that UploadIcon returned, so the form can
        /// preview it before the questionnaire is saved.
        /// </summary>
        public FileResult GetFileIcon(string id)
        {
            // Names that contain a slash or backslash are refused with a null result, so the
            // requested file name cannot point into another folder.
            if (id.Contains("\\") || id.Contains("/"))
            {
                return null;
            }
            var path = Path.Combine(Server.MapPath("~/App_Data/SatisfactionIcons/"), $"{id}.png" );
            return File(path, "image/png");
        }

        /// <summary>
        /// Sets up everything both forms need: the service tree, the email choices, default
        /// notification and comment texts, and the six icon scales.
        /// </summary>
        private void FillModel(SatisfactionModel model)
        {
            model.ServiceTree = _serviceService.GetServiceTreeForDDL();
            // MANAGER and SOLVER are fixed values that stand for the ticket's manager and solver.
            // Edit maps them to the question's ManagerEmail and SolverEmail flags.
            model.Emails = new List<SelectListItem>
            {
                new SelectListItem
                {
                    Text = ControllerResources.Admin.SatisfactionsController.Manager,
                    Value = "MANAGER"
                },
                new SelectListItem
                {
                    Text = ControllerResources.Admin.SatisfactionsController.Solver,
                    Value = "SOLVER"
                }
            };
            model.NotificationSubject = ControllerResources.Admin.SatisfactionsController.EmailSubject;
            model.NotificationText = ControllerResources.Admin.SatisfactionsController.EmailBody;
            model.TextAfterFilling = ControllerResources.Admin.SatisfactionsController.TextAfterFilling;
            model.CommentLabel = ControllerResources.Admin.SatisfactionsController.YourFeedbackComments;
            // Each row is one scale, and MyId runs from 1 to 32 across all rows without repeats.
            // Notification and comment selections rely on that, because they store only MyId
            // values. Type equals the number of icons in every row except the last, which has 11
            // icons and Type 10.
            model.NewIcons = new SatisfactionIconModel[6][];
            model.NewIcons[0] = new SatisfactionIconModel[2];
            model.NewIcons[0][0] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.Unsatisfied, MyId = 1, Index = 0, Type = 2 };
            model.NewIcons[0][1] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.Satisfied, MyId = 2, Index = 1, Type = 2 };
            model.NewIcons[1] = new SatisfactionIconModel[3];
            model.NewIcons[1][0] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 3, Index = 0, Type = 3 };
            model.NewIcons[1][1] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 4, Index = 1, Type = 3 };
            model.NewIcons[1][2] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 5, Index = 2, Type = 3 };
            model.NewIcons[2] = new SatisfactionIconModel[4];
            model.NewIcons[2][0] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 6, Index = 0, Type = 4 };
            model.NewIcons[2][1] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 7, Index = 1, Type = 4 };
            model.NewIcons[2][2] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 8, Index = 2, Type = 4 };
            model.NewIcons[2][3] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 9, Index = 3, Type = 4 };
            model.NewIcons[3] = new SatisfactionIconModel[5];
            model.NewIcons[3][0] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.IconVeryUnsatisfied, MyId = 10, Index = 0, Type = 5 };
            model.NewIcons[3][1] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.IconUnsatisfied, MyId = 11, Index = 1, Type = 5 };
            model.NewIcons[3][2] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.IconNeutral, MyId = 12, Index = 2, Type = 5 };
            model.NewIcons[3][3] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.IconSatisfied, MyId = 13, Index = 3, Type = 5 };
            model.NewIcons[3][4] = new SatisfactionIconModel { FileName = "", Text = ControllerResources.Admin.SatisfactionsController.IconVerySatisfied, MyId = 14, Index = 4, Type = 5 };
            model.NewIcons[4] = new SatisfactionIconModel[7];
            model.NewIcons[4][0] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 15, Index = 0, Type = 7 };
            model.NewIcons[4][1] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 16, Index = 1, Type = 7 };
            model.NewIcons[4][2] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 17, Index = 2, Type = 7 };
            model.NewIcons[4][3] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 18, Index = 3, Type = 7 };
            model.NewIcons[4][4] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 19, Index = 4, Type = 7 };
            model.NewIcons[4][5] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 20, Index = 5, Type = 7 };
            model.NewIcons[4][6] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 21, Index = 6, Type = 7 };
            model.NewIcons[5] = new SatisfactionIconModel[11];
            model.NewIcons[5][0] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 22, Index = 0, Type = 10 };
            model.NewIcons[5][1] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 23, Index = 1, Type = 10 };
            model.NewIcons[5][2] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 24, Index = 2, Type = 10 };
            model.NewIcons[5][3] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 25, Index = 3, Type = 10 };
            model.NewIcons[5][4] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 26, Index = 4, Type = 10 };
            model.NewIcons[5][5] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 27, Index = 5, Type = 10 };
            model.NewIcons[5][6] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 28, Index = 6, Type = 10 };
            model.NewIcons[5][7] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 29, Index = 7, Type = 10 };
            model.NewIcons[5][8] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 30, Index = 8, Type = 10 };
            model.NewIcons[5][9] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 31, Index = 9, Type = 10 };
            model.NewIcons[5][10] = new SatisfactionIconModel { FileName = "", Text = "", MyId = 32, Index = 10, Type = 10 };
        }

        /// <summary>
        /// Reads the saved upload for one icon. It returns null when there is no file name or the
        /// default image is requested. The numberOfIcons and index parameters are not used in the
        /// body.
        /// </summary>
        private byte[] GetIconForOption(string fileName, int numberOfIcons, int index, bool defaultImage = false)
        {
            // The single | evaluates both operands. With two plain bools the result is the same as
            // ||.
            if (string.IsNullOrEmpty(fileName) | defaultImage)
            {
                return null;
            }
            return System.IO.File.ReadAllBytes(Path.Combine(Server.MapPath("~/App_Data/SatisfactionIcons/"), $"{fileName}.png"));
        }

        /// <summary>
        /// Maps a scale type to its row in the NewIcons array that FillModel builds: Two to 0,
        /// Three to 1, up to Ten to 5. Any other value gives -1.
        /// </summary>
        private int IndexForIconType(int numberOfIcons)
        {
            switch ((IconTypeEnum) numberOfIcons)
            {
                case IconTypeEnum.Two:
                    return 0;
                case IconTypeEnum.Three:
                    return 1;
                case IconTypeEnum.Four:
                    return 2;
                case IconTypeEnum.Five:
                    return 3;
                case IconTypeEnum.Seven:
                    return 4;
                case IconTypeEnum.Ten:
                    return 5;
                default:
                    return -1;
            }
            
        }
    }
}
