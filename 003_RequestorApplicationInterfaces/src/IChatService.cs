/*
 * Declares the chat contract: configuring chat profiles, running guest and messenger sessions with
 * their messages and calls, linking sessions to tickets, and syncing Facebook pages to profiles.
 * Profile editing is split by topic. Each editing method starts with isNew, id, isInternal and
 * name and returns the saved ChatProfile, so one profile is built up through several calls.
 * Requestor.Domain.Model.Chat and Requestor.Domain.Model.Entities define types with the same
 * names, so several members spell out the full name to pick the one meant.
 */
using System;
using System.Linq;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Repository;
using System.Web;
using System.Linq.Expressions;

namespace Requestor.Application.Interfaces
{
    public interface IChatService
    {
        IQueryable<ChatProfile> GetAllAsQueryable();
        /// <summary>
        /// Texts are read per language, and GetText selects one by langTag.
        /// </summary>
        IQueryable<Requestor.Domain.Model.Entities.ChatProfileText> GetAllTextsAsQueryable(LanguageEnum language);
        /// <summary>
        /// Colors are passed as strings and borderRadius as an int. Window size, position and
        /// display style are enums.
        /// </summary>
        ChatProfile SaveVisibility(bool isNew, int id, bool isInternal, string name, string backgroundColor, string color, string buttonBackgroundColor, string buttonColor, string operatorMessageBackgroundColor, string operatorMessageTextColor, string guestMessageBackgroundColor, string guestMessageTextColor, int borderRadius, ChatProfileWindowSizeEnum windowSize, ChatProfilePositionEnum position, ChatProfileDisplayStyleTypeEnum displayStyle, string highlighterBackgroundColor, string highlighterTextColor);

        void Delete(int id);

        void DeleteSessions(IEnumerable<string> sessionIds);
        ChatProfile SaveSettings(bool isNew, int id, bool isInternal, string name, bool enableAudio, bool enableVideo, bool enableHighlighter);
        /// <summary>
        /// Each user-facing text of the profile for one langTag arrives as its own string argument.
        /// </summary>
        ChatProfile SaveTexts(bool isNew, int id, bool isInternal, string langTag, string name, string chatButton, string chatButtonOffline,
            string waitForOperatorsComing, string waitForSessionsQueue, string allOperatorsAreBusy, string yourQueueOrder,
            string chatFirstMessage, string chatWhenFormPosted, string chatWindow, string formButtonForStarting,
            string formSendMessage, string formWelcome, string formWelcomeOffline, string openingHoursInfo, string highlighterText);
        void EnableOrDisable(int id, bool value);

        ChatProfile Get(int id);

        ChatProfile Get(Guid key);

        /// <summary>
        /// Operators are given both as individual provider keys and as group ids, together with a
        /// chat limit per operator.
        /// </summary>
        ChatProfile SaveOperators(bool isNew, int id, bool isInternal, string name, List<string> operators, List<int> operatorGroups, int maxChatsPerOperator);

        /// <summary>
        /// Form fields come in two lists: update for existing fields and news for added ones.
        /// serviceId is a string, while mailboxId is an int.
        /// </summary>
        ChatProfile SaveForm(bool isNew, int id, bool isInternal, 
            string name, 
            bool isEnabled, 
            bool isEnabledOffLineForm, 
            bool nameRequired, bool nameShow,
            bool emailRequired, bool emailShow,
            bool telephoneRequired, bool telephoneShow,
            List<ChatProfileUserAndEmail> usersAndEmails,
            List<MissedChatUserAndEmail> missedChatUsersAndEmails,
            bool missedChatEnableSendEmail,

            bool enableSendEmail,

            bool enableCreateTicket,
            TicketTypeEnum ticketType,
            string serviceId,
            int mailboxId,

            List<ChatProfileCustomFormField> update, List<ChatProfileCustomFormField> news);

        /// <summary>
        /// Two lookups, one by profile Guid key and one by int id, each for a single langTag.
        /// </summary>
        ChatProfileText GetText(Guid key, string langTag);
        ChatProfileText GetText(int chatProfileId, string langTag);
        void SetOperatorOfSession(string operatorProviderName, string operatorFullName, DateTime date, string sessionKey);

        /// <summary>
        /// Generic so that the caller picks the concrete entity type. The new() constraint allows
        /// an instance of that type to be created with new TEntitySession(), while the Chat-model
        /// session supplies the data.
        /// </summary>
        void InsertOrUpdateGuestSession<TEntitySession>(Requestor.Domain.Model.Chat.ChatGuestSession chatSession, TEntitySession session) where TEntitySession : Requestor.Domain.Model.Entities.ChatGuestSession, new();
        void InsertMessengerPeerSession(Requestor.Domain.Model.Chat.ChatMessengerSession chatSession);
        /// <summary>
        /// Returns a nullable struct, so a caller must handle a null result.
        /// </summary>
        GetMessengerPeerSessionStruct? GetMessengerPeerSession(string userProviderKey1, string userProviderKey2);
        ChatMessengerUser GetMessengerUser(string userProviderKey);
        void SetMessengerUser(string userProviderKey, bool overwrite, ChatMessengerUserStatusEnum status, DateTime? lastActivity);

        ChatMessengerUserSettings GetMessengerUserSettings(string userProviderKey);
        void SetMessengerUserSettings(ChatMessengerUserSettings settings);

