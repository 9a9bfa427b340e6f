/*
 * Extension helpers for the SignalR chat hub. Most of them read one named value from the caller's
 * connection query string and turn it into a typed result, falling back to null, false or 0 when
 * the value is missing or does not parse. JSON values go through TryParseJson, which swallows JSON
 * errors. The To... methods wrap domain chat users, sessions and connections in hub-side types
 * chosen by runtime type, and ReplaceItem swaps a matching list element for a new one.
 */
using Microsoft.AspNet.SignalR.Hubs;
using Requestor.Domain.Model.Chat;
using System;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Config;

namespace Requestor.Application.Core.Hubs.Chat
{
    public static class ChatHubUtils
	{
        /// <summary>
        /// Leaves out the caller's own connection when there is a caller.
        /// </summary>
        public static IEnumerable<string> ExceptMeIfSuitable(this IEnumerable<string> connectionIds, HubCallerContext callerContext)
        {
            return callerContext == null ? connectionIds : connectionIds.Where(id => id != callerContext.ConnectionId);
        }

        /// <summary>
        /// Returns default(T), which is null for reference types, when the text is not valid JSON
        /// for T; only JsonException is caught, so other exceptions still propagate.
        /// </summary>
        public static T TryParseJson<T>(this string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException)
            {
                return default(T);
            }
        }

        public static string GetGuestProviderKey(this HubCallerContext context)
        {
            var providerKey = context.QueryString["userProviderKey"];
            // Only values with the 'guest ' prefix, trailing space included, count as guest keys;
            // any other value, or none, gives null.
            return providerKey != null && providerKey.StartsWith("guest ") ? providerKey : null;
        }

        public static string GetSessionId(this HubCallerContext context)
        {
            return context.QueryString["sessionId"];
        }

        public static string GetLanguage(this HubCallerContext context)
        {
            return context.QueryString["language"];
        }

        public static bool GetSecuredConnection(this HubCallerContext context)
        {
            // A missing or unparsable value leaves the out variable false, so the connection
            // counts as unsecured.
            bool.TryParse(context.QueryString["securedConnection"], out var securedConnection);
            return securedConnection;
        }

        public static string GetHostUrl(this HubCallerContext context)
        {
            return context.QueryString["hostUrl"];
        }

        public static string GetHostDocumentTitle(this HubCallerContext context)
        {
            return context.QueryString["hostDocumentTitle"];
        }

        public static ChatGeo GetGeo(this HubCallerContext context)
        {
            var geoJson = context.QueryString["geo"];
            // An absent or empty parameter and malformed JSON both give null.
            return !string.IsNullOrEmpty(geoJson) ? geoJson.TryParseJson<ChatGeo>() : null;
        }

        public static bool GetIsMicrophoneAvailable(this HubCallerContext context)
        {
            // bool.TryParse accepts true or false in any letter case; anything else means the
            // microphone counts as unavailable.
            if (bool.TryParse(context.QueryString["clientMedia[isMicrophoneAvailable]"], out var isMicrophoneAvailable))
                return isMicrophoneAvailable;
            return false;
        }

        public static bool GetIsCameraAvailable(this HubCallerContext context)
        {
            if (bool.TryParse(context.QueryString["clientMedia[isCameraAvailable]"], out var isCameraAvailable))
                return isCameraAvailable;
            return false;
        }

