/*
 * App id and secret that Graph_API sends in token requests and compares in ClientIdMatch.
 */
namespace Requestor.Application.Core.Facebook
{
    public static class FacebookAppSettings
    {
        public const string ClientId = "YOUR_FACEBOOK_APP_ID";
        public const string AppSercet = "YOUR_FACEBOOK_APP_SECRET";
    }
}
