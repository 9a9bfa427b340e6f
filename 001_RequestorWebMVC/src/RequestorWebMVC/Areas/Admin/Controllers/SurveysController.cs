/*
 * Lets administrators create, configure, edit, preview and evaluate surveys. All persistence goes
 * through the injected survey service, and the service-catalogue service supplies service lists
 * and trees. Index lists the surveys. New creates a Form survey and redirects to Edit. The Edit
 * page then calls the JSON and partial-view actions to save each change separately. Preview and
 * Evaluation build read-only view models, and the two grid actions page and sort with the page,
 * rows, sidx and sord parameters using System.Linq.Dynamic.Core string ordering.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using RequestorApiDataStructures;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Users;
using RequestorWebMVC.Models.Attributes;
using System.Linq.Dynamic.Core;
using Requestor.Application.Core;
using Requestor.Application.Core.Utils;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The attribute sits on the class, so every action below requires the Administrator role.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SurveysController : Controller
    {
        readonly ISurveyService _surveyService;
        /// <summary>
        /// The null initializer has no effect because the constructor always assigns this field.
        /// </summary>
        readonly IServiceService _serviceService = null;

        public SurveysController(ISurveyService surveyService, IServiceService serviceService)
        {
            _surveyService = surveyService;
            _serviceService = serviceService;
        }

        public ActionResult Index()
        {
            // The list is materialized with ToList, so the view gets only the Id and Name
            // projection, not the survey entities.
            return View(_surveyService.All().Select(sl => new SurveyRowModel { Id = sl.Id, Name = sl.Name }).ToList());
        }

        public ActionResult New()
        {
            return View(new SurveyNewModel());
        }

        [HttpPost]
        public ActionResult New(SurveyNewModel model)
        {
            // Adding the error under the "Name" key makes ModelState.IsValid false and shows the
            // message beside the Name field, whatever annotations the model has.
            if (string.IsNullOrEmpty(model.Name))
            {
                ModelState.AddModelError("Name", ControllerResources.Admin.SurveysController.TheNameOfSurveyIsRequired);
            }

            if (ModelState.IsValid)
            {
                // Every survey created here gets the Form type. The browser is then sent to Edit
                // with the new id so questions can be added.
                var newId = _surveyService.NewSurvey(model.Name, SurveyTypeEnum.Form);
                return RedirectToAction("Edit", new { id = newId });
            }
            else
            {
                return View(model);
            }
        }

        public ActionResult Preview(int id)
        {
            var survey = _surveyService.Get(id);

            var model = new SurveyModel();
            model.SurveyId = survey.Id;
            model.Title = survey.Title;
            model.FooterText = survey.FooterText;
            model.IntroductoryText = survey.IntroductoryText;
            // Only a flag is set here; the image bytes are served separately by GetIcon.
            model.HasImage = survey.Image != null;

            foreach (var q in survey.SurveyQuestions.OrderBy(or => or.Index))
            {
                // Loads any stored answer for this question and the model's UserProviderKey. When
                // nothing is found, the null-conditional chains below leave every answer field
                // empty or false.
                var surveyQuestionData = _surveyService.GetSurveyQuestionDataByUserAndId(q.Id, model.UserProviderKey);
                // For Radios questions, AnswerText and SelectedId come from the first item-data
                // row, which carries the own-text answer and the chosen item. Other types take
                // AnswerText from the free text, and SelectedId stays null.
                var item = new SurveyQuestionModel
                {
                    Required = q.Required,
                    Id = q.Id,
                    Index = q.Index,
                    Type = q.Type,
                    DisplayType = q.DisplayType,
                    NumberOfStars = q.NumberOfStars,
                    SelectedNumberOfStars = surveyQuestionData?.NumberOfStars,
                    AnswerText = q.Type != SurveyQuestionTypeEnum.Radios ? surveyQuestionData?.Text : surveyQuestionData?.SurveyQuestionItemData.FirstOrDefault()?.MyOwnTextAnswer,
                    QuestionText = q.QuestionText,
                    HelpText = q.HelpText,
                    SelectedId = q.Type != SurveyQuestionTypeEnum.Radios ? (int?)null : surveyQuestionData?.SurveyQuestionItemData.FirstOrDefault()?.SurveyQuestionItemId,
                    QuestionItems = q.QuestionItems
                    .Where(wh => 
                        wh.OwnAnswer ? wh.OwnAnswer && wh.IsSelected == true : true
                     )
                    .OrderBy(or => or.OwnAnswer).ThenBy(or => or.Index).Select(sl => new SurveyQuestionItemModel
                    {
                        Text = sl.Text,
                        Id = sl.Id,
                        Index = sl.Index,
                        OwnAnswer = sl.OwnAnswer,
                        OwnAnswerIsSelected = sl.IsSelected,
                        MyText = surveyQuestionData?.SurveyQuestionItemData?.FirstOrDefault(fr => fr.SurveyQuestionItemId == sl.Id)?.MyOwnTextAnswer,
                        Selected = surveyQuestionData?.SurveyQuestionItemData?.Any(fr => fr.SurveyQuestionItemId == sl.Id) ?? false,
                        SelectedMatrixRadio = surveyQuestionData?.SurveyQuestionItemData?.FirstOrDefault(fr => fr.SurveyQuestionItemId == sl.Id)?.SurveyQuestionItemColumnId,
                    }).ToList(),
                    QuestionItemColumns = q.QuestionItemColumns.OrderBy(or => or.Index).Select(sl => new SurveyQuestionItemColumnModel
                    {
                        Text = sl.Text,
                        Id = sl.Id,
                        Index = sl.Index,
                    }).ToList()
                };

                // Matrix checkbox questions need a grid indexed as [item][column]. For example, 3
                // items and 2 columns give MatrixIds[3][2] and SelectedMatrix[3][2], and each cell
                // holds that item/column id pair.
                if (item.Type == SurveyQuestionTypeEnum.MatrixCheckboxes)
                {
                    item.MatrixIds = new SurveyMatrixCheckboxModel[item.QuestionItems.Count][];
                    item.SelectedMatrix = new bool[item.QuestionItems.Count][];
                    int k = 0;
                    foreach (var questionitem in item.QuestionItems)
                    {
                        item.MatrixIds[k] = new SurveyMatrixCheckboxModel[item.QuestionItemColumns.Count];
                        item.SelectedMatrix[k] = new bool[item.QuestionItemColumns.Count];
                        int n = 0;
                        foreach (var columnitem in item.QuestionItemColumns)
                        {
                            item.MatrixIds[k][n] = new SurveyMatrixCheckboxModel
                            {
                                QuestionId = questionitem.Id,
                                ColumnId = columnitem.Id
                            };

                            // When no answer data exists, the bool cells keep their default false,
                            // so the preview shows an empty matrix. A cell is true only if a data
                            // row matches both the item id and the column id.
                            if (surveyQuestionData != null && surveyQuestionData.SurveyQuestionItemData.Any())
                            {
                                item.SelectedMatrix[k][n] = surveyQuestionData.SurveyQuestionItemData.Any(an => an.SurveyQuestionItemId == questionitem.Id && an.SurveyQuestionItemColumnId == columnitem.Id);
                            }

                            n++;
                        }

                        k++;
                    }
                }

                model.Questions.Add(item);
            }

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            var survey = _surveyService.Get(id);
            // The edit model inverts Disable into Enabled and maps CanSendManually to ManualSend.
            // The view has to send these values back in the same sense to SaveSettings.
            return View(new SurveyEditModel
            {
                CanSendSurveyAutomatically = survey.CanSendSurveyAutomatically,
                SendAfterClosureHours = survey.SendAfterClosureHours,
                CanUserEdit = survey.CanUserEdit,
                NotificationSubject = survey.NotificationSubject,
                NotificationTextInHtml = survey.NotificationTextInHtml,
                CanRedirectToUrl = survey.CanRedirectToUrl,
                RedirectToUrl = survey.RedirectToUrl,
                DisplayTextAfterFilling = survey.DisplayTextAfterFilling,
                TextAfterFilling = survey.TextAfterFilling,
                Enabled = !survey.Disable,
                ManualSend = survey.CanSendManually,
                SendAfterReopen = survey.SendAfterReopen,
                HasImage = survey.Image != null,
                Title = survey.Title,
                FooterText = survey.FooterText,
                Id = survey.Id,
                IntroductoryText = survey.IntroductoryText,
                Fields = survey.SurveyQuestions.OrderBy(or => or.Index).ToList(),
                SelectedServices = survey.Services.Select(sl => sl.Id).ToList(),
                ServiceTree = _serviceService.GetServiceTreeForDDL()
            });
        }

        public JsonResult SaveSettings(int id, bool enable, bool manualSend, bool canSendSurveyAutomatically, int? sendAfterClosureHours, int? sendAfterClosureHoursMax, bool canUserEdit, string notificationSubject, string notificationTextInHtml, bool canRedirectToUrl, string redirectToUrl, bool sendAfterReopen, bool displayTextAfterFilling, string textAfterFilling, List<int> services)
        {
            // A missing sendAfterClosureHours is stored as 0, while sendAfterClosureHoursMax is
            // passed on as given, including null.
            _surveyService.SaveSettings(id, enable, manualSend, canSendSurveyAutomatically, sendAfterClosureHours ?? 0, sendAfterClosureHoursMax, canUserEdit, notificationSubject, notificationTextInHtml, canRedirectToUrl, redirectToUrl, sendAfterReopen, displayTextAfterFilling, textAfterFilling, services);
            return Json(true);
        }

        public JsonResult Save(int id, string title, string introductoryText, string footerText, int type)
        {
            // The type selects the single field to save: 1 is the title, 2 the introductory text
            // and 3 the footer. For example, type 2 saves only introductoryText and ignores the
            // other arguments. Any other type saves nothing but still returns true.
            switch (type)
            {
                case 1:
                    _surveyService.SaveTitle(id, title);
                    break;
                case 2:
                    _surveyService.SaveIntroductoryText(id, introductoryText);
                    break;
                case 3:
                    _surveyService.SaveFooterText(id, footerText);
                    break;
            }
            return Json(true);
        }

        public JsonResult SaveQuestion(int id, SurveyFieldModel fieldModel, bool force)
        {

            // Without force, a question that already has stored answers is left unchanged and
            // false is returned. Calling again with force true skips this check and overwrites the
            // question.
            if (!force && _surveyService.QuestionHaveAnyData(id, fieldModel.Id))
            {
                return Json(false);
            }

            // Null Answers or Values lists become null QuestionItems or QuestionItemColumns,
            // because the null-conditional Select is never run.
            var question = new SurveyQuestion
            {
                Id = fieldModel.Id,
                HelpText = fieldModel.HelpText,
                QuestionText = fieldModel.Question,
                Index = fieldModel.Index,
                Required = fieldModel.Required,
                QuestionItems = fieldModel.Answers?.Select(ans => new SurveyQuestionItem
                {
                    Id = Convert.ToInt32(ans.Id),
                    Text = ans.Text,
                    Index = ans.Index,
                    OwnAnswer = ans.OwnAnswer,
                    IsSelected = ans.IsSelected
                }).ToList(),
                QuestionItemColumns = fieldModel.Values?.Select(vl => new SurveyQuestionItemColumn
                {
                    Id = Convert.ToInt32(vl.Id),
                    Text = vl.Text,
                    Index = vl.Index,
                }).ToList(),
                NumberOfStars = fieldModel.NumberOfStars,
                DisplayType = fieldModel.DisplayType
            };

            _surveyService.SaveQuestion(id, question);
            return Json(true);
        }

        public PartialViewResult LoadNewQuestion(int id, SurveyQuestionTypeEnum type)
        {
            // The service creates the question on the survey, and the returned entity is rendered
            // with the same _SurveyItem partial that CloneQuestion uses.
            var newquestion = _surveyService.AddSurveyField(id, type);
            return PartialView("_SurveyItem", newquestion);
        }

        public PartialViewResult ReloadQuestion(int id, int questionId)
        {
            // Returns the stored state of one question through _ReloadSurveyItem, so the editor
            // can redraw that question after a change.
            var q = _surveyService.GetQuestion(id, questionId);
            return PartialView("_ReloadSurveyItem", q);
        }

        public PartialViewResult CloneQuestion(int id, int surveyFieldId)
        {
            var newquestion = _surveyService.CloneSurveyField(id, surveyFieldId);
            return PartialView("_SurveyItem", newquestion);
        }

        public PartialViewResult EvaluationBase(int id)
        {
            var model = new SurveyEvalutaionBaseModel { Id = id };
            // The first option has an empty value and means no service filter. The real services
            // follow it, with their ids as option values.
            model.Services.Add(new SelectListItem { Value = "", Text = ControllerResources.SystemController.WithoutService });
            model.Services.AddRange(_serviceService.GetAllServices().Select(sl => new SelectListItem { Text = sl.Name, Value = sl.Id.ToString() }));

            return PartialView("_EvaluationBase", model);
        }

        [HttpPost]
        public PartialViewResult Evaluation(SurveyEvalutaionBaseModel model)
        {
            DateTime? timespan_start = null;
            DateTime? timespan_end = null;

            // Timespan is expected as "start-end", split on '-'. Both dates are parsed with
            // DateTime.Parse and converted from the current user's time zone to UTC. The end gets
            // one day added, so an end date of day D becomes midnight at the start of D+1 and the
            // last day is fully included.
            if (!String.IsNullOrEmpty(model.Timespan))
            {
                var user = MembershipR.GetUser();

                var range = model.Timespan.Split('-');
                timespan_start = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[0]), user.TimeZone);
                timespan_end = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(range[1]).AddDays(1), user.TimeZone);
            }

            // Null bounds are passed on when no timespan is given.
            var evaluation = _surveyService.GetSurveyAndQuestions(model.Id, timespan_start, timespan_end, model.SelectedServices);

            // The service result's Compeleted property is mapped to the view model's Completed.
            return PartialView("_Evaluation", new SurveyEvaluationModel {Completed = evaluation.Compeleted, Uncompleted = evaluation.Uncompleted, Survey = evaluation.Survey, Questions = evaluation.Questions });
        }

        
        public FileResult GetIcon(int id)
        {
            ImageFormat imageFormat;
            // The service returns the stored bytes and sets the image format through the out
            // parameter. The content type is built from the format's name in lower case, so Png
            // gives "image/png". With no stored image, null is returned.
            var image = _surveyService.GetPhoto(id,out imageFormat);
            if (image != null)
            {
                return new FileStreamResult(new System.IO.MemoryStream(image), $"image/{imageFormat.ToString().ToLower()}");
            }
            return null;
        }

        public JsonResult UploadIcon(int id)
        {
            Image img = null;
            // Only the first uploaded file in the request is read.
            HttpPostedFileBase file = Request.Files[0];

            if (ModelState.IsValid && file != null && file.ContentLength > 0)
            {
                bool error = false;
                try
                {
                    // System.Drawing raises ArgumentException when the stream is not a readable
                    // image. That case returns the WrongFormat message instead of throwing.
                    img = System.Drawing.Image.FromStream(file.InputStream);
                }
                catch (ArgumentException)
                {
                    error = true;
                    return Json(new { success = false, message = ControllerResources.Admin.SurveysController.WrongFormat });
                }

                if (!error)
                {
                    // The upload is passed to ResizeImage with 200 and 100 as the size arguments.
                    // The result is always stored as PNG, whatever format was uploaded.
                    var image = (Image)Requestor.Application.Core.Utils.ImageUtils.ResizeImage(img, 200, 100);
                    try
                    {
                        _surveyService.UpdatePhoto(id, image, ImageFormat.Png);
                    }
                    catch(Exception ex)
                    {
                        error = true;
                        // Any failure while storing is reported to the client with the exception's
                        // own message and success false.
                        return Json(new { success = false, message = ex.Message });
                    }
                   
                }
               
                if (!error)
                {
                    return Json(new { success = true });  
                }
            }

            // This is reached when ModelState is invalid, the file is null, or the file is empty.
            return Json(new { success = false, message = ControllerResources.Admin.SurveysController.TheFileIsRequired });
        }

        public JsonResult DeleteIcon(int id)
        {
            _surveyService.DeleteIcon(id);
            return Json(true);
        }

        
        public JsonResult SurveyDataForGrid(int page, int rows, string sidx, string sord, int id)
        {
            // Only entries with a CompletedUtc value are listed. Sorting uses the client column
            // name in sidx; sord "asc" sorts ascending and any other value descending. Paging
            // skips (page-1)*rows, so page 3 with 10 rows skips 20 and takes 10. ToList ends the
            // query before the in-memory projection, where each row looks up its own user twice:
            // once for the time zone and once for the name.
            var data = _surveyService.SurveyDataBySurveyId(id).Where(wh=>wh.CompletedUtc.HasValue).Select(c => new { Date = c.CompletedUtc, UserProviderKey = c.UserProviderKey, c.TicketId, TicketSubject = c.Ticket.Subject , ServiceName = c.Ticket.Service.Name, c.Ticket, SurveyDataId = c.Id }).OrderBy(sidx + (sord == "asc" ? "" : " descending")).Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new
            {
                sl.Date,
                CompletedUtc = TimeZoneInfo.ConvertTimeFromUtc(sl.Date.Value, MembershipR.GetUserByUserProviderKey(sl.UserProviderKey).TimeZone).ToString("g"),
                UserName = MembershipR.GetUserByUserProviderKey(sl.UserProviderKey).FullName,
                sl.UserProviderKey,
                sl.TicketId,
                sl.TicketSubject,
                sl.ServiceName,
                TicketREF = sl.Ticket.TicketREF,
                sl.SurveyDataId
            });

            // Total pages is the record count divided by rows, rounded up. For example, 25 records
            // with 10 rows gives 3. The service count is requested once for total and again for
            // records.
            return Json(new
            {
                page,
                total = Math.Ceiling((double)_surveyService.SurveyDataCountForSurveyId(id) / rows),
                records = _surveyService.SurveyDataCountForSurveyId(id),
                rows = data
            }, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult DeleteQuestion(int id, int questionId, bool force)
        {

            // Deletion follows the same rule as SaveQuestion. Without force, a question with
            // stored answers is kept and false is returned.
            if (!force && _surveyService.QuestionHaveAnyData(id, questionId))
            {
                return Json(false);
            }

            _surveyService.DeleteQuestion(id, questionId);
            return Json(true);
        }

        [HttpPost]
        public JsonResult ChangeOrder(int id, int newIndex, int questionId)
        {
            // The service moves the question to newIndex within the survey.
            _surveyService.ChangeOrder(id, newIndex, questionId);
            return Json(true);
        }
        
       
        [HttpPost]
        public ActionResult Delete(int id)
        {
            // After deletion the browser returns to the survey list.
            _surveyService.DeleteSurvey(id);
            return RedirectToAction("Index");
        }

        public JsonResult QuestionTextsData(int page, int rows, string sidx, string sord, int id, int questionId)
        {
            // The count is taken before sorting and paging, so records and total describe every
            // text answer for the question.
            var result = _surveyService.GetSurveyTexts(id, questionId);

            var count = result.Count();

            // Unlike SurveyDataForGrid, completion times here use the current user's time zone,
            // not the answering user's. UserName is null when no user matches the provider key.
            var rslt = result.Select(sl => new
            {
                sl.Text,
                sl.SurveyData.CompletedUtc,
                UserProviderKey = sl.SurveyData.UserProviderKey
            }).OrderBy(sidx + (sord == "asc" ? "" : " descending")).Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new
            {
                sl.Text,
                CompletedUtc = TimeZoneInfo.ConvertTimeFromUtc(sl.CompletedUtc.Value, MembershipR.GetUser().TimeZone).ToString(),
                UserProviderKey = sl.UserProviderKey,
                UserName = MembershipR.GetUserByUserProviderKey(sl.UserProviderKey)?.FullName
            }).ToList();

            return Json(new
            {
                page,
                total = Math.Ceiling((double)count / rows),
                records = count,
                rows = rslt
            }, JsonRequestBehavior.AllowGet);
        }
    }
}
