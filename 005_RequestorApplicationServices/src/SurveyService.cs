using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class SurveyService : ISurveyService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISurveyRepository _surveyRepository;
        private readonly ISurveyQuestionRepository _surveyQuestionRepository;
        private readonly ISurveyQuestionItemRepository _surveyAnswerRepository;
        private readonly ISurveyQuestionItemColumnRepository _surveyMatrixValueRepository;
        private readonly IServiceRepository _serviceRepository;
        private readonly ISurveyDataRepository _surveyDataRepository;
        private readonly ITicketRepository _ticketRepository;
        private readonly IEmailQueueService _emailQueueService;
        private readonly ISurveyQuestionDataRepository _surveyQuestionDataRepository;
        private readonly ISurveyQuestionItemColumnRepository _surveyQuestionItemColumnRepository;
        private readonly ISurveyQuestionItemDataRepository _surveyQuestionItemDataRepository;

        public SurveyService(IUnitOfWork unitOfWork, ISurveyRepository surveyRepository, ISurveyQuestionRepository surveyQuestionRepository, ISurveyQuestionItemRepository surveyAnswerRepository, ISurveyQuestionItemColumnRepository surveyMatrixValueRepository, IServiceRepository serviceRepository, ISurveyDataRepository surveyDataRepository, ITicketRepository ticketRepository, IEmailQueueService emailQueueService, ISurveyQuestionDataRepository surveyQuestionDataRepository, ISurveyQuestionItemColumnRepository surveyQuestiontItemColumnRepository, ISurveyQuestionItemDataRepository surveyQuestionItemDataRepository)
        {
            _unitOfWork = unitOfWork;
            _surveyRepository = surveyRepository;
            _surveyQuestionRepository = surveyQuestionRepository;
            _surveyAnswerRepository = surveyAnswerRepository;
            _surveyMatrixValueRepository = surveyMatrixValueRepository;
            _serviceRepository = serviceRepository;
            _surveyDataRepository = surveyDataRepository;
            _ticketRepository = ticketRepository;
            _emailQueueService = emailQueueService;
            _surveyQuestionDataRepository = surveyQuestionDataRepository;
            _surveyQuestionItemColumnRepository = surveyQuestiontItemColumnRepository;
            _surveyQuestionItemDataRepository = surveyQuestionItemDataRepository;
        }

        /// <summary>
        /// Basic query with all entities
        /// </summary>
        public IQueryable<Survey> All()
        {
            return _surveyRepository.Query();
        }

        /// <summary>
        /// Creates new survey with defautl name
        /// </summary>
        /// <returns>Id of the created survey</returns>
        public int NewSurvey(string name, SurveyTypeEnum type)
        {
            var newSurvey = new Survey
            {
                Name = name,
                Type = type,
                Title = Localization.SurveyName,
                NotificationSubject = Localization.SurveySubject,
                NotificationTextInHtml = Localization.SurveyBody ,
                DisplayTextAfterFilling = true,
                TextAfterFilling = Localization.ThankYouForCompletingTheSurvey,
            };
            _surveyRepository.Insert(newSurvey);
            _unitOfWork.SaveChanges();
            // Every new survey starts with one Radios question so the editor has
            // something to show; the survey is saved first because the question needs its Id.
            AddSurveyField(newSurvey.Id, SurveyQuestionTypeEnum.Radios);
            return newSurvey.Id;
        }

        /// <summary>
        /// Adds new field into the survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <returns>Created field</returns>
        public SurveyQuestion AddSurveyField(int id, SurveyQuestionTypeEnum type)
        {
            var field = new SurveyQuestion
            {
                SurveyId = id,
                Type = type,
                Index = MaxIndex(id),
               
            };

            switch (type)
            {
                case SurveyQuestionTypeEnum.DropdownList:
                    field.DisplayType = SurveyDisplayEnum.List;
                    break;

                case SurveyQuestionTypeEnum.Radios:
                case SurveyQuestionTypeEnum.Checkboxes:
                    field.QuestionItems = new List<SurveyQuestionItem>();
                    field.QuestionItems.Add(new SurveyQuestionItem() { Text = Localization.Answer1 });
                    field.QuestionItems.Add(new SurveyQuestionItem() { Text = Localization.Answer2 });
                    field.QuestionItems.Add(new SurveyQuestionItem() { Text = Localization.Answer3 });
                    // The fourth item is the free-text answer and starts preselected.
                    field.QuestionItems.Add(new SurveyQuestionItem()
                    {
                        Text = Localization.CustomAnswer,
                        OwnAnswer = true,
                        IsSelected = true
                    });
                    // Checkboxes and Radios questions still get one placeholder column so
                    // each item answer can point at a column; SaveData falls back to the
                    // question's first column when none is given.
                    field.QuestionItemColumns = new List<SurveyQuestionItemColumn>();
                    field.QuestionItemColumns.Add(new SurveyQuestionItemColumn()
                    {
                        Text = "ONLY FOR RELATIONSHIPS",
                    });
                    field.DisplayType = SurveyDisplayEnum.MoreLines;
                    break;
                case SurveyQuestionTypeEnum.Stars:
                    field.NumberOfStars = 5;
                    break;
                // Matrix questions start with three columns and three rows so the grid renders at
                // once.
                case SurveyQuestionTypeEnum.MatrixRadios:
                case SurveyQuestionTypeEnum.MatrixCheckboxes:
                    field.QuestionItemColumns = new List<SurveyQuestionItemColumn>();
                    field.QuestionItemColumns.Add(new SurveyQuestionItemColumn()
                    {
                        Text = "1",
                    });
                    field.QuestionItemColumns.Add(new SurveyQuestionItemColumn()
                    {
                        Text = "2",
                    });
                    field.QuestionItemColumns.Add(new SurveyQuestionItemColumn()
                    {
                        Text = "3",
                    });
                     field.QuestionItems = new List<SurveyQuestionItem>();
                    field.QuestionItems.Add(new SurveyQuestionItem() { Text = Localization.Answer1 });
                    field.QuestionItems.Add(new SurveyQuestionItem() { Text = Localization.Answer2 });
                    field.QuestionItems.Add(new SurveyQuestionItem() { Text = Localization.Answer3 });
                    break;
            }

            _surveyQuestionRepository.Insert(field);
            _unitOfWork.SaveChanges();
            return field;
        }

        /// <summary>
        /// Clone field
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="surveyFieldId">Id of the field for cloning</param>
        /// <returns>New clonned field</returns>
        public SurveyQuestion CloneSurveyField(int id, int surveyFieldId)
        {
            // Returns null when the source question does not exist.
            var field = _surveyQuestionRepository.Query().FirstOrDefault(fr => fr.Id == surveyFieldId);
            if (field != null)
            {
                var newField = new SurveyQuestion()
                {
                    QuestionItems = field.QuestionItems.Select(sl => new SurveyQuestionItem()
                    {
                        SurveyFieldId = sl.SurveyFieldId,
                        Text = sl.Text,
                        Index = sl.Index,
                        OwnAnswer = sl.OwnAnswer,
                        IsSelected = sl.IsSelected
                    }).ToList(),
                    DisplayType = field.DisplayType,
                    HelpText = field.HelpText,
                    Index = MaxIndex(id),
                    QuestionItemColumns = field.QuestionItemColumns.Select(sl => new SurveyQuestionItemColumn()
                    {
                        SurveyQuestionId = sl.SurveyQuestionId,
                        Text = sl.Text,
                        Index = sl.Index
                    }).ToList(),
                    NumberOfStars = field.NumberOfStars,
                    QuestionText = field.QuestionText,
                    Type = field.Type,
                    Required = field.Required,
                    SurveyId = field.SurveyId
                };
                _surveyQuestionRepository.Insert(newField);
                _unitOfWork.SaveChanges();
                return newField;
            }
            return null;
        }

        /// <summary>
        /// Gets survey 
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <returns>Survey with all related entities</returns>
        public Survey Get(int id)
        {
            return _surveyRepository.Get(id);
        }

        /// <summary>
        /// Saving the setting for survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="enable">Parmater for survey state</param>
        /// <param name="canSendManually">Parmater for survey sending manually</param>
        /// <param name="canSendSurveyAutomatically">Parmater for survey sending automaticaly</param>
        /// <param name="sendAfterClosureHours">Parmater for survey sending after closure hours</param>
        /// <param name="sendAfterClosureHoursMax">Parmater for survey sending after closure hours max</param>
        /// <param name="canUserEdit">Parmater for survey editing</param>
        /// <param name="notificationSubject">Parmater for notification email subject</param>
        /// <param name="notificationTextInHtml">Parmater for notification email body</param>
        /// <param name="canRedirectToUrl">Parmater for redirecting after filling</param>
        /// <param name="redirectToUrl">Parmater for redirect URL</param>
        /// <param name="sendAfterReopen">Parmater for sending after reopen</param>
        /// <param name="services">Services, that can the survey use</param>
        public void SaveSettings(int id, bool enable, bool canSendManually, bool canSendSurveyAutomatically,
            int sendAfterClosureHours, int? sendAfterClosureHoursMax, bool canUserEdit, string notificationSubject,
            string notificationTextInHtml, bool canRedirectToUrl, string redirectToUrl, bool sendAfterReopen,
            bool displayTextAfterFilling, string textAfterFilling, List<int> services)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            if (survey != null)
            {
                survey.CanRedirectToUrl = canRedirectToUrl;
                survey.CanSendManually = canSendManually;
                survey.CanSendSurveyAutomatically = canSendSurveyAutomatically;
                survey.CanUserEdit = canUserEdit;
                // The entity stores the opposite flag, so enable is inverted here.
                survey.Disable = !enable;
                survey.DisplayTextAfterFilling = displayTextAfterFilling;
                survey.TextAfterFilling = textAfterFilling;
                survey.NotificationSubject = notificationSubject;
                survey.NotificationTextInHtml = notificationTextInHtml;
                survey.RedirectToUrl = redirectToUrl;
                survey.SendAfterClosureHours = sendAfterClosureHours;
                survey.SendAfterReopen = sendAfterReopen;
                // The service list is replaced as a whole; an empty list leaves the survey open to
                // every service.
                survey.Services.Clear();
                survey.Services = _serviceRepository.Query().Where(wh => services.Contains(wh.Id)).ToList();
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Saving title inside the survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="title">New title</param>
        public void SaveTitle(int id, string title)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            if (survey != null)
            {
                survey.Title = title;
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Saving introductoryText inside the survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="introductoryText">New introductoryText</param>
        public void SaveIntroductoryText(int id, string introductoryText)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            if (survey != null)
            {
                survey.IntroductoryText = introductoryText;
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Saving footerText inside the survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="footerText">New footerText</param>
        public void SaveFooterText(int id, string footerText)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            if (survey != null)
            {
                survey.FooterText = footerText;
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Saving question inside the survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="field">New question</param>
        public void SaveQuestion(int id, SurveyQuestion field)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            if (survey != null)
            {
                var question = _surveyQuestionRepository.Query().FirstOrDefault(fr => fr.Id == field.Id);
                if (question != null)
                {
                    question.QuestionText = field.QuestionText;
                    question.HelpText = field.HelpText;
                    question.Index = field.Index;
                    question.Required = field.Required;
                    question.NumberOfStars = field.NumberOfStars;
                    question.DisplayType = field.DisplayType;

                    // An empty or null item list leaves the stored items untouched rather than
                    // deleting them all.
                    if (field.QuestionItems != null && field.QuestionItems.Any())
                    {
                        //delete old
                        var oldAnswers = question.QuestionItems.Select(sl => sl.Id)
                            .Except(field.QuestionItems.Where(wh => wh.Id != 0).Select(sl => sl.Id)).ToList();
                        if (oldAnswers != null)
                        {
                            foreach (var old in oldAnswers)
                            {
                                _surveyAnswerRepository.Delete(old);
                            }
                        }

                        //edit and insert answers
                        foreach (var answer in field.QuestionItems)
                        {
                            // Id 0 never matches, so every item without an Id is added as a new
                            // row.
                            var oldAnswer =
                                question.QuestionItems.FirstOrDefault(fr => fr.Id == answer.Id && answer.Id != 0);
                            if (oldAnswer != null)
                            {
                                oldAnswer.Text = answer.Text;
                                oldAnswer.Index = answer.Index;
                                oldAnswer.OwnAnswer = answer.OwnAnswer;
                                oldAnswer.IsSelected = answer.IsSelected;
                            }
                            else
                            {
                                question.QuestionItems.Add(new SurveyQuestionItem()
                                {
                                    SurveyFieldId = question.Id,
                                    Text = answer.Text,
                                    Index = answer.Index,
                                    OwnAnswer = answer.OwnAnswer,
                                    IsSelected = answer.IsSelected
                                });
                            }
                        }
                    }

                    // Columns follow the same rule as items: an empty list keeps the stored
                    // columns, missing Ids are deleted, Id 0 is inserted.
                    if (field.QuestionItemColumns != null && field.QuestionItemColumns.Any())
                    {
                        var oldValues = question.QuestionItemColumns.Select(sl => sl.Id)
                            .Except(field.QuestionItemColumns.Where(wh => wh.Id != 0).Select(sl => sl.Id)).ToList();
                        if (oldValues != null)
                        {
                            foreach (var old in oldValues)
                            {
                                _surveyMatrixValueRepository.Delete(old);
                            }
                        }

                        foreach (var value in field.QuestionItemColumns)
                        {
                            var oldValue =
                                question.QuestionItemColumns.FirstOrDefault(fr => fr.Id == value.Id && value.Id != 0);
                            if (oldValue != null)
                            {
                                oldValue.Text = value.Text;
                                oldValue.Index = value.Index;
                            }
                            else
                            {
                                question.QuestionItemColumns.Add(new SurveyQuestionItemColumn()
                                {
                                    SurveyQuestionId = question.Id,
                                    Text = value.Text,
                                    Index = value.Index,
                                });
                            }
                        }
                    }

                    // Restores the placeholder column if the edit left a Checkboxes or
                    // Radios question without any, since answers rely on one existing.
                    if (question.Type == SurveyQuestionTypeEnum.Checkboxes ||
                        question.Type == SurveyQuestionTypeEnum.Radios)
                    {
                        if (!question.QuestionItemColumns.Any())
                        {
                            question.QuestionItemColumns.Add(new SurveyQuestionItemColumn()
                            {
                                Index = 0,
                                SurveyQuestionId = question.Id,
                                Text = "ONLY FOR RELATIONSHIPS",
                            });
                        }
                    }
                }

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Calculates the highest index
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <returns>Max index</returns>
        private int MaxIndex(int id)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            if (survey != null && survey.SurveyQuestions != null && survey.SurveyQuestions.Any())
            {
                // Next index is one past the highest, e.g. questions at 0, 1 and 4 give 5, so gaps
                // are kept rather than filled.
                return survey.SurveyQuestions.Max(mx => mx.Index) + 1;
            }

            return 0;
        }

        /// <summary>
        /// Update survey's icon
        /// </summary>
        /// <param name="id">Id of the  survey</param>
        /// <param name="thumbnail">Icon</param>
        /// <param name="imageFormat">Image format</param>
        public void UpdatePhoto(int id, Image thumbnail, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            _surveyRepository.UpdatePhoto(id, ImageUtils.ConvertImageToByteArray(thumbnail, imageFormat));
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Gets survey's icon
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="imageFormat">Image format</param>
        /// <returns>Icon in byte array</returns>
        public byte[] GetPhoto(int id, out System.Drawing.Imaging.ImageFormat imageFormat)
        {
            var fileData = _surveyRepository.GetPhoto(id);
            // The format is always reported as JPEG whatever was stored.
            imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            return fileData;
        }

        /// <summary>
        /// Deletes survey's icon
        /// </summary>
        /// <param name="id">Id of the survey</param>
        public void DeleteIcon(int id)
        {
            var fr = _surveyRepository.Get(id);
            fr.Image = null;
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Gets all surveys for manual sending in ticket
        /// </summary>
        /// <param name="serviceId">Serviceid of the ticket</param>
        /// <param name="submitterProviderKey">Provider key of the user</param>
        /// <param name="ticketId">Id of the ticket</param>
        /// <returns>List of all surveys</returns>
        public List<SurveyWithInformationAboutSending> AllForManualSend(int? serviceId, string submitterProviderKey,
            int ticketId)
        {
            // Same service rule as automatic sending: an empty service list means the survey fits
            // any ticket.
            return _surveyRepository.Query().Where(wh =>
                    wh.CanSendManually && (!wh.Services.Any() || wh.Services.Any(an => an.Id == serviceId)))
                .Select(sl => new SurveyWithInformationAboutSending
                {
                    Id = sl.Id,
                    Name = sl.Name,
                    WasSendForUser = sl.SurveyData.Any(an =>
                        an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId)
                }).ToList();
        }

        /// <summary>
        /// Gets all surveys for ticket
        /// </summary>
        /// <param name="ticketId">Id of the ticket</param>
        /// <returns>List of all surveys</returns>
        public List<SurveyWithInformationAboutSending> AllForTicket(int ticketId)
        {
            var ticket = _ticketRepository.Get(ticketId);
            return _surveyDataRepository.Query().Where(wh => wh.TicketId == ticketId).Select(sl => new
                SurveyWithInformationAboutSending()
            {
                Id = sl.SurveyId,
                Name = sl.Survey.Name,
                UrlHash = sl.UrlHash,
                IsCompleted = sl.IsCompleted,
                SubmitterProviderKey = ticket.SubmitterKey,
                SurveyDataId = sl.Id
            }).ToList();
        }

        /// <summary>
        /// Data for new survey data in ticket
        /// </summary>
        /// <param name="surveyId">Id of the survey</param>
        /// <param name="ticketId">Id of the ticket</param>
        /// <param name="submitterProviderKey">Provider key of the user</param>
        /// <returns>Survey Model</returns>
        public SurveyWithInformationAboutSending DataForNewSurveyToTicket(int surveyId, int ticketId,
            string submitterProviderKey)
        {
            return _surveyRepository.Query().Where(wh => wh.Id == surveyId).Select(sl =>
                new SurveyWithInformationAboutSending()
                {
                    Id = sl.Id,
                    Name = sl.Name,
                    SubmitterProviderKey = submitterProviderKey,
                    UrlHash = sl.SurveyData.Any(an =>
                        an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId)
                        ? sl.SurveyData.FirstOrDefault(an =>
                                an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId)
                            .UrlHash
                        : "",
                    IsCompleted = sl.SurveyData.Any(an =>
                        an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId && an.IsCompleted),
                    WasSendForUser = sl.SurveyData.Any(an =>
                        an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId),
                    SurveyDataId = sl.SurveyData.Any(an =>
                        an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId)
                        ? (int?)sl.SurveyData.FirstOrDefault(an =>
                            an.UserProviderKey == submitterProviderKey && an.TicketId == ticketId).Id
                        : null
                }).FirstOrDefault();
        }

        /// <summary>
        /// Add surveys for ticket
        /// </summary>
        /// <param name="serviceId">ServiceId of the ticket</param>
        /// <param name="ticketId">Id of the ticket</param>
        /// <param name="url">Application URL</param>
        public void AddSurveys(int? serviceId, int ticketId, string url)
        {
            // A survey with no services attached applies to every service; otherwise the ticket's
            // service must be among them.
            var surveys = _surveyRepository.Query().Where(wh =>
                wh.Disable == false && wh.CanSendSurveyAutomatically &&
                (!wh.Services.Any() || wh.Services.Any(an => an.Id == serviceId))).ToList();

            foreach (var survey in surveys)
            {
                var surveyData = AddSurveyData(survey, ticketId);
                // SendAfterClosureHours of zero means send now; any other value leaves
                // EmailWasSent false so SendSurveyEmails picks the record up later.
                if (survey.CanSendSurveyAutomatically && survey.SendAfterClosureHours == 0)
                {
                    SendSurvey(surveyData, url);
                }
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Add specific survey for ticket
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="ticketId">Id of the ticket</param>
        /// <param name="url">Application URL</param>
        public void AddSurveyForce(int id, int ticketId, string url)
        {
            var survey = _surveyRepository.Get(id);
            // A survey that does not allow manual sending is silently ignored; no record is
            // created and no mail is queued.
            if (survey.CanSendManually)
            {
                var surveyData = AddSurveyData(survey, ticketId);
                SendSurvey(surveyData, url);
            }
        }

        /// <summary>
        /// Add sutvey data
        /// </summary>
        /// <param name="survey">Dataset of the survey</param>
        /// <param name="ticketId">Id of the ticket</param>
        private SurveyData AddSurveyData(Survey survey, int ticketId)
        {
            var ticket = _ticketRepository.Get(ticketId);

            // Reuses an existing record for the same survey, ticket and submitter, so sending a
            // survey again for that triple never creates a second row or a new link.
            var data = _surveyDataRepository.Query().FirstOrDefault(fr =>
                fr.SurveyId == survey.Id && fr.TicketId == ticketId && fr.UserProviderKey == ticket.SubmitterKey);

            if (data == null)
            {
                var hash = Guid.NewGuid().ToString();
                // Loops until no stored SurveyData already uses the hash, since the hash is the
                // public feedback link and must resolve to exactly one record.
                while (_surveyDataRepository.Query().Any(an => an.UrlHash == hash))
                {
                    hash = Guid.NewGuid().ToString();
                }

                data = new SurveyData()
                {
                    SurveyId = survey.Id,
                    TicketId = ticketId,
                    UserProviderKey = ticket.SubmitterKey,
                    UrlHash = hash,
                    CreatedUtc = DateTime.UtcNow
                };

                _surveyDataRepository.Insert(data);
                // Saves at once so the new record gets its Id and is visible to the uniqueness
                // check on the next call within the same request.
                _unitOfWork.SaveChanges();
            }

            return data;
        }

        /// <summary>
        /// Send survey on email
        /// </summary>
        /// <param name="surveyData">Sent ticket</param>
        /// <param name="url">Application URL</param>
        private void SendSurvey(SurveyData surveyData, string url)
        {
            var ticket = _ticketRepository.Get(surveyData.TicketId);
            var user = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);
            // Without a user or an email address nothing is queued and EmailWasSent stays false,
            // so the record is tried again on every later SendSurveyEmails run.
            if (user != null && !string.IsNullOrEmpty(user.User.Email))
            {
                // Placeholders are replaced in both subject and body; %SURVEY_LINK% is built from
                // the application URL plus /Surveys/Feedback/ and the record's hash.
                _emailQueueService.Insert(
                    surveyData.Survey.NotificationSubject.Replace("%TICKET_SUBJECT%", ticket.Subject)
                        .Replace("%TICKET_ID%", ticket.TicketREF),
                    surveyData.Survey.NotificationTextInHtml.Replace("%TICKET_SUBJECT%", ticket.Subject)
                        .Replace("%TICKET_ID%", ticket.TicketREF)
                        .Replace("%SURVEY_LINK%", url + "/Surveys/Feedback/" + surveyData.UrlHash),
                    true, user.User.Email, user.FullName);
                // Marked only after queuing succeeds, which is what keeps SendSurveyEmails from
                // sending the same record twice.
                surveyData.EmailWasSent = true;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Gets survey data entity
        /// </summary>
        /// <param name="hash">Url hash of the survey data</param>
        /// <returns>Survey data</returns>
        public SurveyData GetSurveyDataByHash(string hash)
        {
            return _surveyDataRepository.Query().FirstOrDefault(fr => fr.UrlHash == hash);
        }

        /// <summary>
        /// Gets survey data
        /// </summary>
        /// <param name="questionId">Id of the question data</param>
        /// <param name="userProviderKey">Key of the user</param>
        /// <returns>Survey question data</returns>
        public SurveyQuestionData GetSurveyQuestionDataByUserAndId(int questionId, string userProviderKey)
        {
            return _surveyQuestionDataRepository.Query()
                .FirstOrDefault(fr =>
                    fr.SurveyQuestionId == questionId &&
                    fr.SurveyData.UserProviderKey == userProviderKey);
        }

        /// <summary>
        /// Gets survey data
        /// </summary>
        /// <param name="questionId">Id of the question data</param>
        /// <param name="userProviderKey">Key of the user</param>
        /// <param name="ticketId">Id of the ticket</param>
        /// <returns>Survey question data</returns>
        public SurveyQuestionData GetSurveyQuestionDataByUserAndId(int questionId, string userProviderKey, int ticketId)
        {
            return _surveyQuestionDataRepository.Query()
                .FirstOrDefault(fr =>
                    fr.SurveyQuestionId == questionId &&
                    fr.SurveyData.UserProviderKey == userProviderKey && fr.SurveyData.TicketId == ticketId);
        }

        /// <summary>
        /// Save data
        /// </summary>
        /// <param name="data">All data for save</param>
        public void SaveData(SurveyData data)
        {
            // Completing a survey a second time overwrites the earlier answers and moves
            // CompletedUtc to now.
            var dt = _surveyDataRepository.Get(data.Id);
            dt.CompletedUtc = DateTime.UtcNow;
            dt.IsCompleted = true;
            foreach (var question in data.SurveyQuestinData)
            {
                var questionField = new SurveyQuestionData();
                // An answer for a question already stored is updated in place; otherwise a fresh
                // SurveyQuestionData is filled and added at the end.
                if (dt.SurveyQuestinData != null &&
                    dt.SurveyQuestinData.Any(an => an.SurveyQuestionId == question.SurveyQuestionId))
                {
                    questionField = dt.SurveyQuestinData.FirstOrDefault(fr =>
                        fr.SurveyQuestionId == question.SurveyQuestionId);
                }

                questionField.NumberOfStars = question.NumberOfStars;
                questionField.Text = question.Text;
                questionField.SurveyQuestionId = question.SurveyQuestionId;
                // Old item answers are cleared before the new set replaces them, so an answer
                // never mixes selections from two submissions.
                if (questionField.SurveyQuestionItemData != null)
                {
                    questionField.SurveyQuestionItemData.Clear();
                }

                questionField.SurveyQuestionItemData = question.SurveyQuestionItemData?.Select(sl =>
                    new SurveyQuestionItemData()
                    {
                        SurveyDataId = data.Id,
                        SurveyQuestionId = question.SurveyQuestionId,
                        SurveyQuestionItemId = sl.SurveyQuestionItemId,
                        MyOwnTextAnswer = sl.MyOwnTextAnswer,
                        SurveyQuestionItemColumnId = sl.SurveyQuestionItemColumnId == 0
                            ? _surveyQuestionItemColumnRepository.Query().FirstOrDefault(fr =>
                                fr.SurveyQuestionId == question.SurveyQuestionId).Id
                            : sl.SurveyQuestionItemColumnId
                    }).ToList();

                // Adds the row only when this question had no stored answer.
                if ((dt.SurveyQuestinData == null || !dt.SurveyQuestinData.Any()) ||
                    !dt.SurveyQuestinData.Any(an => an.SurveyQuestionId == question.SurveyQuestionId))
                {
                    dt.SurveyQuestinData.Add(questionField);
                }
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Gets queryable data for survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <returns>Survey data queryable</returns>
        public IQueryable<SurveyData> SurveyDataBySurveyId(int id)
        {
            return _surveyDataRepository.Query().Where(sq => sq.SurveyId == id);
        }

        /// <summary>
        /// Count of survey data
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <returns>Count of survey datas</returns>
        public int SurveyDataCountForSurveyId(int id)
        {
            return _surveyDataRepository.Query().Count(cn => cn.SurveyId == id);
        }

        /// <summary>
        /// Gets survey
        /// </summary>
        /// <param name="surveyId">Id of the survey</param>
        /// <returns>Survey model</returns>
        public Survey GetSurvey(int surveyId)
        {
            return _surveyRepository.Get(surveyId);
        }

        /// <summary>
        /// Gets survey data
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="userProviderKey">Provider key of the user</param>
        /// <returns>Survey data</returns>
        public SurveyData GetSurveyDataBy(int id, string userProviderKey)
        {
            return _surveyDataRepository.Query()
                .FirstOrDefault(
                    fr => fr.SurveyId == id && fr.UserProviderKey == userProviderKey);
        }

        /// <summary>
        /// Gets survey data
        /// </summary>
        /// <param name="id">Id of the data</param>
        /// <returns>Survey data</returns>
        public SurveyData GetSurveyDataBy(int id)
        {
            return _surveyDataRepository.Query().FirstOrDefault(fr => fr.Id == id);
        }

        /// <summary>
        /// Permanent delete of question
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="questionId">Id of the questin</param>
        public void DeleteQuestion(int id, int questionId)
        {
            var question = _surveyQuestionRepository.Query().FirstOrDefault(fr => fr.Id == questionId && fr.SurveyId == id);
            DeleteQuestion(question);
        
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Deletes the question with its stored answers, items and columns, which go first: the database doesn't
        /// cascade them, since several paths lead from a survey to its answers' rows.
        /// </summary>
        private void DeleteQuestion(SurveyQuestion question)
        {
            _surveyQuestionItemDataRepository.Query().Where(wh => wh.SurveyQuestionId == question.Id).ToList().ForEach(_surveyQuestionItemDataRepository.Delete);
            _surveyQuestionDataRepository.Query().Where(wh => wh.SurveyQuestionId == question.Id).ToList().ForEach(_surveyQuestionDataRepository.Delete);
            _surveyAnswerRepository.Query().Where(wh => wh.SurveyFieldId == question.Id).ToList().ForEach(_surveyAnswerRepository.Delete);
            _surveyQuestionItemColumnRepository.Query().Where(wh => wh.SurveyQuestionId == question.Id).ToList().ForEach(_surveyQuestionItemColumnRepository.Delete);
            _surveyQuestionRepository.Delete(question);
        }

        /// <summary>
        /// Deletes the survey records with their answers' rows, which go first (see DeleteQuestion).
        /// </summary>
        private void DeleteSurveyData(List<SurveyData> surveyData)
        {
            var ids = surveyData.Select(sl => sl.Id).ToList();
            _surveyQuestionItemDataRepository.Query().Where(wh => ids.Contains(wh.SurveyDataId)).ToList().ForEach(_surveyQuestionItemDataRepository.Delete);
            _surveyQuestionDataRepository.Query().Where(wh => ids.Contains(wh.SurveyDataId)).ToList().ForEach(_surveyQuestionDataRepository.Delete);
            surveyData.ForEach(_surveyDataRepository.Delete);
        }

        /// <summary>
        /// Changing question order
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="newIndex">New index</param>
        /// <param name="questionId">Id of the question</param>
        public void ChangeOrder(int id, int newIndex, int questionId)
        {
            var survey = _surveyRepository.Query().FirstOrDefault(fr => fr.Id == id);
            var question = survey.SurveyQuestions.FirstOrDefault(fr => fr.Id == questionId);
            // Moving up: the question takes the new index and every other question from the new
            // index up to its old index is renumbered upward from newIndex+1, e.g. moving index 4
            // to 1 turns 1,2,3 into 2,3,4.
            if (newIndex < question.Index)
            {
                var oldIndex = question.Index;
                question.Index = newIndex;
                var index = newIndex + 1;
                foreach (var qu in survey.SurveyQuestions.Where(ps =>
                            ps.Index >= newIndex && ps.Index <= oldIndex && ps.Id != questionId).OrderBy(or => or.Index)
                        .ToList())
                {
                    qu.Index = index;
                    index++;
                }
            }


            // Moving down: the questions between the old and new index are renumbered downward
            // from newIndex-1, e.g. moving index 1 to 4 turns 4,3,2 into 3,2,1.
            if (newIndex > question.Index)
            {
                var oldIndex = question.Index;
                question.Index = newIndex;
                var index = newIndex - 1;
                foreach (var qu in survey.SurveyQuestions.Where(ps =>
                            ps.Index <= newIndex && ps.Index >= oldIndex && ps.Id != questionId)
                        .OrderByDescending(or => or.Index)
                        .ToList())
                {
                    qu.Index = index;
                    index--;
                }
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Deletes survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        public void DeleteSurvey(int id)
        {
            DeleteSurveyData(_surveyDataRepository.Query().Where(wh => wh.SurveyId == id).ToList());
            _surveyQuestionRepository.Query().Where(wh => wh.SurveyId == id).ToList().ForEach(DeleteQuestion);
            _surveyRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Checks if the question has any asnwers
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="questionId">Id of the question</param>
        /// <returns>True or False</returns>
        public bool QuestionHaveAnyData(int id, int questionId)
        {
            return _surveyQuestionDataRepository.Query().Any(an => an.SurveyQuestionId == questionId && an.SurveyData.SurveyId == id);
        }

        /// <summary>
        /// Gets question
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="questionId">Id of the question</param>
        /// <returns>Question model</returns>
        public SurveyQuestion GetQuestion(int id, int questionId)
        {
            return _surveyQuestionRepository.Query().FirstOrDefault(fr => fr.Id == questionId && fr.SurveyId == id);
        }

        /// <summary>
        /// Send all unsended survey emails
        /// </summary>
        /// <param name="url">Application URL</param>
        /// <returns>Count of sended emails</returns>
        public int SendSurveyEmails(string url)
        {
            var count = 0;
            // Only records not yet emailed and not yet completed are candidates, so a survey
            // filled in before the delay ran out is never mailed.
            var surveyData = _surveyDataRepository.Query().Where(wh => wh.EmailWasSent == false && wh.IsCompleted == false).ToList();
            foreach (var data in surveyData)
            {
                // Cutoff is now minus the survey's delay; a ticket closed at 10:00 with a delay of
                // 24 hours qualifies once now is 10:00 the next day or later.
                var date = DateTime.UtcNow.AddHours(-data.Survey.SendAfterClosureHours);
              
                var ticket = _ticketRepository.Get(data.TicketId);
                if (ticket.Closed)
                {
                    if(ticket.ClosedUTC <= date)
                    {
                        // Counts records that reached SendSurvey, including ones where the
                        // submitter has no email address and nothing is queued.
                        count++;
                      
                        SendSurvey(data, url);
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Gets evaluaton of survey
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="dateFromUtc">Start date</param>
        /// <param name="dateUntilUtc">End date</param>
        /// <param name="services">All selcted services</param>
        /// <returns>All data for survey evaluation</returns>
        public SurveyEvaluation GetSurveyAndQuestions(int id, DateTime? dateFromUtc, DateTime? dateUntilUtc,
            List<int?> services)
        {
            // A null or empty service list means no service filter at all. The queries below still
            // name the list, and EF cannot put a null list into SQL, so a null one becomes empty.
            var serviceIsEmpty = services == null || !services.Any();
            services = services ?? new List<int?>();

            var surveyQuestionIds = _surveyQuestionRepository.Query().Where(wh => wh.SurveyId == id).Select(sl => sl.Id).ToList();

            // Completed and uncompleted counts share one filter; the date bounds apply to
            // CompletedUtc, and a null CompletedUtc fails either bound, so uncompleted records are
            // counted only when no date bound is given.
            var compeledCount = _surveyDataRepository.Query().Where(wh => wh.SurveyId == id &&
                                                                          (dateFromUtc.HasValue
                                                                              ? wh.CompletedUtc >= dateFromUtc
                                                                              : true) &&
                                                                          (dateUntilUtc.HasValue
                                                                              ? wh.CompletedUtc <= dateUntilUtc
                                                                              : true) &&
                                                                          (serviceIsEmpty
                                                                              ? true
                                                                              : services.Contains(
                                                                                  wh.Ticket.ServiceId)))
                .Count(cn => cn.CompletedUtc.HasValue);

            var unCompeledCount = _surveyDataRepository.Query().Where(wh => wh.SurveyId == id &&
                                                                          (dateFromUtc.HasValue
                                                                              ? wh.CompletedUtc >= dateFromUtc
                                                                              : true) &&
                                                                          (dateUntilUtc.HasValue
                                                                              ? wh.CompletedUtc <= dateUntilUtc
                                                                              : true) &&
                                                                          (serviceIsEmpty
                                                                              ? true
                                                                              : services.Contains(
                                                                                  wh.Ticket.ServiceId)))
                .Count(cn => !cn.CompletedUtc.HasValue);

            var evalatuion = new SurveyEvaluation()
            {
                Survey = _surveyRepository.Get(id),
                Compeleted = compeledCount,
                Uncompleted = unCompeledCount,
                Questions = _surveyQuestionDataRepository.Query().Where(wh => surveyQuestionIds.Contains(wh.SurveyQuestionId) && wh.SurveyData.CompletedUtc.HasValue &&
                                                                              (dateFromUtc.HasValue
                                                                              ? wh.SurveyData.CompletedUtc >= dateFromUtc
                                                                              : true) &&
                                                                              (dateUntilUtc.HasValue
                                                                              ? wh.SurveyData.CompletedUtc <= dateUntilUtc
                                                                              : true) &&
                                                                              (serviceIsEmpty
                                                                              ? true
                                                                              : services.Contains(
                                                                                  wh.SurveyData.Ticket.ServiceId)))
                    .GroupBy(gr => gr.SurveyQuestionId)
                    .Select(sl => new SurveyForEvaluation()
                    {
                        UncompletedCount =
                            sl.Count(cn => !cn.NumberOfStars.HasValue && cn.Text == null && !cn.SurveyQuestionItemData.Any()),
                        Count = sl.Count(),
                        Question = sl.FirstOrDefault().SurveyQuestion,
                        NumberOfStars = sl.GroupBy(gr => gr.NumberOfStars)
                            .Select(st => new SurveyNumberOfStartForEvaluation()
                            {
                                Count = st.Count(),
                                NumberOfStars = st.Key
                            }),
                        ItemDatas = sl.SelectMany(t => t.SurveyQuestionItemData).GroupBy(gr => new
                                {
                                    SurveyQuestionItemId = gr.SurveyQuestionItemId,
                                    SurveyQuestionItemColumnId = gr.SurveyQuestionItemColumnId
                                }
                            ).Select(st => new SurveyQuestionItemEvaluation()
                            {
                                Count = st.Count(),
                                SurveyQuestionItemId = st.Key.SurveyQuestionItemId,
                                SurveyQuestionItem = st.FirstOrDefault().SurveyQuestionItem,
                                SurveyQuestionItemColumnId = st.Key.SurveyQuestionItemColumnId,
                                SurveyQuestionItemColumn =  st.FirstOrDefault().SurveyQuestionItemColumn,
                            })
                    }).ToList()
            };

            return evalatuion;
        }

        /// <summary>
        /// Gets all survey tests for question
        /// </summary>
        /// <param name="id">Id of the survey</param>
        /// <param name="questionId">Id of the question</param>
        /// <returns>Queryable</returns>
        public IQueryable<SurveyQuestionData> GetSurveyTexts(int id, int questionId)
        {
            // Only text answers from completed surveys are returned.
            return _surveyQuestionDataRepository.Query().Where(wh => wh.SurveyQuestionId ==
                                                                     questionId && wh.SurveyQuestion.SurveyId == id && wh.SurveyData.CompletedUtc.HasValue && wh.Text != null);
        }

        /// <summary>
        /// Delete all survey for ticket
        /// </summary>
        /// <param name="ticketId">Id of the ticket</param>
        /// <param name="allSurveys">Every survey's records, as when the ticket is deleted</param>
        public void DeleteSurveysForTicket(int ticketId, bool allSurveys = false)
        {
            // Only surveys flagged SendAfterReopen lose their records, so the next closure can
            // create and send them again; the others keep their earlier answers and links.
            var surveyData = _surveyDataRepository.Query()
                .Where(wh => wh.TicketId == ticketId && (allSurveys || wh.Survey.SendAfterReopen)).ToList();
            DeleteSurveyData(surveyData);

            _unitOfWork.SaveChanges();
        }
    }
}
