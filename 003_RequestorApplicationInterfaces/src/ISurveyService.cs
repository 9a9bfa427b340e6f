namespace Requestor.Application.Interfaces
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;

    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;

    #endregion

    /// <summary>
    /// Requestor service interface used for Surveys.
    /// </summary>
    public interface ISurveyService
    {
        /// <summary>
        ///     Returns an  IQueryable instance to query the datastore.
        ///     AND Ordered by name.
        /// </summary>
        /// <returns></returns>
        IQueryable<Survey> All();

        /// <summary>
        /// Creates a new survey.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        int NewSurvey(string name, SurveyTypeEnum type);

        /// <summary>
        /// Adds a new field to survey.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        SurveyQuestion AddSurveyField(int id, SurveyQuestionTypeEnum type);

        /// <summary>
        /// Loads a survey data.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Survey Get(int id);

        /// <summary>
        /// Saves a question.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="field"></param>
        void SaveQuestion(int id, SurveyQuestion field);

        /// <summary>
        /// Clones a question.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="surveyFieldId"></param>
        /// <returns></returns>
        SurveyQuestion CloneSurveyField(int id, int surveyFieldId);

        /// <summary>
        /// Loads a question
        /// </summary>
        /// <param name="id"></param>
        /// <param name="questionId"></param>
        /// <returns></returns>
        SurveyQuestion GetQuestion(int id, int questionId);

        /// <summary>
        /// Updates survey photo.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="thumbnail"></param>
        /// <param name="png"></param>
        void UpdatePhoto(int id, Image thumbnail, ImageFormat png);

        /// <summary>
        /// Deletes an icon.
        /// </summary>
        /// <param name="id"></param>
        void DeleteIcon(int id);

        /// <summary>
        /// Gets survey photo.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="imageFormat"></param>
        /// <returns></returns>
        byte[] GetPhoto(int id, out ImageFormat imageFormat);

        /// <summary>
        /// Gets surveys for manual send.
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="submitterProviderKey"></param>
        /// <param name="ticketId"></param>
        /// <returns></returns>
        List<SurveyWithInformationAboutSending> AllForManualSend(int? serviceId, string submitterProviderKey, int ticketId);

        /// <summary>
        /// Gets all surveys for ticket
        /// </summary>
        /// <param name="ticketId"></param>
        /// <returns></returns>
        List<SurveyWithInformationAboutSending> AllForTicket(int ticketId);

        /// <summary>
        /// Creates a new survey for ticket
        /// </summary>
        /// <param name="surveyId"></param>
        /// <param name="ticketId"></param>
        /// <param name="submitterProviderKey"></param>
        /// <returns></returns>
        SurveyWithInformationAboutSending DataForNewSurveyToTicket(int surveyId, int ticketId, string submitterProviderKey);

        /// <summary>
        /// Sends a survey and displays it publicly for ticket.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ticketId"></param>
        /// <param name="url"></param>
        void AddSurveyForce(int id, int ticketId, string url);

        /// <summary>
        /// Gets a survey-data for hash.
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        SurveyData GetSurveyDataByHash(string hash);

        /// <summary>
        /// Gets a survey-question-data by user id.
        /// </summary>
        /// <param name="questionId"></param>
        /// <param name="userProviderKey"></param>
        /// <returns></returns>
        SurveyQuestionData GetSurveyQuestionDataByUserAndId(int questionId, string userProviderKey);

        /// <summary>
        /// Gets a survey-question-data by user id and ticket id.
        /// </summary>
        /// <param name="questionId"></param>
        /// <param name="userProviderKey"></param>
        /// <param name="ticketId"></param>
        /// <returns></returns>
        SurveyQuestionData GetSurveyQuestionDataByUserAndId(int questionId, string userProviderKey, int ticketId);

        /// <summary>
        /// Saves a survey data.
        /// </summary>
        /// <param name="data"></param>
        void SaveData(SurveyData data);

        /// <summary>
        /// Gets all survey data for survey id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        IQueryable<SurveyData> SurveyDataBySurveyId(int id);

        /// <summary>
        /// Gets survey data count for survey id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        int SurveyDataCountForSurveyId(int id);

        /// <summary>
        /// Gets survey only.
        /// </summary>
        /// <param name="surveyId"></param>
        /// <returns></returns>
        Survey GetSurvey(int surveyId);

        /// <summary>
        /// Gets survey data.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userProviderKey"></param>
        /// <returns></returns>
        SurveyData GetSurveyDataBy(int id, string userProviderKey);

        /// <summary>
        /// Saves settings for survey.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="enable"></param>
        /// <param name="canSendManually"></param>
        /// <param name="canSendSurveyAutomatically"></param>
        /// <param name="sendAfterClosureHours"></param>
        /// <param name="sendAfterClosureHoursMax"></param>
        /// <param name="canUserEdit"></param>
        /// <param name="notificationSubject"></param>
        /// <param name="notificationTextInHtml"></param>
        /// <param name="canRedirectToUrl"></param>
        /// <param name="redirectToUrl"></param>
        /// <param name="sendAfterReopen"></param>
        /// <param name="displayTextAfterFilling"></param>
        /// <param name="textAfterFilling"></param>
        /// <param name="services"></param>
        void SaveSettings(
            int id,
            bool enable,
            bool canSendManually,
            bool canSendSurveyAutomatically,
            int sendAfterClosureHours,
            int? sendAfterClosureHoursMax,
            bool canUserEdit,
            string notificationSubject,
            string notificationTextInHtml,
            bool canRedirectToUrl,
            string redirectToUrl,
            bool sendAfterReopen,
            bool displayTextAfterFilling,
            string textAfterFilling,
            List<int> services);

        /// <summary>
        /// Saves survey title.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="title"></param>
        void SaveTitle(int id, string title);

        /// <summary>
        /// Saves survey introductory text.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="introductoryText"></param>
        void SaveIntroductoryText(int id, string introductoryText);

        /// <summary>
        /// Saves survey footer text.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="footerText"></param>
        void SaveFooterText(int id, string footerText);

        /// <summary>
        /// Deletes a question.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="questionId"></param>
        void DeleteQuestion(int id, int questionId);

        /// <summary>
        /// Changes the order of a question.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="newIndex"></param>
        /// <param name="questionId"></param>
        void ChangeOrder(int id, int newIndex, int questionId);

        /// <summary>
        /// Deletes a survey.
        /// </summary>
        /// <param name="id"></param>
        void DeleteSurvey(int id);

        /// <summary>
        /// Gets true if question have some answers.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="questionId"></param>
        /// <returns></returns>
        bool QuestionHaveAnyData(int id, int questionId);

        /// <summary>
        /// Sends survey notification emails.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        int SendSurveyEmails(string url);

        /// <summary>
        /// Send survey to customer(s).
        /// </summary>
        /// <param name="serviceId"></param>
        /// <param name="ticketId"></param>
        /// <param name="url"></param>
        void AddSurveys(int? serviceId, int ticketId, string url);

        /// <summary>
        /// Gets the survey and all questions. And their stats (related to dates).
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dateFromUtc"></param>
        /// <param name="dateUntilUtc"></param>
        /// <param name="services"></param>
        /// <returns></returns>
        SurveyEvaluation GetSurveyAndQuestions(int id, DateTime? dateFromUtc, DateTime? dateUntilUtc, List<int?> services);

        /// <summary>
        /// Get texts from textual questions.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="questionId"></param>
        /// <returns></returns>
        IQueryable<SurveyQuestionData> GetSurveyTexts(int id, int questionId);

        /// <summary>
        /// Deletes all sent surveys for a ticket (and the filled ones).
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="allSurveys">Every survey's records, as when the ticket is deleted</param>
        void DeleteSurveysForTicket(int ticketId, bool allSurveys = false);

        /// <summary>
        /// Gets survey data based on id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        SurveyData GetSurveyDataBy(int id);
    }
}
