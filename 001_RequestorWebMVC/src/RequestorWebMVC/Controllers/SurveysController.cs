/*
 * Builds and saves survey answers for a survey reached by a hash, and shows stored answers for
 * review. The GET Feedback action and Detail load a survey record (by hash or by record Id) and
 * its questions, then fetch each question's stored answer by user key and ticket id. They map
 * these into SurveyModel, including a row-by-column grid for matrix-checkbox questions. The POST
 * Feedback action turns the posted model back into answer entities, reloads the record by hash to
 * check whether it may still be edited, saves, and then redirects or shows a page as the survey is
 * configured. GetIcon streams a stored image, and Success shows a survey after it has been filled
 * in.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Handles Action Controls to manage survey users feedback
    /// </summary>
    public class SurveysController : Controller
    {
        #region Fields


        /// <summary>
        /// Iterface to the Survey Service
        /// </summary>
        private readonly ISurveyService _surveyService;

        #endregion



        #region ManageUsers
        /// <summary>
        /// Contructor
        /// </summary>
        /// <param name="surveyService">Service used to manage the surveys</param>
        public SurveysController(ISurveyService surveyService)
        {
            // The survey service is the only dependency; every action reads and writes through it.
            _surveyService = surveyService;
        }

        #endregion

        #region Feedback

        /// <summary>
        /// Display Survey Feedback
        /// </summary>
        /// <param name="id">Hash used to identificated the survey</param>
        /// <returns>View</returns>
        public ActionResult Feedback(string id)
        {
            //Get the Survey
            var surveyData = _surveyService.GetSurveyDataByHash(id);

            //Check if exists, otherwise show an exeption message
            if (surveyData == null|| surveyData.Survey.Disable)
            {
                // A missing or disabled survey gets a message and the view with no model, so the
                // view must cope with a null model.
                SharedStuff.ShowMessage(this, ControllerResources.SurveysController.TheSurveyDoesNotExist);

                // Returns here so that no question lookups are made for a survey that cannot be
                // shown.
                return View();
            }

            //Create the Model
            var model = new SurveyModel()
            {
                UserProviderKey = surveyData.UserProviderKey,
                TicketId = surveyData.TicketId,
                SurveyDataId = surveyData.Id,
                SurveyId = surveyData.SurveyId,
                Title = surveyData.Survey.Title,
                FooterText = surveyData.Survey.FooterText,
                IntroductoryText = surveyData.Survey.IntroductoryText,
                HasImage = surveyData.Survey.Image != null
            };

            //Iterate Questions
            foreach (var question in surveyData.Survey.SurveyQuestions.OrderBy(or => or.Index))
            {
                //Retreive the SurveyQuestionAnswer
                var surveyQuestionDtat = _surveyService.GetSurveyQuestionDataByUserAndId(question.Id, model.UserProviderKey, surveyData.TicketId);

                //Create the model
                var questionModel = new SurveyQuestionModel()
                {
                    Required = question.Required,
                    Id = question.Id,
                    Index = question.Index,
                    Type = question.Type,
                    DisplayType = question.DisplayType,
                    NumberOfStars = question.NumberOfStars,
                    SelectedNumberOfStars = surveyQuestionDtat?.NumberOfStars,
                    AnswerText = question.Type != SurveyQuestionTypeEnum.Radios
                        ? surveyQuestionDtat?.Text
                        : surveyQuestionDtat?.SurveyQuestionItemData?.FirstOrDefault()?.MyOwnTextAnswer,
                    QuestionText = question.QuestionText,
                    HelpText = question.HelpText,
                    SelectedId = question.Type != SurveyQuestionTypeEnum.Radios
                        ? null
                        : surveyQuestionDtat?.SurveyQuestionItemData?.FirstOrDefault()?.SurveyQuestionItemId,


                    //question items
                    QuestionItems = question.QuestionItems.Where(wh => !(wh.OwnAnswer&&(!wh.OwnAnswer||wh.IsSelected != true))).OrderBy(or => or.OwnAnswer).ThenBy(or => or.Index).Select(sl => new SurveyQuestionItemModel()
                    {
                        Text = sl.Text,
                        Id = sl.Id,
                        Index = sl.Index,
                        OwnAnswer = sl.OwnAnswer,
                        OwnAnswerIsSelected = sl.IsSelected,
                        MyText = surveyQuestionDtat?.SurveyQuestionItemData?.FirstOrDefault(fr => fr.SurveyQuestionItemId == sl.Id)?.MyOwnTextAnswer,
                        Selected = surveyQuestionDtat?.SurveyQuestionItemData?.Any(fr => fr.SurveyQuestionItemId == sl.Id) ?? false,
                        SelectedMatrixRadio = surveyQuestionDtat?.SurveyQuestionItemData?.FirstOrDefault(fr => fr.SurveyQuestionItemId == sl.Id)?.SurveyQuestionItemColumnId
                    }).ToList(),

                    //question item columns
                    QuestionItemColumns = question.QuestionItemColumns.OrderBy(or => or.Index).Select(sl => new SurveyQuestionItemColumnModel()
                    {
                        Text = sl.Text,
                        Id = sl.Id,
                        Index = sl.Index
                    }).ToList()
                };

                //Populate question items column checkboxes
                if (questionModel.Type == SurveyQuestionTypeEnum.MatrixCheckboxes)
                {
                    //Create containers
                    questionModel.MatrixIds = new SurveyMatrixCheckboxModel[questionModel.QuestionItems.Count][];
                    // One row per entry in QuestionItems, which is already filtered: own-answer
                    // items stay only when their IsSelected is true, and all other items stay.
                    // Own-answer items sort after the rest (false before true), then by Index. The
                    // rows therefore follow that filtered, sorted order, not the raw item list.
                    questionModel.SelectedMatrix = new bool[questionModel.QuestionItems.Count][];

                    //Iterate questionitem
                    int a = 0;
                    // Here a is the row index and matches the item's position in QuestionItems, so
                    // MatrixIds[a] and SelectedMatrix[a] describe the same item.
                    foreach (var questionitem in questionModel.QuestionItems)
                    {
                        //Iterate questionitemcolumns
                        questionModel.MatrixIds[a] = new SurveyMatrixCheckboxModel[questionModel.QuestionItemColumns.Count];
                        // The bool cells start false, so a cell with no stored answer stays
                        // unticked.
                        questionModel.SelectedMatrix[a] = new bool[questionModel.QuestionItemColumns.Count];

                        // Here b is the column index and follows QuestionItemColumns sorted by
                        // Index.
                        int b = 0;
                        // For example, 2 items and 3 columns give 6 cells, and each cell records
                        // the item Id and column Id it stands for. The POST action reads these
                        // pairs back.
                        foreach (var columnitem in questionModel.QuestionItemColumns)
                        {
                            //Populate container
                            questionModel.MatrixIds[a][b] = new SurveyMatrixCheckboxModel
                            {
                                QuestionId = questionitem.Id,
                                ColumnId = columnitem.Id
                            };

                            //Check if item was selected
                            if (surveyQuestionDtat != null &&
                                surveyQuestionDtat.SurveyQuestionItemData.Any())
                            {
                                // A cell is ticked when any stored row has the same item Id and
                                // column Id. For instance, a stored (item 7, column 12) ticks the
                                // cell whose row item is 7 and whose column is 12.
                                questionModel.SelectedMatrix[a][b] = surveyQuestionDtat.SurveyQuestionItemData.Any(
                                    an => an.SurveyQuestionItemId == questionitem.Id && an.SurveyQuestionItemColumnId == columnitem.Id);
                            }

                            //Increment
                            b++;
                        }

                        //Increment
                        a++;
                    }
                }
                

                //Add To parent model
                model.Questions.Add(questionModel);
            }

            //Indicate if the survey was completed
            if (surveyData.CompletedUtc.HasValue && !surveyData.Survey.CanUserEdit)
            {
                //Show a message
                SharedStuff.ShowMessage(this, ControllerResources.SurveysController.TheSurveyWasSaved, Requestor.Domain.Model.OperationMessages.MessageType.Success);

                // Set only when the survey is completed and CanUserEdit is false, so the view can
                // show the answers without offering a new submit. An editable survey that is
                // already completed still opens as a normal form with its saved answers.
                model.WasCompleted = true;
            }

            //Show the view
            return View(model);
        }


        /// <summary>
        /// User sent the form
        /// </summary>
        /// <param name="model">Model representing the survey</param>
        /// <param name="id">Hash used to identify the survey</param>
        /// <returns>View</returns>
        [System.Web.Mvc.HttpPost]
        public ActionResult Feedback(SurveyModel model, string id)
        {

            //Save the values
            var userData = new Requestor.Domain.Model.Entities.SurveyData()
            {
                Id = model.SurveyDataId
            };

            // Every posted question gives one SurveyQuestionData, whatever its type. Text and star
            // answers travel in Text and NumberOfStars, and item answers are added by the switch
            // below.
            foreach (var item in model.Questions)
            {
                // The list is created lazily on the first question, so a post with no questions
                // leaves SurveyQuestinData null.
                if (userData.SurveyQuestinData == null)
                {
                    userData.SurveyQuestinData = new System.Collections.Generic.List<Requestor.Domain.Model.Entities.SurveyQuestionData>();
                }

                // Links the answer to its question through the posted question Id. Stars and free
                // text are copied for every type and may be null.
                var questionAnswer = new Requestor.Domain.Model.Entities.SurveyQuestionData()
                {
                    NumberOfStars = item.SelectedNumberOfStars,
                    Text = item.AnswerText,
                    SurveyQuestionId = item.Id,
                };

                // Ensures the switch can add item answers without checking for null.
                if (questionAnswer.SurveyQuestionItemData == null)
                {
                    questionAnswer.SurveyQuestionItemData = new System.Collections.Generic.List<Requestor.Domain.Model.Entities.SurveyQuestionItemData>();
                }

                // Only the four choice types add item rows. Any other type keeps an empty item
                // list and relies on Text and NumberOfStars.
                switch (item.Type)
                {
                    // A single choice stores one item row. This is the same row the GET action
                    // reads with FirstOrDefault for SelectedId and AnswerText.
                    case SurveyQuestionTypeEnum.Radios:
                    {
                        // With no option chosen, no item row is stored, so GET later shows
                        // SelectedId as null.
                        if (item.SelectedId != null)
                        {
                            // AnswerText is stored both on the question and as the item's own
                            // text. GET reads it back from the item row for this type.
                            questionAnswer.SurveyQuestionItemData.Add(new Requestor.Domain.Model.Entities.SurveyQuestionItemData()
                            {
                                SurveyQuestionItemId = item.SelectedId.Value,
                                MyOwnTextAnswer = item.AnswerText
                            });
                        }

                        break;
                    }
                    // Multiple choice stores one row per ticked item, in the order the items were
                    // posted.
                    case SurveyQuestionTypeEnum.Checkboxes:
                    {
                            foreach (var wizardItem in item.QuestionItems.Where(wh => wh.Selected))
                            {
                                // MyText carries the typed text of an own-answer item and is null
                                // for ordinary items.
                                questionAnswer.SurveyQuestionItemData.Add(new Requestor.Domain.Model.Entities.SurveyQuestionItemData()
                                {
                                    SurveyQuestionItemId = wizardItem.Id,
                                    MyOwnTextAnswer = wizardItem.MyText
                                });
                            }
                        break;
                    }
                    // Matrix radios store at most one row per item: the item Id plus the chosen
                    // column Id.
                    case SurveyQuestionTypeEnum.MatrixRadios:
                        {
                            foreach (var wizardItem in item.QuestionItems)
                            {
                                // Rows with no column chosen are skipped, so unanswered rows leave
                                // nothing stored.
                                if (wizardItem.SelectedMatrixRadio != null)
                                {
                                    questionAnswer.SurveyQuestionItemData.Add(new Requestor.Domain.Model.Entities.SurveyQuestionItemData()
                                    {
                                        SurveyQuestionItemId = wizardItem.Id,
                                        SurveyQuestionItemColumnId = wizardItem.SelectedMatrixRadio.Value
                                    });
                                }
                            }
                            break;
                        }
                    // Walks the posted grid, which must have the same shape as the MatrixIds built
                    // by GET, because each ticked cell takes its ids from the matching MatrixIds
                    // cell.
                    case SurveyQuestionTypeEnum.MatrixCheckboxes:
                    {
                        // The row count comes from SelectedMatrix, so MatrixIds needs at least as
                        // many rows.
                        for (int a = 0; a < item.SelectedMatrix.Length; a++)
                        {
                            for (int b = 0; b < item.SelectedMatrix[a].Length; b++)
                            {
                                // Only ticked cells are stored; unticked cells leave no row.
                                if (item.SelectedMatrix[a][b])
                                {
                                    // Stores the item and column pair written into this cell when
                                    // the form was built.
                                    questionAnswer.SurveyQuestionItemData.Add(new Requestor.Domain.Model.Entities.SurveyQuestionItemData()
                                        {
                                            SurveyQuestionItemId = item.MatrixIds[a][b].QuestionId,
                                            SurveyQuestionItemColumnId = item.MatrixIds[a][b].ColumnId
                                        });
                                }
                            }
                        }
                        break;
                    }
                }

                //Add question
                userData.SurveyQuestinData.Add(questionAnswer);
            }

            //Get the latest data
            var surveyData = _surveyService.GetSurveyDataByHash(id);

            //Check if the survey was alreadyr completed
            if(surveyData.CompletedUtc.HasValue&&!surveyData.Survey.CanUserEdit)
            {
                //Show a message
                SharedStuff.ShowMessage(this, ControllerResources.SurveysController.TheSurveyWasSaved);

                // Nothing is saved in this case. The redirect goes back to GET Feedback with the
                // same hash, and that action shows the completed state.
                return RedirectToAction("Feedback", new { id });
            }

            //Save data
            userData.Id = surveyData.Id;
            // The Id was replaced just above with the record loaded by hash, so the record saved
            // is chosen by the hash and not by the posted SurveyDataId.
            _surveyService.SaveData(userData);

            //Redirect to main site
            var survey = _surveyService.GetSurvey(surveyData.SurveyId);

            //Check if redirect is configured
            if (survey.CanRedirectToUrl)
            {
                // An external redirect wins over the success page when both are configured.
                return Redirect(survey.RedirectToUrl);
            }

            // The success page is keyed by the survey's Id, not by the per-user record Id.
            if (survey.DisplayTextAfterFilling)
            {
                //Show success page
                return RedirectToAction("Success", new { id = surveyData.SurveyId });
            }

            // With neither option set, the Feedback view is shown again without a model.
            return View();

        }

        /// <summary>
        /// Shows a page indicating that the survey was completed
        /// </summary>
        /// <param name="id">ID Of the Survey</param>
        /// <returns>Survey Displayed to Users</returns>
        public ActionResult Success(int id)
        {
            //Get the survey
            var dataModel = _surveyService.GetSurvey(id);

            // Passes the survey entity to the view as it is, with no view model.
            return View(dataModel);
        }

        /// <summary>
        /// Gets the Icon of the Survey
        /// </summary>
        /// <param name="id">Id of the item</param>
        /// <returns>File Containing the Icon</returns>
        public FileResult GetIcon(int id)
        {
            //Get the image
            var result = _surveyService.GetPhoto(id, out ImageFormat format);

            //Check if the result is null
            if (result != null)
            {
                // The content type comes from the format name in lower case; for example
                // ImageFormat.Png gives "image/png". The byte array is wrapped in a MemoryStream
                // that FileStreamResult writes out.
                return new FileStreamResult(new MemoryStream(result), $"image/{format.ToString().ToLower()}");
            }

            // With no stored image the action returns null and sends no file.
            return null;
        }

        /// <summary>
        /// Views the Fields of Completed surveys
        /// </summary>
        /// <param name="id">Id of the SurveyData</param>
        /// <returns>Validates a completed survey</returns>
        public ActionResult Detail(int id)
        {
            //Get the Survey
            var surveyData = _surveyService.GetSurveyDataBy(id);

            //Create the Model
            var model = new SurveyModel()
            {
                UserProviderKey = surveyData.UserProviderKey,
                TicketId = surveyData.TicketId,
                SurveyDataId = surveyData.Id,
                SurveyId = surveyData.SurveyId,
                Title = surveyData.Survey.Title,
                FooterText = surveyData.Survey.FooterText,
                IntroductoryText = surveyData.Survey.IntroductoryText,
                HasImage = surveyData.Survey.Image != null
            };

            //Iterate Questions
            foreach (var question in surveyData.Survey.SurveyQuestions.OrderBy(or => or.Index))
            {
                //Retreive the SurveyQuestionAnswer
                var surveyQuestionData = _surveyService.GetSurveyQuestionDataByUserAndId(question.Id, model.UserProviderKey, surveyData.TicketId);

                //Create the model
                var questionModel = new SurveyQuestionModel()
                {
                    Required = question.Required,
                    Id = question.Id,
                    Index = question.Index,
                    Type = question.Type,
                    DisplayType = question.DisplayType,
                    NumberOfStars = question.NumberOfStars,
                    SelectedNumberOfStars = surveyQuestionData?.NumberOfStars,
                    AnswerText = question.Type != SurveyQuestionTypeEnum.Radios
                        ? surveyQuestionData?.Text
                        : surveyQuestionData?.SurveyQuestionItemData?.FirstOrDefault()?.MyOwnTextAnswer,
                    QuestionText = question.QuestionText,
                    HelpText = question.HelpText,
                    SelectedId = question.Type != SurveyQuestionTypeEnum.Radios
                        ? null
                        : surveyQuestionData?.SurveyQuestionItemData?.FirstOrDefault()?.SurveyQuestionItemId,


                    //question items
                    QuestionItems = question.QuestionItems.Where(wh => !(wh.OwnAnswer&&(!wh.OwnAnswer||wh.IsSelected != true))).OrderBy(or => or.OwnAnswer).ThenBy(or => or.Index).Select(sl => new SurveyQuestionItemModel()
                    {
                        Text = sl.Text,
                        Id = sl.Id,
                        Index = sl.Index,
                        OwnAnswer = sl.OwnAnswer,
                        OwnAnswerIsSelected = sl.IsSelected,
                        MyText = surveyQuestionData?.SurveyQuestionItemData?.FirstOrDefault(fr => fr.SurveyQuestionItemId == sl.Id)?.MyOwnTextAnswer,
                        Selected = surveyQuestionData?.SurveyQuestionItemData?.Any(fr => fr.SurveyQuestionItemId == sl.Id) ?? false,
                        SelectedMatrixRadio = surveyQuestionData?.SurveyQuestionItemData?.FirstOrDefault(fr => fr.SurveyQuestionItemId == sl.Id)?.SurveyQuestionItemColumnId
                    }).ToList(),

                    //question item columns
                    QuestionItemColumns = question.QuestionItemColumns.OrderBy(or => or.Index).Select(sl => new SurveyQuestionItemColumnModel()
                    {
                        Text = sl.Text,
                        Id = sl.Id,
                        Index = sl.Index
                    }).ToList()
                };

                //Populate question items column checkboxes
                if (questionModel.Type == SurveyQuestionTypeEnum.MatrixCheckboxes)
                {
                    //Create containers
                    questionModel.MatrixIds = new SurveyMatrixCheckboxModel[questionModel.QuestionItems.Count][];
                    // Detail builds the same grid as GET Feedback, with one row per filtered,
                    // sorted item. Unlike Feedback, it has no disabled or completed checks and
                    // sets no message, and it finds the record by its Id rather than by hash.
                    questionModel.SelectedMatrix = new bool[questionModel.QuestionItems.Count][];

                    //Iterate questionitem
                    int a = 0;
                    // The row index a keeps MatrixIds and SelectedMatrix aligned with
                    // QuestionItems.
                    foreach (var questionitem in questionModel.QuestionItems)
                    {
                        //Iterate questionitemcolumns
                        questionModel.MatrixIds[a] = new SurveyMatrixCheckboxModel[questionModel.QuestionItemColumns.Count];
                        // Cells default to false when no stored answer matches.
                        questionModel.SelectedMatrix[a] = new bool[questionModel.QuestionItemColumns.Count];

                        // The column index b follows QuestionItemColumns sorted by Index.
                        int b = 0;
                        // Each cell pairs the row's item Id with the column's Id, as in Feedback.
                        foreach (var columnitem in questionModel.QuestionItemColumns)
                        {
                            //Populate container
                            questionModel.MatrixIds[a][b] = new SurveyMatrixCheckboxModel
                            {
                                QuestionId = questionitem.Id,
                                ColumnId = columnitem.Id
                            };

                            //Check if item was selected
                            if (surveyQuestionData != null &&
                                surveyQuestionData.SurveyQuestionItemData.Any())
                            {
                                // A cell is ticked when a stored row matches both its item Id and
                                // its column Id.
                                questionModel.SelectedMatrix[a][b] = surveyQuestionData.SurveyQuestionItemData.Any(
                                    an => an.SurveyQuestionItemId == questionitem.Id && an.SurveyQuestionItemColumnId == columnitem.Id);
                            }

                            //Increment
                            b++;
                        }

                        //Increment
                        a++;
                    }
                }


                //Add To parent model
                model.Questions.Add(questionModel);
            }

            // The model is the same as in Feedback, but WasCompleted is never set here.
            return View(model);
        }


        #endregion

    }
}
