/*
 * Application service over the chat store: it creates, edits and deletes chat profiles with their
 * texts, form fields, operators, Facebook pages, bot settings, automations and canned answers, and
 * it records guest and messenger sessions with their messages, calls, forms and connections as
 * they come from the live domain chat model. Public write methods load or build entities through
 * the injected repositories, change them, and commit through SaveChanges on the shared unit of
 * work, sometimes in several steps. Most profile editors share one pattern: isNew builds a default
 * profile with a fresh unique Key, otherwise the profile is loaded by id, and when none is found
 * they write nothing and return null. Private mapping helpers turn domain chat objects into
 * entities before they are attached to sessions. Many read methods return IQueryable, so filtering
 * and execution happen where the caller enumerates.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using LinqKit;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using ChatSession = Requestor.Domain.Model.Entities.ChatSession;
using ChatGuestSession = Requestor.Domain.Model.Entities.ChatGuestSession;
using ChatMessengerSession = Requestor.Domain.Model.Entities.ChatMessengerSession;
using ChatFacebookSession = Requestor.Domain.Model.Entities.ChatFacebookSession;
using ChatCall = Requestor.Domain.Model.Entities.ChatCall;
using ChatForm = Requestor.Domain.Model.Entities.ChatForm;
using ChatConnection = Requestor.Domain.Model.Entities.ChatConnection;
using ChatMessengerUserSession = Requestor.Domain.Model.Entities.ChatMessengerUserSession;

namespace Requestor.Application.Services
{
    public partial class ChatService : IChatService
    {
        /// <summary>
        /// Parses the "lat,lng" text of a guest's geo location with a fixed culture whose decimal
        /// separator is '.', so the parsed numbers do not depend on the server's own culture
        /// settings.
        /// </summary>
        private static readonly CultureInfo GeoCulture = new CultureInfo("en-GB");

        private readonly IChatProfileRepository _chatProfileRepository;
        private readonly IChatProfileUserAndEmailRepository _chatProfileUserAndEmailRepository;
        private readonly IMissedChatUserAndEmailRepository _missedChatUserAndEmailRepository;

        private readonly IChatProfileTextRepository _chatProfileTextRepository;

        private readonly IChatProfileCustomFormFieldRepository _chatProfileCustomerFormFieldRepository;

        private readonly IChatProfileCustomFormFieldLocalizationRepository _chatProfileCustomFormFieldLocalizationRepository;

        private readonly IOperatorGroupRepository _operatorGroupRepository;

        private readonly IChatSessionRepository _chatSessionRepository;

        private readonly IChatGuestSessionRepository _chatGuestSessionRepository;

        private readonly IChatMessengerSessionRepository _chatMessengerSessionRepository;

        private readonly IChatFormRepository _chatFormRepository;

        private readonly IChatFormCustomValueRepository _chatFormCustomValueRepository;

        private readonly IChatMessageRepository _chatMessageRepository;

        private readonly IChatProfileAutomationRepository _chatProfileAutomationRepository;

        private readonly IChatProfileAutomationActionRepository _chatProfileAutomationActionRepository;

        private readonly IChatProfileAutomationEventConditionRepository _chatProfileAutomationEventConditionRepository;

        private readonly IChatConnectionRepository _chatConnectionRepository;

        private readonly IChatSessionInTicketRepository _chatSessionInTicketRepository;


        private readonly IChatProfileAnswerRepository _chatProfileAnswerRepository;
        
        private readonly IChatOfflineFormSendingRepository _chatOfflineFormSendingRepository;
        private readonly IChatCallRepository _chatCallRepository;

        private readonly IChatProfileFacebookPageRepository _chatProfileFacebookPageRepository;

        private readonly IChatMessengerUserSessionRepository _chatMessengerUserSessionRepository;

        private readonly IChatMessengerUserSettingsRepository _chatMessengerUserSettingsRepository;

        private readonly IChatMessengerUserRepository _chatMessengerUserRepository;

        /// <summary>
        /// Shared commit point for every repository above: write methods change entities through
        /// the repositories and then call SaveChanges here, sometimes several times in one method
        /// so that one step is stored before the next one starts.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Number of newest messages that GetMessengerPeerSession returns for a peer conversation.
        /// </summary>
        public const int MessagesLoadCount = 26;

        /// <summary>
        /// Keeps every injected repository and the unit of work as given; no argument is checked,
        /// so a null dependency only shows up when a method first uses it.
        /// </summary>
        public ChatService(
        IChatProfileRepository chatProfileRepository,
            IUnitOfWork unitOfWork,
            IChatProfileTextRepository chatProfileTextRepository,
            IChatProfileUserAndEmailRepository chatProfileUserAndEmailRepository,
            IMissedChatUserAndEmailRepository missedChatUserAndEmailRepository,
            IOperatorGroupRepository operatorGroupRepository,
           IChatProfileCustomFormFieldRepository chatProfileCustomerFormFieldRepository,
             IChatProfileCustomFormFieldLocalizationRepository chatProfileCustomFormFieldLocalizationRepository,
            IChatSessionRepository chatSessionRepository,
            IChatFormRepository chatFormRepository,
            IChatFormCustomValueRepository chatFormCustomValueRepository,
            IChatMessageRepository chatMessageRepository,
            IChatProfileAutomationRepository chatProfileAutomationRepository,
            IChatProfileAutomationActionRepository chatProfileAutomationActionRepository,
            IChatProfileAutomationEventConditionRepository chatProfileAutomationEventConditionRepository,
            IChatConnectionRepository chatConnectionRepository,
            IChatSessionInTicketRepository chatSessionInTicketRepository,
            IChatProfileAnswerRepository chatProfileAnswerRepository,
            IChatOfflineFormSendingRepository chatOfflineFormSendingRepository,
            IChatCallRepository chatCallRepository,
            IChatGuestSessionRepository chatGuestSessionRepository,
            IChatMessengerSessionRepository chatMessengerSessionRepository,
            IChatMessengerUserSessionRepository chatMessengerUserSessionRepository,
            IChatMessengerUserSettingsRepository chatMessengerUserSettingsRepository,
            IChatMessengerUserRepository chatMessengerUserRepository,
            IChatProfileFacebookPageRepository chatProfileFacebookPageRepository

        )
        {
            _chatProfileUserAndEmailRepository = chatProfileUserAndEmailRepository;
            _missedChatUserAndEmailRepository = missedChatUserAndEmailRepository;
            _chatProfileRepository = chatProfileRepository;
            _chatProfileTextRepository = chatProfileTextRepository;
            _unitOfWork = unitOfWork;
            _operatorGroupRepository = operatorGroupRepository;
          _chatProfileCustomerFormFieldRepository = chatProfileCustomerFormFieldRepository;
            _chatProfileCustomFormFieldLocalizationRepository = chatProfileCustomFormFieldLocalizationRepository;


            _chatFormCustomValueRepository = chatFormCustomValueRepository;
            _chatFormRepository = chatFormRepository;
            _chatSessionRepository = chatSessionRepository;
            _chatGuestSessionRepository = chatGuestSessionRepository;
            _chatMessengerSessionRepository = chatMessengerSessionRepository;
            _chatMessageRepository = chatMessageRepository;
            _chatProfileAutomationRepository = chatProfileAutomationRepository;
            _chatProfileAutomationActionRepository = chatProfileAutomationActionRepository;
            _chatProfileAutomationEventConditionRepository = chatProfileAutomationEventConditionRepository;
            _chatConnectionRepository = chatConnectionRepository;
            _chatSessionInTicketRepository = chatSessionInTicketRepository;

            _chatProfileAnswerRepository = chatProfileAnswerRepository;
            _chatOfflineFormSendingRepository = chatOfflineFormSendingRepository;
            _chatCallRepository = chatCallRepository;
            _chatMessengerUserSessionRepository = chatMessengerUserSessionRepository;
            _chatMessengerUserSettingsRepository = chatMessengerUserSettingsRepository;
            _chatMessengerUserRepository = chatMessengerUserRepository;
            _chatProfileFacebookPageRepository = chatProfileFacebookPageRepository;
        }

        /// <summary>
        /// Unfiltered query over all chat profiles, disabled and internal ones included; nothing
        /// runs until the caller enumerates it.
        /// </summary>
        public IQueryable<ChatProfile> GetAllAsQueryable()
        {
            return _chatProfileRepository.Query();
        }



        /// <summary>
        /// Only texts whose LangTag equals the tag produced by language.ToLangTag() pass, and each
        /// text brings its ChatProfile loaded through Include, so reading text.ChatProfile needs no
        /// extra query.
        /// </summary>
        public IQueryable<ChatProfileText> GetAllTextsAsQueryable(LanguageEnum language)
        {
            return _chatProfileTextRepository.Query().Where(chpt => chpt.LangTag == language.ToLangTag()).Include(chpr => chpr.ChatProfile);
        }



        /// <summary>
        /// Stores the look of a profile's chat window. With isNew a default profile from
        /// GetNewDefaultEntity is filled and inserted; otherwise the profile with this id is loaded
        /// and updated. When no profile has that id nothing is written and null is returned. Colour
        /// strings are stored exactly as given, without any format check. The same new-or-load
        /// pattern, with the same null result, recurs in the other Save methods below.
        /// </summary>
        public ChatProfile SaveVisibility(bool isNew, int id, bool isInternal, string name, string backgroundColor,
string color, string buttonBackgroundColor, string buttonColor, string operatorMessageBackgroundColor, string operatorMessageTextColor, string guestMessageBackgroundColor, string guestMessageTextColor, int borderRadius, ChatProfileWindowSizeEnum windowSize, ChatProfilePositionEnum position, ChatProfileDisplayStyleTypeEnum displayStyle, string highlighterBackgroundColor, string highlighterTextColor)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);

            if (chatProfile != null)
            {
                chatProfile.BackgroundColor = backgroundColor;
                chatProfile.Color = color;
                chatProfile.Position = position;
                chatProfile.BorderRadius = borderRadius;
                chatProfile.ButtonBackgroundColor = buttonBackgroundColor;
                chatProfile.HighlighterBackgroundColor = highlighterBackgroundColor;
                chatProfile.HighlighterTextColor = highlighterTextColor;
                chatProfile.WindowSize = windowSize;
                chatProfile.ButtonColor = buttonColor;
                chatProfile.OperatorMessageBackgroundColor = operatorMessageBackgroundColor;
                chatProfile.OperatorMessageTextColor = operatorMessageTextColor;
                chatProfile.GuestMessageBackgroundColor = guestMessageBackgroundColor;
                chatProfile.GuestMessageTextColor = guestMessageTextColor;
                chatProfile.DisplayStyle = displayStyle;
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;

                // Insert for the freshly built profile, Update for the loaded one; the single
                // SaveChanges after this commits either case.
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }





        /// <summary>
        /// Removes a profile's dependent rows stage by stage before the profile itself: form
        /// fields, forms with their values, texts, answers, then guest sessions with their
        /// messages, ticket links and connections, and its bot. The saves between stages write each stage before
        /// the next.
        /// </summary>
        public void Delete(int id)
        {
            // The rows are materialized with ToList first, so deletion runs over a fixed list
            // rather than over a live query.
            foreach (var chatProfileCustomFormField in _chatProfileCustomerFormFieldRepository.Query().Where(wh => wh.ChatProfileId == id).ToList())
            {
                _chatProfileCustomerFormFieldRepository.Delete(chatProfileCustomFormField);
            }

            _unitOfWork.SaveChanges();

            foreach (var chatForm in _chatFormRepository.Query().Where(wh => wh.ChatProfileId == id).ToList())
            {
                // Custom values go before their form so that no value is left pointing at a form
                // that has been removed.
                foreach (var chatFormCustomValue in chatForm.ChatFormCustomValues.ToList())
                    _chatFormCustomValueRepository.Delete(chatFormCustomValue);
                _chatFormRepository.Delete(chatForm);
            }

            _unitOfWork.SaveChanges();

            foreach (var chatText in _chatProfileTextRepository.Query().Where(wh => wh.ChatProfileId == id).ToList())
            {
                _chatProfileTextRepository.Delete(chatText);
            }

            _unitOfWork.SaveChanges();
            foreach (var chatAnswer in _chatProfileAnswerRepository.Query().Where(wh => wh.ChatProfileId == id).ToList())
            {
                _chatProfileAnswerRepository.Delete(chatAnswer);
            }

            _unitOfWork.SaveChanges();

            // OfType limits the query to guest sessions, the session type that carries a
            // ChatProfileId.
            foreach (var chatSession in _chatSessionRepository.Query().OfType<ChatGuestSession>().Where(wh => wh.ChatProfileId == id).ToList())
            {
                foreach (var msg in chatSession.ChatMessages.ToList())
                {
                    _chatMessageRepository.Delete(msg);
                }
                foreach (var chatSessionInTicket in chatSession.ChatSessionInTickets.ToList())
                {
                    _chatSessionInTicketRepository.Delete(chatSessionInTicket);
                }

                // Connections are found by session id through their own repository rather than
                // through a navigation property of the session.
                foreach (var connection in _chatConnectionRepository.Query().Where(wh => wh.ChatSessionId == chatSession.Id).ToList())
                {
                    _chatConnectionRepository.Delete(connection);
                }

                // Messages, ticket links and connections of this session are committed before the
                // session row is marked for deletion, so it has no dependants left when it is
                // removed.
                _unitOfWork.SaveChanges();
                _chatSessionRepository.Delete(chatSession);
            }

            _unitOfWork.SaveChanges();

            // The bot's row is keyed by the profile and doesn't cascade: it is let go first, as
            // SaveChatBotConfiguration lets an old one go.
            var chatProfile = _chatProfileRepository.Get(id);
            if (chatProfile?.BotConfiguration != null)
            {
                chatProfile.BotConfiguration = null;
                _unitOfWork.SaveChanges();
            }

            // Every dependant stage above is already committed as deleted, so only the profile row
            // remains to go.
            _chatProfileRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Removes a batch of sessions in dependency order: form custom values, forms, connections,
        /// then the sessions themselves, all committed by the one SaveChanges at the end.
        /// Offline-form sendings are kept and only unlinked. Custom values are matched by comparing
        /// their ChatFormId with the session ids. An empty id list matches nothing, so only an
        /// empty save follows.
        /// </summary>
        public void DeleteSessions(IEnumerable<string> sessionIds)
        {
            foreach (var chatFormCustomValue in _chatFormCustomValueRepository.Query().Where(cv => sessionIds.Contains(cv.ChatFormId)))
            {
                _chatFormCustomValueRepository.Delete(chatFormCustomValue);
            }
            foreach (var chatForm in _chatFormRepository.Query().Where(f => sessionIds.Contains(f.SessionId)))
            {
                _chatFormRepository.Delete(chatForm);
            }
            foreach (var chatConnection in _chatConnectionRepository.Query().Where(c => sessionIds.Contains(c.ChatSessionId)))
            {
                _chatConnectionRepository.Delete(chatConnection);
            }
            foreach (var chatOfflineFormSending in _chatOfflineFormSendingRepository.Query().Where(of => sessionIds.Contains(of.ChatSessionId)))
            {
                // Offline messages outlive the session: the link is cleared instead of deleting
                // the row.
                chatOfflineFormSending.ChatSessionId = null;
            }
            foreach (var s in _chatSessionRepository.Query().Where(s => sessionIds.Contains(s.Id)))
                _chatSessionRepository.Delete(s);

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Builds an unsaved profile with default colours, a medium window at the bottom left,
        /// rectangle display style, a border radius of 10, Enable set, and empty child collections.
        /// The collections exist from the start so callers such as SaveTexts and SaveOperators can
        /// read or replace them before anything has been loaded from the store.
        /// </summary>
        private ChatProfile GetNewDefaultEntity()
        {
            Guid guid;
            // Draws new GUIDs until one is not yet used as a profile Key; each draw costs one
            // query, and a colliding value is only redrawn, never returned.
            do
            {
                guid = Guid.NewGuid();
            } while (_chatProfileRepository.Query().Any(an => an.Key == guid));

            var entity = new ChatProfile()
            {
                Color = "#000000",
                BackgroundColor = "#00AABB",
                ButtonBackgroundColor = "#efefef",
                ButtonColor = "#000000",
                GuestMessageBackgroundColor = "#FBFBFB",
                OperatorMessageBackgroundColor = "#ECECEC",
                GuestMessageTextColor = "#000000",
                OperatorMessageTextColor = "#000000",
                BorderColor = "#bebebe",
                BorderButtonColor = "#D7D7D7",
                WindowSize = ChatProfileWindowSizeEnum.Medium,
                BorderRadius = 10,
                Position = ChatProfilePositionEnum.LeftBottom,
                DisplayStyle = ChatProfileDisplayStyleTypeEnum.Rectangle,
                Key = guid,
                Enable = true,
                CustomFormFields = new List<ChatProfileCustomFormField>(),
                OperatorGroups = new List<OperatorGroup>(),
                ChatProfileOperators = new List<ChatProfileOperator>(),
                ChatProfileTexts = new List<ChatProfileText>()
            };
            return entity;
        }

        /// <summary>
        /// Records a message left through the offline form. Nothing is stored when no profile has
        /// chatProfileKey. An empty sessionId is treated as null, and a non-null id must match a
        /// stored session or the call returns without writing. For example "" becomes null and the
        /// sending is saved with no session link, while "abc" with no matching session saves
        /// nothing.
        /// </summary>
        public void InsertOfflineFormSending(Guid chatProfileKey, string sessionId, string name,
            string email, string message, DateTime sendingDate)
        {
            var chatProfile = _chatProfileRepository.Query().FirstOrDefault(p => p.Key == chatProfileKey);
            if (chatProfile != null)
            {
                if (sessionId == string.Empty)
                {
                    sessionId = null;
                }
                var session = sessionId != null ? _chatSessionRepository.Get(sessionId) : null;
                if (session != null || sessionId == null)
                {
                    // sendingDate goes into SendingDateUtc as passed; no conversion to UTC happens
                    // here.
                    var offlineFormSending = new ChatOfflineFormSending()
                    {
                        ChatProfileId = chatProfile.Id,
                        ChatSessionId = sessionId,
                        Name = name,
                        Email = email,
                        Message = message,
                        SendingDateUtc = sendingDate
                    };
                    _chatOfflineFormSendingRepository.Insert(offlineFormSending);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Unfiltered query over every offline form sending, of all profiles.
        /// </summary>
        public IQueryable<ChatOfflineFormSending> GetOfflineFormSendingQuery()
        {
            return _chatOfflineFormSendingRepository.Query();
        }

        /// <summary>
        /// Saves the profile name and internal flag and then one automation. A new profile is
        /// committed first so its generated Id can be written into automation.ChatProfileId. A new
        /// automation is placed after the profile's existing ones. An existing one, loaded by
        /// automation.Id, has its stored actions and conditions deleted and committed, and then
        /// takes the incoming collections, EventType and Name. When no automation has that id, only
        /// the profile changes are saved.
        /// </summary>
        public ChatProfile SaveAutomaticAction(bool isNew, int id, bool isInternal, string name, bool automationIsNew, ChatProfileAutomation automation)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                _chatProfileRepository.Update(chatProfile);
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                    _unitOfWork.SaveChanges();
                }
                if (automationIsNew)
                {
                    automation.ChatProfileId = chatProfile.Id;
                    // Places the new automation last: with stored indexes 0, 1 and 4 it gets 5,
                    // and with no stored automations it gets 0. Any and Max run as two separate
                    // queries.
                    automation.Index = _chatProfileAutomationRepository.Query().Where(wh => wh.ChatProfileId == chatProfile.Id).Any()
                        ? _chatProfileAutomationRepository.Query().Where(wh => wh.ChatProfileId == chatProfile.Id).Max(mx => mx.Index) + 1
                        : 0;
                    _chatProfileAutomationRepository.Insert(automation);
                }
                else
                {
                    var automationOriginal = _chatProfileAutomationRepository.Get(automation.Id);
                    if (automationOriginal != null)
                    {
                        foreach (var action in automationOriginal.ChatProfileAutomationActions.ToList())
                        {
                            _chatProfileAutomationActionRepository.Delete(action);
                        }
                        foreach (var condition in automationOriginal.ChatProfileAutomationEventConditions.ToList())
                        {
                            _chatProfileAutomationEventConditionRepository.Delete(condition);
                        }
                        // The old actions and conditions are committed as deleted before the
                        // incoming collections are attached to the same automation.
                        _unitOfWork.SaveChanges();
                        automationOriginal.ChatProfileAutomationActions = automation.ChatProfileAutomationActions;
                        automationOriginal.ChatProfileAutomationEventConditions = automation.ChatProfileAutomationEventConditions;
                        automationOriginal.EventType = automation.EventType;
                        automationOriginal.Name = automation.Name;
                        _chatProfileAutomationRepository.Update(automationOriginal);
                        _unitOfWork.SaveChanges();
                    }
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        /// <summary>
        /// Saves call options and the highlighter flag together with the profile name and internal
        /// flag.
        /// </summary>
        public ChatProfile SaveSettings(bool isNew, int id, bool isInternal, string name, bool enableAudio, bool enableVideo, bool enableHighlighter)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                // Audio decides whether calls are offered at all: audio and video on gives
                // VideoAndAudio, audio on with video off gives Audio, and audio off gives null
                // whatever enableVideo says.
                chatProfile.CallOption = enableAudio ? enableVideo ? ChatProfileCallOptions.VideoAndAudio : ChatProfileCallOptions.Audio : (ChatProfileCallOptions?)null;
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                chatProfile.EnableHighlighter = enableHighlighter;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }



        /// <summary>
        /// Saves the profile, then the texts for one language tag. The profile is committed first
        /// so a new profile has the Id the text row needs. A text already stored for langTag is
        /// updated in place, otherwise a new one is created for the profile. Every text field is
        /// overwritten, so a null argument clears the stored text for that tag.
        /// </summary>
        public ChatProfile SaveTexts(bool isNew, int id, bool isInternal, string langTag, string name,
            string chatButton,
            string chatButtonOffline,
            string waitForOperatorsComing,
            string waitForSessionsQueue,
            string allOperatorsAreBusy,
            string yourQueueOrder,
            string chatFirstMessage,
            string chatWhenFormPosted,
            string chatWindow,
            string formButtonForStarting,
            string formSendMessage,
            string formWelcome,
            string formWelcomeOffline,
            string openingHoursInfo,
            string highlighterText
        )
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
                var chatProfileText = chatProfile.ChatProfileTexts.FirstOrDefault(fr => fr.LangTag == langTag);
                bool update = chatProfileText != null;
                if (!update)
                {
                    chatProfileText = new ChatProfileText()
                    {
                        LangTag = langTag,
                        ChatProfileId = chatProfile.Id
                    };
                }
                chatProfileText.ChatButton = chatButton;
                chatProfileText.ChatButtonOffline = chatButtonOffline;
                chatProfileText.WaitForOperatorsComing = waitForOperatorsComing;
                chatProfileText.WaitForSessionsQueue = waitForSessionsQueue;
                chatProfileText.AllOperatorsAreBusy = allOperatorsAreBusy;
                chatProfileText.YourQueueOrder = yourQueueOrder;
                chatProfileText.ChatFirstMessage = chatFirstMessage;
                chatProfileText.ChatWhenFormPosted = chatWhenFormPosted;
                chatProfileText.ChatWindow = chatWindow;
                chatProfileText.FormButtonForStarting = formButtonForStarting;
                chatProfileText.FormSendMessage = formSendMessage;
                chatProfileText.FormWelcome = formWelcome;
                chatProfileText.FormWelcomeOffline = formWelcomeOffline;
                chatProfileText.OpeningHoursInfo = openingHoursInfo;
                chatProfileText.HighlighterText = highlighterText;
                if (update)
                {
                    _chatProfileTextRepository.Update(chatProfileText);
                }
                else
                {
                    _chatProfileTextRepository.Insert(chatProfileText);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        /// <summary>
        /// Sets the profile's Enable flag and does nothing for an unknown id; profiles with Enable
        /// off are left out of GetAllChatProfilesForOperator.
        /// </summary>
        public void EnableOrDisable(int id, bool value)
        {
            var chatProfile = _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Enable = value;
                _chatProfileRepository.Update(chatProfile);
                _unitOfWork.SaveChanges();
            }
        }


        public ChatProfile Get(int id)
        {
            return _chatProfileRepository.Get(id);
        }

        /// <summary>
        /// Looks a profile up by its public Key rather than its database Id.
        /// </summary>
        public ChatProfile Get(Guid key)
        {
            return _chatProfileRepository.Get(cp => cp.Key == key);
        }

        /// <summary>
        /// Text of one language for the profile with this Key; the filter reaches the key through
        /// the ChatProfile navigation.
        /// </summary>
        public ChatProfileText GetText(Guid key, string langTag)
        {
            return _chatProfileTextRepository.Get(chpt => chpt.ChatProfile.Key == key && chpt.LangTag == langTag);
        }

        /// <summary>
        /// Same lookup as above, keyed by profile Id instead of Key.
        /// </summary>
        public ChatProfileText GetText(int chatProfileId, string langTag)
        {
            return _chatProfileTextRepository.Get(chpt => chpt.ChatProfile.Id == chatProfileId && chpt.LangTag == langTag);
        }

        /// <summary>
        /// Returns null both when the page id is unknown and when the stored page has no profile.
        /// </summary>
        public ChatProfile GetChatProfileByFacebookPageId(string pageId)
        {
            return _chatProfileFacebookPageRepository.Get(pageId)?.ChatProfile;
        }

        /// <summary>
        /// Brings a profile's Facebook pages in line with the pages currently granted. Pages of
        /// this profile missing from facebookPages lose their token and become inactive. A given
        /// page that is unknown is created under this profile; a known page owned by another
        /// profile that still has a token is left alone; any other known page is moved to or kept
        /// on this profile with the new token and name and marked active. Example: profile 5 holds
        /// A and B, the list has B and C, C belongs to profile 7 with a token: A is deactivated, B
        /// refreshed, C skipped.
        /// </summary>
        public void SynchronizeFacebookPages(int chatProfileId, IEnumerable<FacebookPage> facebookPages)
        {
            // Include loads the stored page collection with the profile, so the deactivation loop
            // below sees every page already linked.
            var chatProfile =
                _chatProfileRepository.Query()
                    .Include(p => p.ChatProfileFacebookPages)
                    .FirstOrDefault(p => p.Id == chatProfileId);
            if (chatProfile != null)
            {
                if (chatProfile.ChatProfileFacebookPages == null)
                    chatProfile.ChatProfileFacebookPages = new List<ChatProfileFacebookPage>();
                // With a null facebookPages the test becomes null != true, which holds, so every
                // page of the profile is deactivated.
                foreach (var cp in chatProfile.ChatProfileFacebookPages.Where(dbp =>
                    facebookPages?.Select(fp => fp.Id).Contains(dbp.Id) != true))
                {
                    cp.AccessToken = null;
                    cp.Active = false;
                }
                if (facebookPages != null)
                    foreach (var fp in facebookPages)
                    {
                        var cp = _chatProfileFacebookPageRepository.Get(fp.Id);
                        if (cp == null)
                        {
                            cp = new ChatProfileFacebookPage();
                            chatProfile.ChatProfileFacebookPages.Add(cp);
                            cp.Id = fp.Id;
                        }
                        else
                        {
                            // A page bound to another profile with a live token keeps that
                            // binding; one whose token was cleared can be taken over by this
                            // profile.
                            if (cp.ChatProfileId != chatProfileId && cp.AccessToken != null) continue;
                        }
                        cp.ChatProfileId = chatProfileId;
                        cp.AccessToken = fp.AccessToken;
                        cp.Name = fp.Name;
                        cp.Active = true;
                    }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Copies id, token and name into a FacebookPage object, or returns null for an unknown
        /// page id; the Active flag and owning profile are not copied.
        /// </summary>
        public FacebookPage SelectFacebookPage(string pageId)
        {
            var cp = _chatProfileFacebookPageRepository.Get(pageId);
            if (cp == null) return null;
            return new FacebookPage()
            {
                Id = cp.Id,
                AccessToken = cp.AccessToken,
                Name = cp.Name
            };
        }

        /// <summary>
        /// Deactivates and clears the token of only those pages of this profile whose ids are
        /// listed; pages of other profiles are not touched, and nothing is saved when the profile
        /// or its page collection is missing.
        /// </summary>
        public void PermanentlyDeactivateFacebookPages(int id, IEnumerable<string> facebookPagesIds)
        {
            var chatProfile =
                _chatProfileRepository.Query()
                    .Include(p => p.ChatProfileFacebookPages)
                    .FirstOrDefault(p => p.Id == id);
            if (chatProfile != null)
            {
                if (chatProfile.ChatProfileFacebookPages == null) return;
                foreach (var cp in chatProfile.ChatProfileFacebookPages.Where(p => facebookPagesIds.Contains(p.Id)).ToList())
                {
                    cp.Active = false;
                    cp.AccessToken = null;
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Sets each stored page's Active flag from the dictionary: a page is active only when its
        /// id is present with true, so ids missing from the dictionary switch their pages off.
        /// Tokens stay as they are.
        /// </summary>
        public ChatProfile SetFacebookPagesActivity(bool isNew, int id, bool isInternal, string name, IDictionary<string, bool> facebookPages)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                if (chatProfile.ChatProfileFacebookPages != null)
                    foreach (var cp in chatProfile.ChatProfileFacebookPages)
                    {
                        cp.Active = facebookPages.TryGetValue(cp.Id, out var active) && active;
                    }
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        /// <summary>
        /// Replaces the profile's operator groups and individual operators with the given lists.
        /// The profile is committed first so new ChatProfileOperator rows can carry its Id. Group
        /// ids that match no stored group are dropped silently, and a null list counts as empty,
        /// which removes every assignment of that kind.
        /// </summary>
        public ChatProfile SaveOperators(bool isNew, int id, bool isInternal, string name, List<string> operators, List<int> operatorGroups, int maxChatsPerOperator)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
                chatProfile.OperatorGroups.Clear();
                if (operatorGroups == null)
                {
                    operatorGroups = new List<int>();
                }
                chatProfile.OperatorGroups = _operatorGroupRepository.Query().Where(wh => operatorGroups.Contains(wh.Id)).ToList();
                chatProfile.ChatProfileOperators.Clear();
                if (operators == null)
                {
                    operators = new List<string>();
                }
                chatProfile.ChatProfileOperators = operators.Select(sl => new ChatProfileOperator()
                {
                    UserProviderKey = sl,
                    ChatProfileId = chatProfile.Id
                }).ToList();
                // A limit of zero or below means no limit and is stored as null: 5 stays 5, while
                // 0 and -3 both become null.
                chatProfile.MaxChatsPerOperator = maxChatsPerOperator <= 0 ? (int?)null : maxChatsPerOperator;
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        /// <summary>
        /// The nullable ints are cast straight to ChatProfileSoundsEnum, so null means no sound and
        /// any other number is stored without checking that it names a defined member; volumes are
        /// stored as given.
        /// </summary>
        public ChatProfile SaveSounds(bool isNew, int id, bool isInternal, string name, int? newChatSound, int newChatSoundVolume, int? newMessageSound, int newMessageSoundVolume)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                chatProfile.NewChatSound = (ChatProfileSoundsEnum?)newChatSound;
                chatProfile.NewChatSoundVolume = newChatSoundVolume;
                chatProfile.NewMessageSound = (ChatProfileSoundsEnum?)newMessageSound;
                chatProfile.NewMessageSoundVolume = newMessageSoundVolume;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        public ChatProfile SaveCalendar(bool isNew, int id, bool isInternal, string name, int? calendarId, bool enableCalendarInfo)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                chatProfile.CalendarId = calendarId;
                // Calendar info can only be on when a calendar is chosen: calendarId null forces
                // it false even if enableCalendarInfo is true.
                chatProfile.EnableCalendarInfo = calendarId.HasValue && enableCalendarInfo;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        /// <summary>
        /// Replaces or switches off the bot of the profile named by config.ChatProfileId, and does
        /// nothing when that profile does not exist. Enabling puts config, whose subtype decides
        /// the bot kind, in place of any stored configuration. Disabling keeps the stored
        /// configuration and only clears its Enabled flag; when none is stored nothing is created.
        /// </summary>
        private void SaveChatBotConfiguration(ChatProfileBotConfiguration config)
        {
            var chatProfile = _chatProfileRepository.Get(config.ChatProfileId);
            if (chatProfile != null)
            {
                if (config.Enabled)
                {
                    if (chatProfile.BotConfiguration != null)
                    {
                        // A null PhotoLastUpdatedUtc means no file came with this save, so the
                        // stored photo, its hash and its timestamp are carried over into the new
                        // configuration.
                        if (!config.PhotoLastUpdatedUtc.HasValue)
                        {
                            config.PhotoContent = chatProfile.BotConfiguration.PhotoContent;
                            config.PhotoHash = chatProfile.BotConfiguration.PhotoHash;
                            config.PhotoLastUpdatedUtc = chatProfile.BotConfiguration.PhotoLastUpdatedUtc;
                        }
                        // The old configuration is detached and committed in its own save before
                        // config is attached, so the profile never points at both at once.
                        chatProfile.BotConfiguration = null;
                        _chatProfileRepository.Update(chatProfile);
                        _unitOfWork.SaveChanges();
                    }
                    chatProfile.BotConfiguration = config;
                }
                else
                {
                    if (chatProfile.BotConfiguration != null)
                    {
                        chatProfile.BotConfiguration.Enabled = false;
                    }
                }
                _chatProfileRepository.Update(chatProfile);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Fills the settings shared by every bot kind into destiny. Photo fields change only when
        /// a file was posted: a non-empty file is decoded, passed through
        /// ImageUtils.ResizeImageAndPanSquare with 50, stored as PNG and hashed with
        /// ImageUtils.GetUrlHash; an empty file leaves photo and hash null. Either way
        /// PhotoLastUpdatedUtc is stamped, so SaveChatBotConfiguration carries no old photo over
        /// and an empty upload removes it. A decoding or resizing failure is logged and rethrown
        /// wrapped in a new exception.
        /// </summary>
        private static void AssignBasicBotConfig(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, bool useChatBotFormFlow,
            string formWelcomeText, ChatProfileBotConfiguration destiny)
        {
            destiny.ChatProfileId = id;
            destiny.Enabled = enabled;
            destiny.MessageDelay = messageDelay;
            destiny.BotName = botName;
            destiny.UseChatBotFormFlow = useChatBotFormFlow;
            destiny.FormWelcomeText = formWelcomeText;
            if (botImage != null)
            {
                byte[] imageData = null;
                if (botImage != null && botImage.ContentLength > 0)
                {
                    try
                    {
                        var originalImage = Image.FromStream(botImage.InputStream);
                        imageData = ImageUtils.ConvertImageToByteArray(ImageUtils.ResizeImageAndPanSquare(originalImage, 50), ImageFormat.Png);
                    }
                    catch (Exception e)
                    {
                        Logs.AddErrorLog(e);
                        throw new Exception("Image exception", e);
                    }
                }
                destiny.PhotoContent = imageData;
                destiny.PhotoHash = imageData != null ? ImageUtils.GetUrlHash(imageData, 10) : null;
                destiny.PhotoLastUpdatedUtc = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Builds a plain ChatProfileBotConfiguration from the shared settings and saves it through
        /// the private overload.
        /// </summary>
        public void SaveChatBotConfiguration(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, bool useChatBotFormFlow, string formWelcomeText)
        {
            var config = new ChatProfileBotConfiguration();
            AssignBasicBotConfig(id, enabled, messageDelay, botName, botImage, useChatBotFormFlow, formWelcomeText, config);
            SaveChatBotConfiguration(config);
        }

        /// <summary>
        /// Builds a ChatProfileRenmenexBotConfiguration with the shared settings plus url,
        /// credentials, QnAKbName, NluKB and welcome text, then saves it; it takes the place of any
        /// stored bot, whatever kind that was.
        /// </summary>
        public void SaveRenmenexConfiguration(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, string url, string credName, string credPassword, string qnAKbName, string nluKB, string welcomeText, bool useChatBotFormFlow, string formWelcomeText)
        {
            var config = new ChatProfileRenmenexBotConfiguration();
            AssignBasicBotConfig(id, enabled, messageDelay, botName, botImage, useChatBotFormFlow, formWelcomeText, config);
            config.Url = url;
            config.CredentialsName = credName;
            config.CredentialsPassword = credPassword;
            config.QnAKbName = qnAKbName;
            config.NluKB = nluKB;
            config.WelcomeText = welcomeText;
            SaveChatBotConfiguration(config);
        }

        /// <summary>
        /// Builds a ChatProfileIxlebexBotConfiguration with the shared settings plus url and the
        /// welcome-message flag, then saves it like the other kinds.
        /// </summary>
        public void SaveIxlebexConfiguration(int id, bool enabled, int messageDelay, string botName, HttpPostedFileBase botImage, string url, bool useWelcomeMessage, bool useChatBotFormFlow, string formWelcomeText)
        {
            var config = new ChatProfileIxlebexBotConfiguration();
            AssignBasicBotConfig(id, enabled, messageDelay, botName, botImage, useChatBotFormFlow, formWelcomeText, config);
            config.Url = url;
            config.UseWelcomeMessage = useWelcomeMessage;
            SaveChatBotConfiguration(config);
        }

        /// <summary>
        /// Saves the pre-chat and offline form settings of a profile, its two recipient lists and
        /// its custom fields. After the profile is committed, stored fields not listed in update
        /// are deleted, every recipient row of both lists is deleted and inserted again from the
        /// arguments, fields in update are overwritten and fields in news inserted, all in one
        /// final SaveChanges. update and news must not be null, and each id in update must belong
        /// to a stored field. Example: stored fields 1, 2 and 3 with update holding 1 and 3 leaves
        /// field 2 deleted.
        /// </summary>
        public ChatProfile SaveForm(bool isNew, int id, bool isInternal, string name, bool isEnabled, bool isEnabledOffLineForm,
            bool nameRequired,
            bool nameShow,
            bool emailRequired,
            bool emailShow,
            bool telephoneRequired,
            bool telephoneShow,
            List<ChatProfileUserAndEmail> usersAndEmails,
            List<MissedChatUserAndEmail> missedChatUsersAndEmails,
            bool missedChatEnableSendEmail,
            bool enableSendEmail,
            bool enableCreateTicket,
            TicketTypeEnum ticketType, string serviceId, int mailboxId,
            List<ChatProfileCustomFormField> update,
            List<ChatProfileCustomFormField> news)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {

                chatProfile.ActiveForm = isEnabled;
                chatProfile.ActiveOffLineForm = isEnabledOffLineForm;
                chatProfile.NameRequired = nameRequired;
                chatProfile.NameShow = nameShow;
                chatProfile.EmailRequired = emailRequired;
                chatProfile.EmailShow = emailShow;
                chatProfile.TelephoneRequired = telephoneRequired;
                chatProfile.TelephoneShow = telephoneShow;
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                chatProfile.OfflineFormEnableSendEmail = enableSendEmail;
                chatProfile.MissedChatEnableSendEmail = missedChatEnableSendEmail;
                chatProfile.OfflineFormEnableCreateTicket = enableCreateTicket;
                chatProfile.OfflineFormTicketType = ticketType;
                chatProfile.OfflineFormServiceTreeId = serviceId;
                chatProfile.OfflineFormMailboxId = mailboxId;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();

                // ids stays a deferred sequence over update and is read again for each stored
                // field tested below.
                var ids = update.Select(sl => sl.Id);

                var newly = chatProfile.CustomFormFields.Where(wh => !ids.Contains(wh.Id)).ToList();
                foreach (var chatProfileCustomFormField in newly)
                {
                    _chatProfileCustomerFormFieldRepository.Delete(chatProfileCustomFormField);
                }
                if (chatProfile.ChatProfileUsersAndEmails != null)
                    foreach (var id2Delete in chatProfile.ChatProfileUsersAndEmails.ToList())
                    {
                        _chatProfileUserAndEmailRepository.Delete(id2Delete);
                    }
                if (chatProfile.MissedChatUsersAndEmails != null)
                    foreach (var id2Delete in chatProfile.MissedChatUsersAndEmails.ToList())
                    {
                        _missedChatUserAndEmailRepository.Delete(id2Delete);
                    }
                foreach (var field in update)
                {
                    // The stored field is loaded by id; Type, Index, Required and the localization
                    // collection are copied, while its ChatProfileId stays as stored.
                    var f = _chatProfileCustomerFormFieldRepository.Get(field.Id);
                    f.Type = field.Type;
                    f.Index = field.Index;
                    f.Required = field.Required;
                    f.ChatProfileCustomFormFieldLocalizations = field.ChatProfileCustomFormFieldLocalizations;



                    _chatProfileCustomerFormFieldRepository.Update(f);
                }
                if (usersAndEmails != null)
                    foreach (var u in usersAndEmails)
                    {
                        // Fresh rows copy only Email and User, so ids or profile links on the
                        // incoming objects are ignored.
                        _chatProfileUserAndEmailRepository.Insert(new ChatProfileUserAndEmail() { ChatProfileId = chatProfile.Id, Email = u.Email, User = u.User });
                    }
                if (missedChatUsersAndEmails != null)
                    foreach (var u in missedChatUsersAndEmails)
                    {
                        _missedChatUserAndEmailRepository.Insert(new MissedChatUserAndEmail() { ChatProfileId = chatProfile.Id, Email = u.Email, User = u.User });
                    }

                foreach (var field in news)
                {
                    // Only index, required flag, type and localizations are taken from the
                    // incoming field; any Id it carries is not used.
                    var f = new ChatProfileCustomFormField()
                    {
                        ChatProfileId = chatProfile.Id,



                        Index = field.Index,
                        Required = field.Required,
                        Type = field.Type,
                        ChatProfileCustomFormFieldLocalizations = field.ChatProfileCustomFormFieldLocalizations
                    };




                    _chatProfileCustomerFormFieldRepository.Insert(f);
                }

                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        /// <summary>
        /// Upserts the localizations of one field by language tag: a stored row for the field and
        /// tag is updated, otherwise a new row linked to the field is inserted, and Title and
        /// HelpText are copied either way. A null collection is ignored, and stored rows for tags
        /// absent from the input are left as they are. It calls no SaveChanges, so the changes wait
        /// for the caller's save.
        /// </summary>
        private void ProcessCustomFormFieldLocalizations(ChatProfileCustomFormField customFormField)
        {
            if (customFormField.ChatProfileCustomFormFieldLocalizations == null)
                return;
            foreach (var localization in customFormField.ChatProfileCustomFormFieldLocalizations.ToList())
            {
                var dbLocalization = _chatProfileCustomFormFieldLocalizationRepository.Get(l => l.ChatProfileCustomFormFieldId == customFormField.Id && l.LangTag == localization.LangTag);
                if (dbLocalization != null)
                    _chatProfileCustomFormFieldLocalizationRepository.Update(dbLocalization);
                else
                {
                    dbLocalization = new ChatProfileCustomFormFieldLocalization();
                    dbLocalization.ChatProfileCustomFormField = customFormField;
                    dbLocalization.LangTag = localization.LangTag;
                    _chatProfileCustomFormFieldLocalizationRepository.Insert(dbLocalization);
                }
                dbLocalization.Title = localization.Title;
                dbLocalization.HelpText = localization.HelpText;
            }
        }














        /// <summary>
        /// Marks a guest session fulfilled and records the operator once per provider key, so
        /// repeating the call for the same operator adds no second row. An unknown id, or a session
        /// that is not a guest session, changes nothing.
        /// </summary>
        public void SetOperatorOfSession(string operatorProviderKey, string operatorFullName, DateTime date, string sessionId)
        {
            var chatSession = _chatSessionRepository.Query().FirstOrDefault(fr => fr.Id == sessionId) as ChatGuestSession;



            if (chatSession != null)
            {
                chatSession.Fulfilled = true;
                if (chatSession.ChatSessionOperators == null)
                {
                    chatSession.ChatSessionOperators = new List<ChatSessionOperator>(1);
                }
                if (!chatSession.ChatSessionOperators.Any(fr => fr.OperatorProviderKey == operatorProviderKey))
                {
                    chatSession.ChatSessionOperators.Add(new ChatSessionOperator() { ChatSessionId = sessionId, OperatorProviderKey = operatorProviderKey, OperatorFullName = operatorFullName });
                }
                _chatSessionRepository.Update(chatSession);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Turns a guest's connection data into a ChatConnection entity: browser and OS become
        /// "name version" strings, and the geo fields are copied when geo data is present. Latitude
        /// and longitude come from Loc, split at the first comma, so "51.5,-0.12" gives 51.5 and
        /// -0.12. Longitude is only parsed after latitude parsed, and a part that fails leaves its
        /// value unset. Null input gives null.
        /// </summary>
        private static ChatConnection ChatConnection2ChatConnection(IChatGuestConnection chatConnection)
        {
            if (chatConnection == null)
                return null;
            var conn = new ChatConnection()
            {
                Browser =
                    $"{chatConnection.UserAgent.Browser.name} {chatConnection.UserAgent.Browser.version}",
                Os = $"{chatConnection.UserAgent.OS.name} {chatConnection.UserAgent.OS.version}",
                Ip = chatConnection.Geo?.Ip,
                City = chatConnection.Geo?.City,
                Region = chatConnection.Geo?.Region,
                Country = chatConnection.Geo?.Country,
                Postal = chatConnection.Geo?.Postal
            };
            if (chatConnection.Geo != null)
            {
                var latlng = chatConnection.Geo.Loc.Split(",".ToCharArray(), 2);
                // NumberStyles.Float accepts surrounding spaces, a sign, a decimal point and an
                // exponent, so " -0.12" parses while a value with a thousands separator does not.
                if (latlng.Length == 2 && double.TryParse(latlng[0], NumberStyles.Float, GeoCulture, out var val))
                {
                    conn.Latitude = val;
                    if (double.TryParse(latlng[1], NumberStyles.Float, GeoCulture, out val))
                    {
                        conn.Longitude = val;
                    }
                }
            }
            return conn;
        }

        /// <summary>
        /// Writes a live guest session into the store, inserting it when session is null or has no
        /// Id and updating it otherwise. The profile named by GuestChatProfileKey must exist, or an
        /// exception is thrown before the session is staged. GuestId comes from the guest key, and
        /// UserId is set only when MembershipR finds a user for that key. The connection is rebuilt
        /// from the guest user's last connection, and new messages and Facebook page data are added
        /// before one SaveChanges.
        /// </summary>
        public void InsertOrUpdateGuestSession<TEntitySession>(Domain.Model.Chat.ChatGuestSession chatSession, TEntitySession session = null)
            where TEntitySession : ChatGuestSession, new()
        {
            if (session == null)
            {
                // A missing entity is created as the requested subtype, stamped with the current
                // UTC time as its creation date.
                session = new TEntitySession()
                {
                    CreationDateUtc = DateTime.UtcNow
                };
            }

            session.GuestId = chatSession.GuestProviderKey;
            if (MembershipR.GetUserByUserProviderKey(chatSession.GuestProviderKey) != null) session.UserId = chatSession.GuestProviderKey;

            var chatProfileId =
                _chatProfileRepository.Get(cp => cp.Key == chatSession.GuestChatProfileKey)?.Id;
            if (chatProfileId != null) session.ChatProfileId = chatProfileId.Value;
            else throw new Exception("Chat profile not found.");

            // The as-cast gives null when the last connection is not a ChatGuestConnection, and
            // the session then gets no connection.
            session.ChatConnection = ChatConnection2ChatConnection(chatSession.GuestUserSession.User.LastConnection as ChatGuestConnection);

            if (null == session.Id)
            {
                // The new connection is linked through the session object itself, since the
                // session has no stored row yet; both are inserted together.
                if (session.ChatConnection != null) session.ChatConnection.ChatSession = session;
                session.Id = chatSession.SessionId;
                _chatSessionRepository.Insert(session);
            }
            else
            {
                if (session.ChatConnection != null)
                {
                    // For a stored session the connection gets the session's id directly and is
                    // updated through its own repository.
                    session.ChatConnection.ChatSessionId = session.Id;
                    _chatConnectionRepository.Update(session.ChatConnection);
                }
                _chatSessionRepository.Update(session);
            }
            FillSessionMessages(chatSession, session);
            FillSessionProperties(chatSession, session);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Copies the Facebook page id only when both the live session and the entity are Facebook
        /// sessions; any other pair is left unchanged.
        /// </summary>
        private void FillSessionProperties(Domain.Model.Chat.ChatSession sourceSession, ChatSession session)
        {
            if (sourceSession is Domain.Model.Chat.ChatFacebookSession sourceFbsession)
            {
                if (session is ChatFacebookSession fbSession)
                {
                    fbSession.FacebookPageId = sourceFbsession.PageId;
                }
            }
        }

        /// <summary>
        /// Appends only messages newer than the last one stored. The domain session is asked for
        /// messages from the last stored id plus one, so stored ids 1 to 7 make GetMessages receive
        /// 8. With nothing stored the id is null, null + 1 stays null and null is passed on. A new
        /// list is made only when nothing was stored and there is something to add.
        /// </summary>
        private void FillSessionMessages(Domain.Model.Chat.ChatSession chatSession, ChatSession session)
        {
            var lastMessageId = session.ChatMessages?.LastOrDefault()?.Id;
            var newMessages = chatSession.GetMessages(lastMessageId + 1);
            if (newMessages.Any())
            {
                if (lastMessageId == null)
                    session.ChatMessages = new List<ChatMessage>(newMessages.Count());
            }
            foreach (var msg in newMessages)
            {
                session.ChatMessages.Add(ChatMessage2ChatMessage(msg));
            }
        }

        /// <summary>
        /// Stores a new operator-to-operator session under the domain session's id. Exactly two
        /// user sessions are required, otherwise ArgumentException is thrown and nothing is stored.
        /// Each participant gets a user-session row whose SpotTimestamp equals the creation time.
        /// </summary>
        public void InsertMessengerPeerSession(Domain.Model.Chat.ChatMessengerSession chatSession)
        {
            var userProviderKeys = chatSession.GetAllUserSessions().Select(us => us.User);
            if (userProviderKeys.Count() != 2) throw new ArgumentException("Peer session does not contain two operators.");
            var utcNow = DateTime.UtcNow;
            var session = new ChatMessengerPeerSession()
            {
                CreationDateUtc = utcNow
            };
            session.Id = chatSession.SessionId;
            session.ChatMessengerUserSessions = userProviderKeys.Select(o => new ChatMessengerUserSession()
            {
                SessionId = session.Id,
                UserProviderKey = o.UserProviderKey,
                SpotTimestamp = utcNow
            }).ToArray();

            // The user-session rows travel in the session's navigation collection, so one Insert
            // and one save store all three rows.
            _chatSessionRepository.Insert(session);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Finds the messenger session whose participant list holds exactly two keys, both given
        /// ones among them, and returns null unless that session is a ChatMessengerPeerSession. The
        /// result carries the session id, the newest messages and every participant's spot data.
        /// </summary>
        public GetMessengerPeerSessionStruct? GetMessengerPeerSession(
            string userProviderKey1, string userProviderKey2)
        {
            // Participant keys are projected next to each session so the two-key test runs inside
            // the database query.
            var messengerPeerSession =
                _chatMessengerSessionRepository.Query()
                    .Select(s => new
                    {
                        session = s,
                        userProviderKeys = s.ChatMessengerUserSessions.Select(us => us.UserProviderKey)
                    })
                    .FirstOrDefault(a =>
                        a.userProviderKeys.Count() == 2
                        && a.userProviderKeys.Contains(userProviderKey1)
                        && a.userProviderKeys.Contains(userProviderKey2)
                    );
            // The query can match any messenger session type; the as-cast turns a match of another
            // type into null, which ends in a null result.
            var messengerPeerSessionEntity = messengerPeerSession?.session as ChatMessengerPeerSession;
            if (messengerPeerSessionEntity != null)
            {
                // Sorting by descending id and taking MessagesLoadCount picks the newest 26, and
                // the second OrderBy restores ascending order: with ids 1 to 40 the result holds
                // 15 to 40. UserSessionsSpots fetches three columns and builds the structs in
                // memory after AsEnumerable; it is not materialized, so its query runs each time
                // the caller enumerates it.
                var sessionInfo = new GetMessengerPeerSessionStruct
                {
                    SessionId = messengerPeerSessionEntity.Id,
                    Messages = _chatMessageRepository.Query().Where(m => m.SessionId == messengerPeerSessionEntity.Id)
                        .OrderByDescending(m => m.Id).Take(MessagesLoadCount).OrderBy(m => m.Id).ToArray(),
                    UserSessionsSpots =
                        _chatMessengerUserSessionRepository.Query()
                            .Where(us => us.SessionId == messengerPeerSessionEntity.Id)
                            .Select(us => new
                            {
                                us.UserProviderKey,
                                us.SpotTimestamp,
                                us.SpotMessageId
                            })
                            .AsEnumerable()
                            .Select(us => new GetMessengerPeerSessionStruct.GetMessengerSpotStruct()
                            {
                                UserProviderKey = us.UserProviderKey,
                                SpotTimestamp = us.SpotTimestamp,
                                SpotMessageId = us.SpotMessageId
                            }),
                };
                return sessionInfo;
            }
            return null;
        }

        public ChatMessengerUser GetMessengerUser(string userProviderKey)
        {
            return _chatMessengerUserRepository.Get(userProviderKey);
        }

        /// <summary>
        /// A missing user is created and given the status and last activity. An existing user
        /// changes only when overwrite is true; otherwise the call ends without saving.
        /// </summary>
        public void SetMessengerUser(string userProviderKey, bool overwrite, ChatMessengerUserStatusEnum status,
            DateTime? lastActivity)
        {
            bool willAdd = false;
            var messengerUser = _chatMessengerUserRepository.Get(userProviderKey);
            if (messengerUser == null)
            {
                messengerUser = new ChatMessengerUser();
                messengerUser.UserProviderKey = userProviderKey;
                _chatMessengerUserRepository.Insert(messengerUser);
                willAdd = true;
            }
            if (overwrite || willAdd)
            {
                messengerUser.LastActivity = lastActivity;
                messengerUser.Status = status;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the stored settings, or an unsaved default with sounds on when the user has
        /// none; the default is not inserted.
        /// </summary>
        public ChatMessengerUserSettings GetMessengerUserSettings(string userProviderKey)
        {
            var settings = _chatMessengerUserSettingsRepository.Get(userProviderKey);
            if (settings == null)
            {
                settings = new ChatMessengerUserSettings();
                settings.UserProviderKey = userProviderKey;
                settings.Sounds = true;
            }
            return settings;
        }

        /// <summary>
        /// Saves a detached settings object, as an update when a row with its key exists and as an
        /// insert otherwise. Existence is checked before the object is attached to the context; the
        /// cast requires the repository's query to be the DbSet itself and throws otherwise.
        /// </summary>
        public void SetMessengerUserSettings(ChatMessengerUserSettings settings)
        {
            var willOverwrite = _chatMessengerUserSettingsRepository.Query().Any(s => s.UserProviderKey == settings.UserProviderKey);
            ((DbSet<ChatMessengerUserSettings>)_chatMessengerUserSettingsRepository.Query()).Attach(settings);
            if (willOverwrite)
                _chatMessengerUserSettingsRepository.Update(settings);
            else
            {
                _chatMessengerUserSettingsRepository.Insert(settings);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Records that a user has seen a session up to spotMessageId at spotTimestamp, creating
        /// the user-session row when it is missing. The unspotted counter and the last unspotted
        /// message link are reset, as AddChatMessageToSession does for a sender.
        /// </summary>
        public void SpotMessengerUserSession(string userProviderKey, string sessionId, DateTime spotTimestamp,
            int spotMessageId)
        {
            var us = _chatMessengerUserSessionRepository.Get(u => u.UserProviderKey == userProviderKey && u.SessionId == sessionId);
            if (us != null)
            {
                _chatMessengerUserSessionRepository.Update(us);
            }
            else
            {
                us = new ChatMessengerUserSession()
                {
                    UserProviderKey = userProviderKey,
                    SessionId = sessionId
                };
                _chatMessengerUserSessionRepository.Insert(us);
            }
            us.SpotTimestamp = spotTimestamp;
            us.SpotMessageId = spotMessageId;
            us.UnspottedMessagesCount = 0;
            us.LastUnspottedMessageId = null;
            us.LastUnspottedMessageSessionId = null;
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Caller name and key come from the call's user; date and length are copied unchanged.
        /// </summary>
        private ChatCall ChatCall2ChatCall(Domain.Model.Chat.ChatCall chatCall)
        {
            return new ChatCall()
            {
                Date = chatCall.Date,
                CallerFullName = chatCall.User.FullName,
                CallerProviderKey = chatCall.User.UserProviderKey,
                CallLength = chatCall.Length
            };
        }


        /// <summary>
        /// The domain message id becomes the entity Id, which FillSessionMessages relies on when it
        /// resumes after the last stored id. Text is filled only for text messages and the
        /// second-user fields only for event messages; every other kind leaves them null.
        /// </summary>
        private ChatMessage ChatMessage2ChatMessage(ChatBaseMessage chatMessage)
        {
            var chat = new ChatMessage()
            {
                Id = chatMessage.Id,
                Date = chatMessage.Date,
                SenderFullName = chatMessage.FullName,
                SenderProviderKey = chatMessage.UserProviderKey,
                Text = (chatMessage as ChatTextMessage)?.PlainText,
                Type = chatMessage.Type,
                User2FullName = (chatMessage as ChatEventMessage)?.User2FullName,
                User2ProviderKey = (chatMessage as ChatEventMessage)?.User2ProviderKey
            };


            return chat;
        }


        /// <summary>
        /// Copies name, email and telephone, and one custom value per custom field. Text fields
        /// store Val as a string and Checkbox fields as a nullable bool; these casts throw when Val
        /// holds another type. Fields of any other type keep only their Type and field id. A null
        /// custom field list leaves ChatFormCustomValues unset.
        /// </summary>
        private static ChatForm ChatForm2ChatForm(Domain.Model.Chat.ChatForm chatForm)
        {
            var entity = new ChatForm
            {
                Name = chatForm.Name,
                Email = chatForm.Email,
                Telephone = chatForm.Telephone
            };

            if (chatForm.CustomFields != null)
            {
                entity.ChatFormCustomValues = new List<ChatFormCustomValue>(chatForm.CustomFields.Count());
                foreach (var customField in chatForm.CustomFields)
                {
                    var customFieldEntity = new ChatFormCustomValue();
                    customFieldEntity.Type = customField.Type;
                    customFieldEntity.ChatProfileCustomFormFieldId = customField.Id;
                    switch (customField.Type)
                    {
                        case ChatProfileCustomFormFieldType.Text:
                            customFieldEntity.StringValue = (string)customField.Val;
                            break;
                        case ChatProfileCustomFormFieldType.Checkbox:
                            customFieldEntity.BoolValue = (bool?)customField.Val;
                            break;
                    }
                    customFieldEntity.ChatForm = entity;
                    entity.ChatFormCustomValues.Add(customFieldEntity);
                }
            }
            return entity;
        }

        /// <summary>
        /// Appends a converted message to its session and ignores messages whose session is
        /// unknown. In messenger sessions it also keeps unread state per participant, then commits
        /// everything in one save.
        /// </summary>
        public void AddChatMessageToSession(ChatBaseMessage chatMessage)
        {
            var session = _chatSessionRepository.Query().FirstOrDefault(s => s.Id == chatMessage.SessionId);
            if (null == session) return;
            // The list is created on first use so the very first message of a session can be
            // added.
            if (session.ChatMessages == null)
            {
                session.ChatMessages = new List<ChatMessage>(1);
            }
            var addingMessage = ChatMessage2ChatMessage(chatMessage);
            session.ChatMessages.Add(addingMessage);
            // Everyone except the sender has UnspottedMessagesCount raised and the message set as
            // last unspotted, but only for Common messages, while the sender's counter and link
            // are reset. When A posts a common message in a session with B, B goes from 3 to 4 and
            // A drops to 0.
            if (session is ChatMessengerSession messengerSession)
            {
                foreach (var us in messengerSession.ChatMessengerUserSessions)
                {
                    if (us.UserProviderKey != chatMessage.UserProviderKey)
                    {
                        if (addingMessage.Type == ChatMessageType.Common)
                        {
                            us.UnspottedMessagesCount++;
                            us.LastUnspottedMessage = addingMessage;
                        }
                    }
                    else
                    {
                        us.UnspottedMessagesCount = 0;
                        us.LastUnspottedMessageId = null;
                        us.LastUnspottedMessageSessionId = null;
                    }
                }
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Appends a call record to the session named by chatCall.Session; an unknown session is
        /// ignored without error.
        /// </summary>
        public void AddChatCallToSession(Domain.Model.Chat.ChatCall chatCall)
        {
            var session = _chatSessionRepository.Query().FirstOrDefault(s => s.Id == chatCall.Session.SessionId);
            if (null == session) return;
            if (session.ChatCalls == null)
            {
                session.ChatCalls = new List<ChatCall>(1);
            }
            session.ChatCalls.Add(ChatCall2ChatCall(chatCall));
            _unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Replaces the form of a guest session. An unknown profile key throws; an unknown session,
        /// or one that is not a guest session, returns without change. The old form's custom values
        /// are deleted first, then the new form is linked to the profile and session, and
        /// everything is committed in one save.
        /// </summary>
        public void SetChatFormOfSession(Domain.Model.Chat.ChatForm chatForm, string sessionId)
        {
            var chatProfileId =
                _chatProfileRepository.Query().FirstOrDefault(cp => cp.Key == chatForm.ChatProfileKey)?.Id;
            if (chatProfileId == null) throw new Exception("Chat profile does not exist.");



            var session =
                _chatSessionRepository.Query().FirstOrDefault(s => s.Id == sessionId) as ChatGuestSession;
            if (null == session) return;

            if (session.ChatForm != null)
            {
                foreach (var customValue in session.ChatForm.ChatFormCustomValues.ToArray())
                {
                    _chatFormCustomValueRepository.Delete(customValue);
                }
            }

            session.ChatForm = ChatForm2ChatForm(chatForm);
            session.ChatForm.ChatProfileId = chatProfileId.Value;
            session.ChatForm.SessionId = session.Id;



            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Replaces a guest session's connection data and updates it under the session's id;
        /// unknown or non-guest sessions are ignored. guestConnection must not be null, because its
        /// converted result is used directly on the next lines.
        /// </summary>
        public void SetGuestConnectionOfSession(ChatGuestConnection guestConnection, string sessionId)
        {
            var session =
                _chatSessionRepository.Query().FirstOrDefault(s => s.Id == sessionId) as ChatGuestSession;
            if (null == session) return;


            session.ChatConnection = ChatConnection2ChatConnection(guestConnection);
            session.ChatConnection.ChatSessionId = session.Id;
            _chatConnectionRepository.Update(session.ChatConnection);
            _unitOfWork.SaveChanges();
        }














        /// <summary>
        /// OfType limits the search to TSession, so an id that belongs to another session type
        /// gives null.
        /// </summary>
        public TSession GetChatSession<TSession>(string id) where TSession : ChatSession
        {
            return _chatSessionRepository.Query().OfType<TSession>().FirstOrDefault(s => s.Id == id);
        }

        /// <summary>
        /// Unfiltered query over sessions of every type; the three methods below give typed queries
        /// through their own repositories.
        /// </summary>
        public IQueryable<ChatSession> ChatSessionsQuery()
        {
            return _chatSessionRepository.Query();
        }

        public IQueryable<ChatGuestSession> ChatGuestSessionsQuery()
        {
            return _chatGuestSessionRepository.Query();
        }

        public IQueryable<ChatMessengerSession> ChatMessengerSessionsQuery()
        {
            return _chatMessengerSessionRepository.Query();
        }

        public IQueryable<ChatCall> ChatCallsQuery()
        {
            return _chatCallRepository.Query();
        }








        /// <summary>
        /// Sets Fulfilled on a guest session once; a session already fulfilled, or a missing one,
        /// causes no write.
        /// </summary>
        public void FulfillSessionIfNeeded(string sessionId)
        {
            var session = GetChatSession<ChatGuestSession>(sessionId);
            if (session != null)
            {
                if (!session.Fulfilled)
                {
                    session.Fulfilled = true;
                    _chatSessionRepository.Update(session);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Computes once per guest session the seconds from the first message by someone who is not
        /// a recorded operator to the first message by an operator, counting only message types for
        /// which SentByUser holds. It needs at least one recorded operator and both messages, and
        /// stores nothing otherwise, so a later call can try again. Example: guest at 10:00:00 and
        /// operator at 10:00:45.8 store 45, since the cast to int drops the fraction.
        /// </summary>
        public void SetHostWaitingLengthIfNeeded(string sessionId)
        {
            var session = GetChatSession<ChatGuestSession>(sessionId);
            if (session != null)
            {
                if (!session.HostWaitingLength.HasValue)
                {
                    var operatorProviderKeys =
                        session.ChatSessionOperators.Select(o => o.OperatorProviderKey).ToArray();
                    if (operatorProviderKeys.Any())
                    {
                        var firstUserMessage =
                            session.ChatMessages.FirstOrDefault(
                                    m => !operatorProviderKeys.Contains(m.SenderProviderKey) &&
                                         m.Type.SentByUser())
                                ?.Date;
                        if (firstUserMessage != null)
                        {
                            var firstOperatorMessage =
                                session.ChatMessages.FirstOrDefault(
                                        m => operatorProviderKeys.Contains(m.SenderProviderKey) &&
                                             m.Type.SentByUser())
                                    ?.Date;
                            if (firstOperatorMessage != null)
                            {
                                // A zero or negative gap, such as an operator writing before the
                                // guest, leaves HostWaitingLength unset.
                                var secs = (firstOperatorMessage.Value - firstUserMessage.Value).TotalSeconds;
                                if (secs > 0) // Sanity!
                                {
                                    session.HostWaitingLength = (int)secs;
                                    _chatSessionRepository.Update(session);
                                    _unitOfWork.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes once per guest session ChatLength, the seconds from the first non-operator
        /// message of a SentByUser type to the last operator message of an ending type. When that
        /// gap is positive it also sets ChatConversationLength, from the same start to the last
        /// SentByUser message by an operator, if that gap is positive too. Example: guest starts
        /// 10:00:00, operator writes last at 10:07:30 and ends at 10:08:00, giving 480 and 450.
        /// Nothing is stored until an ending operator message exists.
        /// </summary>
        public void SetChatLengthIfNeeded(string sessionId)
        {
            var session = GetChatSession<ChatGuestSession>(sessionId);
            if (session != null)
            {
                if (!session.ChatLength.HasValue)
                {
                    var operatorProviderKeys =
                        session.ChatSessionOperators.Select(o => o.OperatorProviderKey).ToArray();
                    if (operatorProviderKeys.Any())
                    {
                        var firstUserMessage =
                            session.ChatMessages.FirstOrDefault(
                                    m => !operatorProviderKeys.Contains(m.SenderProviderKey) &&
                                         m.Type.SentByUser())
                                ?.Date;
                        if (firstUserMessage != null)
                        {
                            var lastOperatorMessage =
                                session.ChatMessages.LastOrDefault(
                                        m => operatorProviderKeys.Contains(m.SenderProviderKey) &&
                                             m.Type.IsEndingType())
                                    ?.Date;
                            if (lastOperatorMessage != null)
                            {
                                var secs = (lastOperatorMessage.Value - firstUserMessage.Value).TotalSeconds;
                                if (secs > 0) // Sanity!
                                {
                                    var lastUserMessage =
                                        session.ChatMessages.LastOrDefault(
                                                m => operatorProviderKeys.Contains(m.SenderProviderKey) &&
                                                     m.Type.SentByUser())
                                            ?.Date;
                                    if (lastUserMessage != null)
                                    {
                                        var secs2 = (lastUserMessage.Value - firstUserMessage.Value).TotalSeconds;
                                        if (secs2 > 0) // Sanity!
                                        {
                                            session.ChatConversationLength = (int)secs2;
                                        }
                                    }
                                    session.ChatLength = (int)secs;
                                    _chatSessionRepository.Update(session);
                                    _unitOfWork.SaveChanges();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the provider keys from the next method into full names through MembershipR.
        /// </summary>
        public Dictionary<string, string> GetAllOperatorsFullNamesForChatProfile(Guid chatProfileKey)
        {
            return MembershipR.GetUsersFullNamesDictionaryByUserProviderKeys(GetAllOperatorsProviderKeysForChatProfile(chatProfileKey));
        }


        /// <summary>
        /// Lists every user allowed to take chats for the profile: members of its operator groups
        /// plus directly assigned operators. Union drops duplicates, so groups {a, b} and direct
        /// operators {b, c} give a, b, c. An unknown profile key gives an empty list.
        /// </summary>
        public List<string> GetAllOperatorsProviderKeysForChatProfile(Guid chatProfileKey)
        {
            var chatProfile =
                _chatProfileRepository.Query().FirstOrDefault(fr => fr.Key == chatProfileKey);
            if (chatProfile == null) return new List<string>(0);
            var usersFromOperatorGroupsIds =
                chatProfile.OperatorGroups.SelectMany(sl => sl.Users)
                    .Select(sl => sl.UserProviderKey)
                    .Distinct();
            var usersIds = chatProfile.ChatProfileOperators.Select(sl => sl.UserProviderKey);
            return
                usersFromOperatorGroupsIds.Union(usersIds).ToList();
        }

        /// <summary>
        /// Enabled profiles only, where the user is a direct operator or a member of one of the
        /// profile's operator groups; the whole test runs in the query when the caller enumerates
        /// it.
        /// </summary>
        public IQueryable<ChatProfile> GetAllChatProfilesForOperator(string userProviderKey)
        {
            return _chatProfileRepository.Query()
                .Where(wh => wh.Enable &&
                             (wh.ChatProfileOperators.Any(an => an.UserProviderKey == userProviderKey) ||
                              wh.OperatorGroups.Any(an =>
                                  an.Users.Any(an2 => an2.UserProviderKey == userProviderKey))
                             )
                );
        }

        /// <summary>
        /// Automations of one profile, unsorted; their Index field holds the order set by
        /// SortAutomationEvent.
        /// </summary>
        public IQueryable<ChatProfileAutomation> GetAllAutomationAsQueryable(int id)
        {
            return _chatProfileAutomationRepository.Query()
                .Where(wh => wh.ChatProfileId == id);
        }

        /// <summary>
        /// Stores the inverse of the argument: enable true clears Disabled. An unknown id does
        /// nothing.
        /// </summary>
        public void DisableOrEnable(int id, bool enable)
        {
            var entity = _chatProfileAutomationRepository.Get(id);
            if (entity != null)
            {
                entity.Disabled = !enable;
                _chatProfileAutomationRepository.Update(entity);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Gives each automation its position in sortedIds as Index: [7, 3, 9] makes 7 index 0, 3
        /// index 1 and 9 index 2. An id with no automation is skipped but still uses up its
        /// position, leaving a gap. All changes go in one save, and a null list does nothing.
        /// </summary>
        public void SortAutomationEvent(List<int> sortedIds)
        {
            if (sortedIds == null)
                return;
            for (int i = 0; i < sortedIds.Count; i++)
            {
                var entity = _chatProfileAutomationRepository.Get(sortedIds[i]);
                if (entity != null)
                {
                    entity.Index = i;
                    _chatProfileAutomationRepository.Update(entity);
                }
            }
            _unitOfWork.SaveChanges();
        }

        public void DeleteAutomation(int id)
        {
            _chatProfileAutomationRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public ChatProfileAutomation GetAutomation(int id)
        {
            return _chatProfileAutomationRepository.Get(id);
        }

        /// <summary>
        /// Copies an automation within its profile as the last in order, with " (" +
        /// Localization.Copy + ")" appended to its name. Actions are copied field by field and
        /// conditions deep-copied through CloneTheCondition, so the copy shares no rows with the
        /// source. The Disabled state is kept, and an unknown id does nothing.
        /// </summary>
        public void CloneAutomation(int id)
        {
            var automation = _chatProfileAutomationRepository.Get(id);
            if (automation != null)
            {
                var item = new ChatProfileAutomation()
                {
                    ChatProfileId = automation.ChatProfileId,
                    Disabled = automation.Disabled,
                    EventType = automation.EventType,
                    Index = _chatProfileAutomationRepository.Query()
                        .Where(wh => wh.ChatProfileId == automation.ChatProfileId).Any()
                        ? _chatProfileAutomationRepository.Query()
                              .Where(wh => wh.ChatProfileId == automation.ChatProfileId).Max(mx => mx.Index) + 1
                        : 0,
                    Name = automation.Name + " (" + Localization.Copy + ")",
                    ChatProfileAutomationActions = automation.ChatProfileAutomationActions.Select(sl =>
                        new ChatProfileAutomationAction()
                        {
                            ActionType = sl.ActionType,
                            Index = sl.Index,
                            Text = sl.Text,
                        }).ToList(),
                    ChatProfileAutomationEventConditions = automation.ChatProfileAutomationEventConditions
                        .Select(sl => CloneTheCondition(sl)).ToList()
                };
                _chatProfileAutomationRepository.Insert(item);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Copies a condition tree recursively: values, field, operator, index and AND flag at each
        /// level, then every child in turn; recursion stops at conditions with no children. Values
        /// and Children must not be null, as both are enumerated.
        /// </summary>
        private ChatProfileAutomationEventCondition CloneTheCondition(ChatProfileAutomationEventCondition condition)
        {
            return new ChatProfileAutomationEventCondition()
            {
                Values = condition.Values.Select(sl => new ChatProfileAutomationEventConditionValue()
                {
                    ValueInt = sl.ValueInt,
                    ValueString = sl.ValueString,
                    ValueDateTime = sl.ValueDateTime,
                }).ToList(),
                ConditionField = condition.ConditionField,
                ConditionOperator = condition.ConditionOperator,
                Index = condition.Index,
                IsAND = condition.IsAND,
                Children = condition.Children.Select(sl => CloneTheCondition(sl)).ToList()
            };
        }

        /// <summary>
        /// Adds one link row per ticket id, each stamped with its own current UTC time and the
        /// acting user, all committed together; an empty list adds nothing.
        /// </summary>
        public void CreateRelationBetweenTicketAndChatSession(string id, IEnumerable<int> ticketIds, string userProviderKey)
        {
            foreach (var ticketId in ticketIds)
            {
                _chatSessionInTicketRepository.Insert(new ChatSessionInTicket()
                {
                    ChatSessionId = id,
                    TicketId = ticketId,
                    UserProviderKey = userProviderKey,
                    CreationDateUtc = DateTime.UtcNow
                });
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Links of a session, oldest first by creation time, returned as a materialized list.
        /// </summary>
        public List<ChatSessionInTicket> GetRelatedTickets(string id)
        {
            return _chatSessionInTicketRepository.Query().Where(wh => wh.ChatSessionId == id).OrderBy(or => or.CreationDateUtc).ToList();
        }

        /// <summary>
        /// Removes the link for one session and ticket, and does nothing when no such link exists.
        /// </summary>
        public void DeleteRelationWithTicket(string id, int ticketId)
        {
            var chatSessionInTicket =
                _chatSessionInTicketRepository.Query()
                    .FirstOrDefault(fr => fr.TicketId == ticketId && fr.ChatSessionId == id);
            if (chatSessionInTicket != null)
            {
                _chatSessionInTicketRepository.Delete(chatSessionInTicket);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Saves the profile and then one canned answer. A new answer is inserted under the
        /// profile's Id, which is why the profile is committed first; an existing one is loaded by
        /// answerId and gets the new shortcut and text. When answerIsNew is false, answerId must
        /// hold the id of a stored answer, since casting a null value throws.
        /// </summary>
        public ChatProfile SaveAnswer(bool isNew, int id, bool isInternal, string name, int? answerId, bool answerIsNew, string shortcut, string text)
        {
            var chatProfile = isNew ? GetNewDefaultEntity() : _chatProfileRepository.Get(id);
            if (chatProfile != null)
            {
                chatProfile.Name = name;
                chatProfile.IsInternal = isInternal;
                if (isNew)
                {
                    _chatProfileRepository.Insert(chatProfile);
                }
                else
                {
                    _chatProfileRepository.Update(chatProfile);
                }
                _unitOfWork.SaveChanges();
                if (answerIsNew)
                {
                    _chatProfileAnswerRepository.Insert(new ChatProfileAnswer()
                    {
                        ChatProfileId = chatProfile.Id,
                        Shortcut = shortcut,
                        Text = text
                    });
                }
                else
                {
                    var original = _chatProfileAnswerRepository.Get((int)answerId);
                    original.Shortcut = shortcut;
                    original.Text = text;
                    _chatProfileAnswerRepository.Update(original);
                }
                _unitOfWork.SaveChanges();
            }
            return chatProfile;
        }

        public ChatProfileAnswer GetAnswer(int id)
        {
            return _chatProfileAnswerRepository.Get(id);
        }

        public IQueryable<ChatProfileAnswer> GetAllAnswersAsQueryable(int id)
        {
            return _chatProfileAnswerRepository.Query()
                .Where(wh => wh.ChatProfileId == id);
        }

        public void DeleteAnswer(int id)
        {
            _chatProfileAnswerRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Sets the registered user of a guest session and, with includingGuest, its guest id as
        /// well; unknown or non-guest sessions are ignored.
        /// </summary>
        public void SetChatSessionUser(string chatSessionId, string userProviderKey, bool includingGuest = false)
        {
            var session = _chatSessionRepository.Get(chatSessionId) as ChatGuestSession;
            if (session != null)
            {
                session.UserId = userProviderKey;
                if (includingGuest)
                {
                    session.GuestId = userProviderKey;
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Changes only the guest id of a guest session; unknown or non-guest sessions are ignored.
        /// </summary>
        public void SetChatSessionGuest(string chatSessionId, string guestProviderKey)
        {
            var session = _chatSessionRepository.Get(chatSessionId) as ChatGuestSession;
            if (session != null)
            {
                session.GuestId = guestProviderKey;
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Matches the message id together with the session id, so the same id in another session
        /// is not returned.
        /// </summary>
        public ChatMessage GetMessage(string sessionId, int messageId)
        {
            return _chatMessageRepository.Query().FirstOrDefault(m => m.SessionId == sessionId && m.Id == messageId);
        }

        /// <summary>
        /// A null sessionId searches every session and a null condition adds no restriction; when
        /// both are given they combine as AND.
        /// </summary>
        public IQueryable<ChatMessage> GetMessages(string sessionId,
            Expression<Func<ChatMessage, bool>> restrictionCondition)
        {
            var query = _chatMessageRepository.Query();
            if (sessionId != null)
                query = query.Where(m => m.SessionId == sessionId);
            if (restrictionCondition != null)
                return query.Where(restrictionCondition);
            return query;
        }



        /// <summary>
        /// Messages of the session whose id lies less than clusterSize away from messageId:
        /// messageId 50 with clusterSize 3 gives ids 48 to 52.
        /// </summary>
        public IQueryable<ChatMessage> GetMessagesCluster(string sessionId, int messageId, int clusterSize)
        {
            return _chatMessageRepository.Query().Where(m => m.SessionId == sessionId && Math.Abs(m.Id - messageId) < clusterSize);
        }

        /// <summary>
        /// Messages of the session whose Text contains searchExpression as a substring.
        /// </summary>
        public IQueryable<ChatMessage> SearchMessages(string sessionId, string searchExpression)
        {
            return _chatMessageRepository.Query().Where(m => m.SessionId == sessionId && m.Text.Contains(searchExpression));
        }

        /// <summary>
        /// Both virtual-session lists come straight from the messenger user repository; nothing is
        /// filtered or reshaped here.
        /// </summary>
        public IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessionsByOperators(string userProviderKey)
        {
            return _chatMessengerUserRepository.GetChatMessengerVirtualPeerSessionsByOperators(userProviderKey);
        }

        public IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessions(string userProviderKey)
        {
            return _chatMessengerUserRepository.GetChatMessengerVirtualPeerSessions(userProviderKey);
        }
    }
}
