/*
 * Supplies chat views with operator availability checks, internal chat profile lists, messenger
 * settings and localized chat texts, resolving services through IoCWorker on each call. Text
 * lookup falls back from the profile's texts in the user's language to built-in defaults for that
 * language and then to English, filling blanks field by field. The opening-hours text is built
 * from the profile's calendar by walking forward from now, in the calendar's time zone, to the
 * next working interval and inserting its start and end. That text is cached for one minute in a
 * single static slot shared by all requests and guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using RequestorWebMVC.Models;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using CalendarWorkingInterval = Requestor.Domain.Model.Entities.CalendarWorkingInterval;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;

namespace RequestorWebMVC.Views.Chat {
    public static class ChatHelp {
        /// <summary>
        /// Non-operators get false without a query. The answer is kept in HttpContext.Items, so
        /// within one request only the first call asks the chat service and later calls read the
        /// stored bool.
        /// </summary>
        public static bool AnyAvailableChatProfile(MembershipUserR user, HttpRequestBase request) {
            if(user == null || !user.IsOperator) return false;
            // Cache the result for the current request
            var cacheItemName = "AllChatProfilesForOperator";
            var anyAvailableChatProfile = request.RequestContext.HttpContext.Items[cacheItemName] as bool?;
            if(!anyAvailableChatProfile.HasValue) {
                var chatService = IoCWorker.Resolve<IChatService>();
                anyAvailableChatProfile = chatService.GetAllChatProfilesForOperator(user.UserProviderKey).Any();
                request.RequestContext.HttpContext.Items.Add(cacheItemName, anyAvailableChatProfile);
            }
            return anyAvailableChatProfile.Value;
        }

        /// <summary>
        /// Profiles are loaded eagerly, but the mapping to ChatModel is deferred, so texts are
        /// rebuilt each time the result is enumerated, using this request's language.
        /// </summary>
        public static IEnumerable<ChatModel> GetInternalChatModels(HttpRequestBase request) {
            var chatService = IoCWorker.Resolve<IChatService>();
            var calendarService = IoCWorker.Resolve<ICalendarService>();
            var internalChatProfiles = chatService.GetAllAsQueryable().Where(chp => chp.IsInternal && chp.Enable).ToArray();
            return internalChatProfiles.Select(chp => ChatModel.ChatProfileToChatModel(chp, GetTextsByUserLanguage(request, chp, chatService, calendarService)));
        }
        /// <summary>
        /// Minimization is inverted into NotMinimization. The message notification is false when
        /// the user has no ChatMessageReceived entry, and SingleOrDefault throws if there is more
        /// than one.
        /// </summary>
        public static ChatMessengerModel GetMessengerModel(string userProviderKey) {
            var chatService = IoCWorker.Resolve<IChatService>();
            var messegeUserSettings =chatService.GetMessengerUserSettings(userProviderKey);
            var userDetailService = IoCWorker.Resolve<IUserDetailService>();
            var userWebNotifications = userDetailService.GetUserWebNotifications(userProviderKey);
            return new ChatMessengerModel {
                NotMinimization = !messegeUserSettings.Minimization,
                Sounds = messegeUserSettings.Sounds,
                MessageReceivedNotification = userWebNotifications.SingleOrDefault(wn => wn.NotificationResource == WebNotificationResourceEnum.ChatMessageReceived)?.Send ?? false,
            };
        }

        private const string DefaultUserLangTag = "en";
        public struct ChatProfileName {
            public Guid Key { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// Returns the query unexecuted, so the data source is queried each time the caller
        /// enumerates it.
        /// </summary>
        public static IEnumerable<ChatProfileName> GetInternalChats() {
            return IoCWorker.Resolve<IChatService>().
                GetAllAsQueryable().
                Where(p => p.Enable && p.IsInternal).
                Select(p => new ChatProfileName(){Key = p.Key, Name = p.Name});
        }

        /// <summary>
        /// A null user, an end user or a smart user gets the query; any other user gets false. For
        /// null, the null-conditional makes the first test true and short-circuits before
        /// IsSmartUser is read.
        /// </summary>
        public static bool AnyInternalChat(MembershipUserR user = null) {
            if (user?.IsEndUser != false || user.IsSmartUser) {
                var chatService = IoCWorker.Resolve<IChatService>();
                return chatService.GetAllAsQueryable().Any(chp => chp.IsInternal && chp.Enable);
            }
            return false;
        }

        public static ChatTextsModel GetTextsByUserLanguage(HttpRequestBase request, ChatProfile chatProfile, IChatService chatService, ICalendarService calendarService) {
            // Returns null when no built-in defaults exist for langTag; otherwise converts them
            // and fills the opening-hours placeholders.
            Func<string, ChatTextsModel> defaultTextsFactory = langTag => {
                var defaultTexts = ChatProfileLangugeModel.GetDefault(langTag);
                if(defaultTexts != null) {
                    var chatModel = ChatTextsModel.ChatProfileLanguageModelToChatTextsModel(defaultTexts);
                    chatModel.OpeningHoursInfo = GetFilledOpeningHoursInfoText(chatProfile, calendarService, chatModel.OpeningHoursInfo);
                    return chatModel;
                } else {
                    return null;
                }
            };
            // Prefers the profile's own texts for langTag, backfilling blank fields from that
            // language's defaults before the opening-hours text is filled; without profile texts
            // it uses the defaults alone.
            Func<string, ChatTextsModel> textsFactory = langTag => {
                var texts = chatService.GetText(chatProfile.Key, langTag);
                if(texts != null) {
                    var chatModel = ChatTextsModel.ChatProfileTextToChatTextsModel(texts);
                    FillMissingTexts(chatModel, () => defaultTextsFactory(langTag));
                    chatModel.OpeningHoursInfo = GetFilledOpeningHoursInfoText(chatProfile, calendarService, chatModel.OpeningHoursInfo);
                    return chatModel;
                } else {
                    return defaultTextsFactory(langTag);
                }
            };
            var cultureInfo = Languages.GetUsersCultureInfo(request);
            // Only the two-letter language is used, so de-AT and de-DE both look up "de".
            var texts = textsFactory(cultureInfo.TwoLetterISOLanguageName);
            if(texts != null) {
                // Fields still blank come from the English chain, built only if needed; for a de
                // user whose profile leaves ChatButton empty, the order is German default, English
                // profile text, then English default. When chat is open now, OpeningHoursInfo
                // comes back null, so this fill builds the English texts.
                FillMissingTexts(texts, () => textsFactory(DefaultUserLangTag));
            } else {
                texts = textsFactory(DefaultUserLangTag);
            }
            return texts;
        }

        /// <summary>
        /// Caps both the holiday look-ahead window in days and the number of days scanned for the
        /// next opening.
        /// </summary>
        private const int MaxHolidays = 50;
        /// <summary>
        /// Single-entry cache shared by every profile and request: storing a new key overwrites the
        /// previous entry, and the date field holds the expiry instant in UTC.
        /// </summary>
        private static readonly object _latestOpeningHoursInfoLock = new object();
        private static DateTime _latestOpeningHoursInfoDate = DateTime.MinValue;
        private static string _latestOpeningHoursInfoValue = null;
        private static string _latestOpeningHoursInfoKey = null;
        /// <summary>
        /// The latest result is cached for one minute in static fields and reused only for the
        /// same profile, original text and culture.
        /// Returns null when calendar info is off, there is no calendar, chat is open now, no
        /// opening is found, or the text is null (a language without default texts).
        /// </summary>
        private static string GetFilledOpeningHoursInfoText(ChatProfile chatProfile, ICalendarService calendarService, string originalText) {
            var nowDateTime = DateTime.UtcNow;
            // Culture is part of the key because the inserted times are formatted with the current
            // culture.
            var cacheKey = chatProfile.Id + "|" + System.Globalization.CultureInfo.CurrentCulture.Name + "|" + originalText;
            lock(_latestOpeningHoursInfoLock) {
                // The lock covers only this read and the later write; the computation runs
                // unlocked, so concurrent misses each compute and the last one stored wins.
                if(nowDateTime < _latestOpeningHoursInfoDate && cacheKey == _latestOpeningHoursInfoKey)
                    return _latestOpeningHoursInfoValue;
            }
            string returnValue = null;
            if(chatProfile.EnableCalendarInfo && chatProfile.CalendarId != null) {
                // Get holidays to exclude from result
                var currentDateTime = TimeZoneInfo.ConvertTimeFromUtc(nowDateTime, chatProfile.Calendar.TimeZone);
                // Holidays are kept if they overlap the 50 days starting today in the calendar's
                // time zone; with today on 1 March, ranges ending on or after 1 March and starting
                // before 20 April are kept.
                var maxHolidayDateTime = currentDateTime.Date.AddDays(MaxHolidays);
                var holidays = calendarService.SelectHolidays(chatProfile.CalendarId.Value)
                    .Where(h => h.UntilDate >= currentDateTime.Date && h.FromDate < maxHolidayDateTime)
                    .Select(h => new {FromDate = h.FromDate, UntilDate = h.UntilDate}).ToArray();
                // Get working days and intervals from calendar
                var calendarWeekDays = chatProfile.Calendar.CalendarWeekDays.ToArray();
                // Indexed by DayOfWeek (Sunday 0 to Saturday 6), so the calendar's week days are
                // expected as seven entries starting with Sunday.
                var currentWeekDay = calendarWeekDays[(int) currentDateTime.DayOfWeek];
                var currentTimeOfDay = new Requestor.Domain.Model.DataTypes.TimeOfDay(currentDateTime.Hour, currentDateTime.Minute);
                var isHoliday = holidays.Any(h => h.FromDate <= currentDateTime.Date && h.UntilDate >= currentDateTime.Date);
                // Entered only when chat is closed now: today is a holiday or not a working day,
                // or it is not all-day and no interval contains the current hour and minute. If
                // chat is open, the result stays null.
                if(isHoliday || !currentWeekDay.WorkingDay || (!currentWeekDay.AllDay && (currentWeekDay.CalendarWorkingIntervals == null || !currentWeekDay.CalendarWorkingIntervals.Any(i => i.Interval.IsInRange(currentTimeOfDay))))) {
                    // Loop until we find first working interval in hours. If there is no working calendar interval in the following days return null
                    CalendarWorkingInterval firstWorkingInterval = null;
                    var movedToNextDay = false;
                    // Scans at most 50 days starting with today; if no day yields an interval, the
                    // result stays null.
                    for(var i=0;i<MaxHolidays;i++) { // To avoid bugs a limit has been set in the code. It will find at most MaxHolidays holidays which is far beyond the current founded maximum number of holidays in any working calendar
                        if(!isHoliday && currentWeekDay.WorkingDay) {
                            // All-day days count as open 00:00 to 23:59. Otherwise it takes, in
                            // list order, the first interval starting strictly after the current
                            // time; at 12:30 with 08:00–12:00 and 13:00–17:00 it picks 13:00.
                            firstWorkingInterval = currentWeekDay.AllDay
                                ? new CalendarWorkingInterval() {FromHours = 0, FromMinutes = 0, TillHours = 23, TillMinutes = 59}
                                : currentWeekDay.CalendarWorkingIntervals?.FirstOrDefault(ci => ci.FromHours > currentTimeOfDay.Hours || (ci.FromHours == currentTimeOfDay.Hours && ci.FromMinutes > currentTimeOfDay.Minutes));
                        }
                        if(firstWorkingInterval == null) {
                            // Jumps to midnight of the next day, so that day is searched from
                            // 00:00 and its holiday status is rechecked.
                            currentDateTime = currentDateTime.Date.AddDays(1);
                            currentWeekDay = calendarWeekDays[(int)currentDateTime.DayOfWeek];
                            currentTimeOfDay = new Requestor.Domain.Model.DataTypes.TimeOfDay(currentDateTime.Hour, currentDateTime.Minute);
                            isHoliday = holidays.Any(h => h.FromDate <= currentDateTime.Date && h.UntilDate >= currentDateTime.Date);
                            movedToNextDay = true;
                        } else {
                            var firstWorkingIntervalStartsAt = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, (int)firstWorkingInterval.FromHours, firstWorkingInterval.FromMinutes, 0);
                            var firstWorkingIntervalEndsAt = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, (int)firstWorkingInterval.TillHours, firstWorkingInterval.TillMinutes, 0);
                            // An opening later today shows only the short time; one on a later day
                            // uses the "g" format, which adds the short date. A null original text
                            // stays null.
                            returnValue = originalText?.Replace("{open}", movedToNextDay ? firstWorkingIntervalStartsAt.ToString("g") : firstWorkingIntervalStartsAt.ToShortTimeString())
                                .Replace("{close}", movedToNextDay ? firstWorkingIntervalEndsAt.ToString("g") : firstWorkingIntervalEndsAt.ToShortTimeString());
                            break;
                        }
                    }
                }
            }
            // The result is stored even when null, expiring one minute after this call started.
            lock(_latestOpeningHoursInfoLock) {
                _latestOpeningHoursInfoDate = nowDateTime.AddMinutes(1);
                _latestOpeningHoursInfoValue = returnValue;
                _latestOpeningHoursInfoKey = cacheKey;
            }
            return returnValue;
        }

        /// <summary>
        /// True only when the messenger is enabled in config and the user is an operator; a null
        /// user gives false.
        /// </summary>
        public static bool ChatMessengerAvailable(MembershipUserR user = null) {
            return RequestorConfig.loadedConfig.ChatMessenger.ChatMessengerEnabled && user?.IsOperator == true;
        }

        private static void FillMissingTexts(ChatTextsModel destinyTexts, Func<ChatTextsModel> sourceTextsFactory) {
            // Lazy defers building the fallback source until the first blank field and calls its
            // factory at most once; if the factory returns null, blank fields are set to null.
            var sourceTexts = new Lazy<ChatTextsModel>(sourceTextsFactory, false);
            // Whitespace-only values count as missing and are replaced.
            if (string.IsNullOrWhiteSpace(destinyTexts.ChatWindow)) {
                destinyTexts.ChatWindow = sourceTexts.Value?.ChatWindow;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.ChatButton)) {
                destinyTexts.ChatButton = sourceTexts.Value?.ChatButton;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.ChatButtonOffline)) {
                destinyTexts.ChatButtonOffline = sourceTexts.Value?.ChatButtonOffline;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.FormWelcome)) {
                destinyTexts.FormWelcome = sourceTexts.Value?.FormWelcome;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.FormWelcomeOffline)) {
                destinyTexts.FormWelcomeOffline = sourceTexts.Value?.FormWelcomeOffline;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.OpeningHoursInfo)) {
                destinyTexts.OpeningHoursInfo = sourceTexts.Value?.OpeningHoursInfo;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.FormButtonForStarting)) {
                destinyTexts.FormButtonForStarting = sourceTexts.Value?.FormButtonForStarting;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.FormSendMessage)) {
                destinyTexts.FormSendMessage = sourceTexts.Value?.FormSendMessage;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.ChatWhenFormPosted)) {
                destinyTexts.ChatWhenFormPosted = sourceTexts.Value?.ChatWhenFormPosted;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.ChatFirstMessage)) {
                destinyTexts.ChatFirstMessage = sourceTexts.Value?.ChatFirstMessage;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.AllOperatorsAreBusy)) {
                destinyTexts.AllOperatorsAreBusy = sourceTexts.Value?.AllOperatorsAreBusy;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.WaitForOperatorsComing)) {
                destinyTexts.WaitForOperatorsComing = sourceTexts.Value?.WaitForOperatorsComing;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.WaitForSessionsQueue)) {
                destinyTexts.WaitForSessionsQueue = sourceTexts.Value?.WaitForSessionsQueue;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.YourQueueOrder)) {
                destinyTexts.YourQueueOrder = sourceTexts.Value?.YourQueueOrder;
            }
            if (string.IsNullOrWhiteSpace(destinyTexts.HighlighterText)) {
                destinyTexts.HighlighterText = sourceTexts.Value?.HighlighterText;
            }
        }
    }
}
