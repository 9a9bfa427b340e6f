// Stand-in for Microsoft.Owin.Security.Cookies: the name of the cookie sign-in type.
namespace Microsoft.Owin.Security.Cookies
{
    public static class CookieAuthenticationDefaults
    {
        public const string AuthenticationType = "Cookies";
    }
}
