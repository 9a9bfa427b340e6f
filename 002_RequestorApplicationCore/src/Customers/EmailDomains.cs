/*
 * Parses a free-text list of email domains into domain records, reporting whether any token was
 * rejected.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Requestor.Application.Core.Customers
{
    public static class EmailDomains
    {
        public static HashSet<CustomerEmailDomain> ParseEmailDomains(string emailDomains, out bool error)
        {
            error = false;

            // Blank input returns null, not an empty set, with error false.
            if (String.IsNullOrWhiteSpace(emailDomains))
            {
                return null;
            }

            var records = new HashSet<CustomerEmailDomain>();

            foreach (var domain in emailDomains.Split(new char[] { ' ', ',', ';' }))
            {
                // Adjacent separators yield empty tokens, which are skipped silently.
                if (!String.IsNullOrWhiteSpace(domain))
                {
                    // The pattern is unanchored, so "@Example.com" passes and becomes
                    // "example.com".
                    if (Regex.IsMatch(domain, @"\w+\.\w+"))
                    {
                        records.Add(new CustomerEmailDomain { Domain = domain.ToLower().Trim().TrimStart(new char[] { '@' }) });
                    }
                    else
                    {
                        // Bad tokens are dropped while valid ones are still returned.
                        error = true;
                    }
                }
            }

            return records;
        }
    }
}