        public static long GetClientTimeDiff(this HubCallerContext context)
        {
            // Server Unix time in milliseconds minus the client's reported epoch time: server
            // 1,000,500 and client 1,000,000 give 500, so the client reads 500 ms behind. Missing
            // or non-numeric input gives 0.
            if (long.TryParse(context.QueryString["clientEpochTime"], out var clientEpochTime))
                return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1))
                               .TotalMilliseconds - clientEpochTime;
            return 0;
        }

        public static IEnumerable<ClientMessageScaffold> GetClientMessagesScaffolds(this HubCallerContext context)
        {
            var clientMessagesScaffoldsJson = context.QueryString["clientMessagesScaffolds"];
            // Only a missing parameter is checked here; an empty or malformed value is left to
            // TryParseJson.
            return clientMessagesScaffoldsJson != null
                ? clientMessagesScaffoldsJson.TryParseJson<IEnumerable<ClientMessageScaffold>>()
                : null;
        }

        public static Guid? GetChatProfileKey(this HubCallerContext context)
        {
            var guestChatProfileKey = context.QueryString["guestChatProfileKey"];
            // Text that is not a valid GUID is treated the same as a missing key.
            if (guestChatProfileKey != null && Guid.TryParse(guestChatProfileKey, out var parsedGuid))
                return parsedGuid;
            return null;
        }

        public static UserAgent GetUserAgent(this HubCallerContext context)
        {
            var userAgentJson = context.QueryString["userAgent"];
            return !string.IsNullOrEmpty(userAgentJson) ? userAgentJson.TryParseJson<UserAgent>() : null;
        }

        public static IDictionary<Guid, string> GetInitialSessionIds(this HubCallerContext context)
        {
            var initialSessionIdsJson = context.QueryString["initialSessionIds"];
            // Deserialized as a SortedDictionary, so the entries come back ordered by session
            // GUID.
            return initialSessionIdsJson != null
                ? initialSessionIdsJson.TryParseJson<SortedDictionary<Guid, string>>()
                : null;
        }

        /// <summary>
        /// Matches exact runtime types, so a subclass of any of the three user types falls through
        /// to the ArgumentException; guest users are wrapped without the visibility threshold.
        /// </summary>
        public static IChatUser ToHubUser(this IChatUser user, bool stripped, ChatUserVisibility visibilityTreshold = ChatUserVisibility.InvisibleToGuests)
        {
            if (user == null) return null;

            if (user.GetType() == typeof(ChatOperatorUser))
                return new ChatHubOperatorUser((IChatOperatorUser)user, stripped, visibilityTreshold);
            if (user.GetType() == typeof(ChatAuthenticatedUser))
                return new ChatHubAuthenticatedUser<IChatAuthenticatedUser>((IChatAuthenticatedUser)user, stripped, visibilityTreshold);
            if (user.GetType() == typeof(ChatGuestUser))
                return new ChatHubGuestUser((IChatGuestUser)user, stripped);
            throw new ArgumentException();
        }

        public static IChatUserSession ToHubUserSession(this IChatUserSession userSession, IChatUser viewer,
            bool includeMesages = false)
        {
            if (userSession == null) return null;

            // The messenger check runs first so these sessions get the messenger wrapper; if
            // ChatMessengerUserSession derives from ChatUserSession, swapping the two checks would
            // send it to the general wrapper.
            if (userSession is ChatMessengerUserSession sessionMessenger)
                return new ChatHubMessengerUserSession(sessionMessenger, viewer, includeMesages);
            if (userSession is ChatUserSession)
                return new ChatHubUserSession<IChatUserSession>(userSession, viewer, includeMesages);
            throw new ArgumentException();
        }

        public static IChatConnection ToHubConnection(this IChatConnection connection)
        {
            if (connection == null) return null;

            // Unlike ToHubUser this uses 'is', so subclasses of the two connection types are
            // accepted too.
            if (connection is ChatGuestConnection)
                return new ChatHubGuestConnection((IChatGuestConnection)connection);
            if (connection is ChatAuthenticatedConnection)
                return new ChatHubConnection<IChatConnection>(connection);
            throw new ArgumentException();
        }

        /// <summary>
        /// Finds the single element matching source, removes it and appends selector(source) at the
        /// end, so the element's position is not kept. SingleOrDefault throws when more than one
        /// element matches; with no match it returns false and leaves the list unchanged.
        /// </summary>
        public static bool ReplaceItem<TDestiny, TSource>(this List<TDestiny> desList, TSource source, Func<TDestiny, TSource, bool> condition, Func<TSource, TDestiny> selector)
        {
            var item = desList.SingleOrDefault(o => condition(o, source));
            if (item != null)
            {
                desList.Remove(item);
                desList.Add(selector(source));
            }
            return item != null;
        }

        public static bool ReplaceItem<T>(this List<T> desList, T source, Func<T, T, bool> condition)
        {
            // For same-type lists the source object itself is inserted, through an identity
            // selector.
            return ReplaceItem(desList, source, condition, o => o);
        }
	}
}
