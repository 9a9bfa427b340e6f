/*
 * Holds the Facebook app client identifier and app secret as compile-time constants.
 */
namespace Requestor.Application.Core.Chat.Facebook
{
    public static class FacebookAppSettings
    {
        public const string ClientId = "YOUR_FACEBOOK_CLIENT_ID";

        public const string AppSercet = "YOUR_FACEBOOK_APP_SECRET";
    }
}
