/*
 * Encodes a user's provider key, with an optional SAML marker, into a single user-data string of
 * the form key or key;SAML. GetUserProviderKey and IsLoggedWithSAML read each half back out of
 * that string. GetAccountStorage separately reads the AccountStorage claim from an identity.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNet.Identity;

using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.Application.Core.Roles;
using Requestor.Infrastructure.Repository.EF;
using Requestor.Application.Core.Users;
using System.Security.Principal;
using System.Security.Claims;

namespace Requestor.Application.Core.Users
{
    public static class UserIdentityHelper
    {
        public static string _separator = ";";
        public static string _saml = "SAML";


        public static string GetAccountStorage(this IIdentity identity)
        {
            // The identity must be a ClaimsIdentity or the cast throws; when the claim is missing
            // the result is an empty string rather than null.
            var gc = ((ClaimsIdentity)identity).FindFirst("AccountStorage");
            if (gc == null)
            {
                return string.Empty;
            }
            return gc.Value;
        }

        public static string GetUserData(string userProviderKey, bool isSAML = false)
        {
            return userProviderKey + ((isSAML)?(_separator+_saml):"");
        }

        /// <summary>
        /// Cuts at the first separator, so "abc;SAML" gives "abc"; null, empty or separator-free
        /// input is returned unchanged.
        /// </summary>
        public static string GetUserProviderKey(string userData)
        {
            if (!string.IsNullOrEmpty(userData))
            {
                var ix = userData.IndexOf(_separator);
                if (ix > -1)
                {
                    userData = userData.Remove(ix);
                }
            }
            return userData;

        }

        public static bool IsLoggedWithSAML(string userData)
        {
            bool isLoggedWithSAML = false;
            if (!string.IsNullOrEmpty(userData))
            {
                var ix = userData.IndexOf(_separator);
                if (ix > -1)
                {
                    // Looks at the text after the first separator, so "abc;SAML" gives true and
                    // "abc" gives false.
                    isLoggedWithSAML = userData.Remove(0, ix + 1).StartsWith(_saml);
                }
            }

            return isLoggedWithSAML;
        }
    }
}
