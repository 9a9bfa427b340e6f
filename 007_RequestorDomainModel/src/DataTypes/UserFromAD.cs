/*
 * Builds a flat user record from one directory search result. The constructor copies each
 * attribute only when the result holds a value for it, so fields with no value stay null or
 * default. GetPropertyValue flattens a multi-valued attribute into one ';'-joined string. It
 * reduces CN= names to their first component and sends non-string, non-int values through
 * TryConvertHex2Date. GetUserFieldsWithValue applies the same flattening to a caller-chosen list
 * of attributes, keyed by the caller's int ids.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.DataTypes
{
    public class UserFromAD
    {
        public string Id;
        public string UserName;
        public string FirstName;
        public string LastName;
        public string DisplayName;
        public string Domain;
        public string Email;
        public string PhoneNumber;
        public bool IsApproved;
        public bool IsLockedOut;
        public Byte[] Avatar;
        public string Sid;
        public int AccessFailedCount;
        /// <summary>
        /// Keys are the int ids from the caller's field-name map, not attribute names.
        /// </summary>
        public Dictionary<int, string> UserFields;
        public List<string> MemberOf;

        public UserFromAD()
        { }

        public UserFromAD(SearchResult user, string domain, Dictionary<string, int> userFieldsNameList)
        {
            if (user.Properties["objectGuid"].Count > 0)
            {
                // objectGuid arrives as raw bytes and is stored in Guid string form.
                Id = (new System.Guid((Byte[])user.Properties["objectGuid"][0])).ToString();
            }


            if (user.Properties["SAMAccountName"].Count > 0)
            {
                UserName = user.Properties["SAMAccountName"][0].ToString();
            }

            if (user.Properties["givenName"].Count > 0)
            {
                FirstName = user.Properties["givenName"][0].ToString();
            }

            if (user.Properties["sn"].Count > 0)
            {
                LastName = user.Properties["sn"][0].ToString();
            }

            if (user.Properties["fullname"].Count > 0)
            {
                DisplayName = user.Properties["fullname"][0].ToString();
            }

            Domain = domain;

            if (user.Properties["mail"].Count > 0)
            {
                Email = user.Properties["mail"][0].ToString();
            }

            if (user.Properties["telephonenumber"].Count > 0)
            {
                PhoneNumber = user.Properties["telephonenumber"][0].ToString();
            }

            // These defaults apply when useraccountcontrol is missing: the user counts as not
            // locked out and approved.
            bool isLockedOut = false;
            bool isApproved = true;

            if (user.Properties["useraccountcontrol"].Count > 0)
            {
                int flags = (int)user.Properties["useraccountcontrol"][0];

                // Each flag is a bit test on the control value. If the ACCOUNTDISABLE bit is set,
                // IsApproved becomes false.
                isLockedOut = Convert.ToBoolean(flags & (int)UserAccountControl.LOCKOUT);
                isApproved = !Convert.ToBoolean(flags & (int)UserAccountControl.ACCOUNTDISABLE);
            }

            IsLockedOut = isLockedOut;
            IsApproved = isApproved;

            // Avatar starts as an empty array so a user without a photo has a non-null value.
            Avatar = new byte[] { };

            if (user.Properties["thumbnailPhoto"].Count > 0)
            {
                Avatar = (user.Properties["thumbnailPhoto"][0] as Byte[]);
            }

            if (user.Properties["objectSid"].Count > 0)
            {
                // The binary SID is converted to its standard string form, read from offset 0.
                Sid = new System.Security.Principal.SecurityIdentifier((user.Properties["objectSid"][0] as byte[]), 0).ToString();
            }

            if (user.Properties["badpwdcount"].Count > 0)
            {
                AccessFailedCount = (int)user.Properties["badpwdcount"][0];
            }

            if (user.Properties["memberof"].Count > 0)
            {
                // Group entries come back as names joined by ';' and are split again. For example,
                // "CN=Staff,OU=Groups,DC=corp" contributes "Staff".
                MemberOf = GetPropertyValue(user.Properties["memberof"]).Split(';').ToList();
            }

            UserFields = GetUserFieldsWithValue(user.Properties, userFieldsNameList);
        }

        /// <summary>
        /// An attribute missing from the result maps to null. Two names sharing one int id make
        /// Dictionary.Add throw.
        /// </summary>
        public static Dictionary<int, string> GetUserFieldsWithValue(ResultPropertyCollection properties, Dictionary<string, int> userFieldsNameList)
        {
            var result = new Dictionary<int, string>();

            foreach (var item in userFieldsNameList)
            {
                var fieldName = item.Key;
                var val = GetPropertyValue(properties[fieldName]);
                result.Add(item.Value, val);
            }

            return result;
        }

        /// <summary>
        /// Values are appended with a trailing ';', which is removed at the end. If no values
        /// contribute anything, the result is null.
        /// </summary>
        public static string GetPropertyValue(ResultPropertyValueCollection propertyValues)
        {
            string result = null;

            foreach (var e in propertyValues)
            {
                if (e is string)
                {
                    string ee = (string)e;
                    if (string.IsNullOrEmpty(ee) == false)
                    {
                        if (ee.StartsWith("CN="))
                        {
                            int indexOf = ee.IndexOf(",");
                            if (indexOf != -1)
                            {
                                // Only the text between "CN=" and the first comma is kept.
                                result += ee.Substring(3, indexOf - 3) + ";";
                            }
                            else
                            {
                                result += "???";
                            }
                        }
                        else
                        {
                            result += ee + ";";
                        }
                    }
                }
                else if (e is int)
                {
                    int ee = (int)e;
                    result += ee.ToString() + ";";
                }
                else
                {
                    // Any other type, such as a long, is formatted as a timestamp where possible.
                    result += TryConvertHex2Date(e) + ";";
                }
            }

            if (string.IsNullOrEmpty(result) == false)
            {
                // This drops the separator left after the last value.
                result = result.Remove(result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Treats a long as a Windows file time, counted in 100-nanosecond ticks from 1601 UTC. A
        /// value of 0, long.MaxValue or long.MinValue becomes "-". A result not later than
        /// 1800-01-01 is shown in hex; for example, 600000000 ticks lands in 1601 and prints as
        /// "0x23C34600". Any other type goes through Convert.ToString.
        /// </summary>
        public static string TryConvertHex2Date(object property)
        {
            string result = string.Empty;
            if (property is long)
            {
                long ee = long.Parse(property.ToString());
                if (ee == long.MaxValue || ee == 0 || ee == long.MinValue)
                {
                    result = "-";
                }
                else
                {
                    DateTime tryConvert = DateTime.FromFileTimeUtc(ee);
                    DateTime minDate = new DateTime(1800, 1, 1);
                    if (tryConvert > minDate)
                    {
                        // The date text follows the current culture's format.
                        result = tryConvert.ToString();
                    }
                    else
                    {
                        result = "0x" + ee.ToString("X");
                    }
                }
            }
            else
            {
                result = Convert.ToString(property);
            }
            return result;
        }
    }
}
