/*
 * Reads the issue time of the current request's forms-authentication ticket and reports whether
 * one was found. It returns true only for an authenticated request that carries the forms cookie.
 */
using System;
using System.Web;

namespace Requestor.Application.Security
{
    public static class IdentityHelper
    {
        public static bool GetAuthTicketIssueDateUTC(out DateTime issueDateUTC)
        {
            bool ticketContext = false;
            // Defaults to the current time, so callers still get a value when false is returned.
            issueDateUTC = DateTime.UtcNow;
            if ((HttpContext.Current != null) &&
                (HttpContext.Current.Handler != null) &&
                (HttpContext.Current.Request != null) &&
                HttpContext.Current.Request.IsAuthenticated)
            {
                var authCookie = HttpContext.Current.Request.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName];
                if (authCookie != null)
                {
                    var ticket = System.Web.Security.FormsAuthentication.Decrypt(authCookie.Value);
                    // The ticket's issue date is converted to UTC before it is returned.
                    issueDateUTC = ticket.IssueDate.ToUniversalTime();
                    ticketContext = true;
                }
            }

            return ticketContext;
        }
    }
}