        void AddChatMessageToSession(ChatBaseMessage chatMessage);
        void AddChatCallToSession(Requestor.Domain.Model.Chat.ChatCall chatCall);
        void SetChatFormOfSession(Requestor.Domain.Model.Chat.ChatForm chatForm, string sessionId);
        void SetGuestConnectionOfSession(ChatGuestConnection guestConnection, string sessionId);

        Dictionary<string, string> GetAllOperatorsFullNamesForChatProfile(Guid chatProfileKey);
        List<string> GetAllOperatorsProviderKeysForChatProfile(Guid chatProfileKey);
        IQueryable<Requestor.Domain.Model.Entities.ChatProfile> GetAllChatProfilesForOperator(string userProviderKey);

        void InsertOfflineFormSending(Guid chatProfileKey, string sessionId, string name, string email, string message, DateTime sendingDate);
        IQueryable<Requestor.Domain.Model.Entities.ChatOfflineFormSending> GetOfflineFormSendingQuery();

        ChatProfile SaveAutomaticAction(bool isNew, int id, bool isInternal, string name, bool automationIsNew, ChatProfileAutomation automation);
        IQueryable<ChatProfileAutomation> GetAllAutomationAsQueryable(int id);
        void DisableOrEnable(int id, bool enable);
        void SortAutomationEvent(List<int> sortedIds);
        void DeleteAutomation(int id);
        ChatProfileAutomation GetAutomation(int id);
        void CloneAutomation(int id);
        ChatProfile SaveSounds(bool isNew, int id, bool isInternal, string name, int? newChatSound, int newChatSoundVolume, int? newMessageSound, int newMessageSoundVolume);
        
        ChatProfile SaveCalendar(bool isNew, int id, bool isInternal, string name, int? calendarId, bool enableCalendarInfo);

        /// <summary>
        /// The three bot setups share id, enabled, messageDelay, botName, an uploaded image as
        /// HttpPostedFileBase, and the useChatBotFormFlow and formWelcomeText pair. The other two
        /// add connection settings. Unlike the profile editors, all three return void.
        /// </summary>
        void SaveChatBotConfiguration(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, bool useChatBotFormFlow, string formWelcomeText);
        void SaveRenmenexConfiguration(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, string url, string credName, string credPassword, string qnAKbName, string nluKB, string welcomeText, bool useChatBotFormFlow, string formWelcomeText);
        void SaveIxlebexConfiguration(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, string url, bool useWelcomeMessage, bool useChatBotFormFlow, string formWelcomeText);

        IQueryable<Requestor.Domain.Model.Entities.ChatSession> ChatSessionsQuery();
        IQueryable<Requestor.Domain.Model.Entities.ChatGuestSession> ChatGuestSessionsQuery();
        IQueryable<Requestor.Domain.Model.Entities.ChatMessengerSession> ChatMessengerSessionsQuery();
        IQueryable<Requestor.Domain.Model.Entities.ChatCall> ChatCallsQuery();
        /// <summary>
        /// Generic over the session type and constrained to the entity ChatSession, so one lookup
        /// serves any session entity type.
        /// </summary>
        TSession GetChatSession<TSession>(string id) where TSession : Requestor.Domain.Model.Entities.ChatSession;

        void FulfillSessionIfNeeded(string sessionId);
        void SetHostWaitingLengthIfNeeded(string sessionId);
        void SetChatLengthIfNeeded(string sessionId);

        void CreateRelationBetweenTicketAndChatSession(string id, IEnumerable<int> ticketIds, string userProviderKey);

        List<ChatSessionInTicket> GetRelatedTickets(string id);

        void DeleteRelationWithTicket(string id, int ticketId);

        ChatProfile SaveAnswer(bool isNew, int id, bool isInternal, string name, int? answerId, bool answerIsNew, string shortcut, string text);
        ChatProfileAnswer GetAnswer(int id);
        IQueryable<ChatProfileAnswer> GetAllAnswersAsQueryable(int id);
        void DeleteAnswer(int id);
        void SetChatSessionUser(string chatSessionId, string userProviderKey, bool includingGuest = false);
        void SetChatSessionGuest(string chatSessionId, string guestProviderKey);
        void SpotMessengerUserSession(string userProviderKey, string sessionId, DateTime spotTimestamp, int spotMessageId);
        IQueryable<ChatMessage> GetMessagesCluster(string sessionId, int messageId, int clusterSize);
        IQueryable<ChatMessage> SearchMessages(string sessionId, string searchExpression);
        ChatMessage GetMessage(string sessionId, int messageId);
        /// <summary>
        /// Takes an Expression rather than a delegate, so a LINQ provider can translate the
        /// condition into the query instead of filtering in memory.
        /// </summary>
        IQueryable<ChatMessage> GetMessages(string sessionId, Expression<Func<ChatMessage, bool>> restrictionCondition);
        IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessionsByOperators(string userProviderKey);
        IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessions(string userProviderKey);

        /// <summary>
        /// Pages are synced per profile, deactivated by a list of ids and looked up by page id.
        /// SetFacebookPagesActivity maps page ids to an active flag.
        /// </summary>
        void SynchronizeFacebookPages(int chatProfileId, IEnumerable<FacebookPage> facebookPages);
        void PermanentlyDeactivateFacebookPages(int id, IEnumerable<string> facebookPagesIds);
        FacebookPage SelectFacebookPage(string pageId);
        ChatProfile SetFacebookPagesActivity(bool isNew, int id, bool isInternal, string name, IDictionary<string, bool> facebookPages);
        ChatProfile GetChatProfileByFacebookPageId(string pageId);
    }
}
