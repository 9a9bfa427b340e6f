/*
 * Validates the operator groups, users and service tree held on this partial class before an XML
 * import goes ahead, and throws a single exception that lists every problem found. Each check
 * walks its collection and wraps the rules for one item in a try block, so the first rule an item
 * breaks becomes that item's error line. After more than 20 errors the walk stops. Names that
 * other entities refer to are looked up first in the import's own lists and then in the matching
 * repository. User rules depend on the loaded SQL authentication settings: the log-on type and
 * whether emails must be unique. The service check hands the root to a recursive overload and
 * shares its error builder, count and depth limit by reference.
 */
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Core.Import
{
    public partial class ImportXml
    {
        #region DataIntegrity check

        #region Users

        /// <summary>
        /// Requires each imported operator group to have a non-empty name that is not already used
        /// by a group in the repository; a null OperatorGroups list passes with nothing checked.
        /// </summary>
        private void CheckDataIntegration_OperatorGroups()
        {
            var errors = new StringBuilder();
            var errorsCount = 0;

            if (OperatorGroups != null)
            {
                foreach (var operatorGroup in OperatorGroups)
                {
                    // The first rule a group breaks throws, so each group adds at most one line to
                    // the report.
                    try
                    {
                        if (string.IsNullOrEmpty(operatorGroup.Name))
                        {
                            throw new Exception("Name is required.");
                        }

                        // The name must be unique in the database
                        if (_operatorGroupRepository.Query().Where(x => x.Name == operatorGroup.Name).Any())
                        {
                            throw new Exception("OperatorGroup already exists in database.");
                        }
                    }
                    catch (Exception ex)
                    {
                        errors.AppendLine(string.Format("OperatorGroup: \"{0}\", ERROR: {1}", operatorGroup.Name, ex.Message));
                        errorsCount++;

                        // The count is tested after it is raised, so 21 lines are recorded before
                        // the note is added and the loop stops; for 25 bad groups the report holds
                        // 21 lines plus the note.
                        if (errorsCount > 20)
                        {
                            errors.AppendLine("There may be even some more errors.");
                            break;
                        }
                    }
                }
            }


            // Returns normally when there is no error, so callers treat a return without an
            // exception as a pass.
            if (errorsCount > 0)
            {
                throw new Exception(errors.ToString());
            }
        }

        /// <summary>
        /// The type argument decides whether user names and log-on emails are also checked against
        /// stored SQL accounts, and passwordType decides whether a password is required.
        /// </summary>
        private void CheckDataIntegration_Users(ImportTypeEnum type, AutheticationTypeEnum passwordType)
        {
            var errors = new StringBuilder();
            var errorsCount = 0;

            // A null or empty user list skips every rule, including the SQL-storage requirement
            // below, and the method returns without error.
            if (Users != null && Users.Count > 0)
            {
                // Holds the user names, and the emails when unique emails are required, of all
                // users checked so far, so a name in one user collides with the same email in a
                // later one; it uses the default case-sensitive comparer.
                var domainEmails = new HashSet<string>();

                // This is thrown directly rather than collected, so the whole check stops before
                // any user is examined.
                if (!RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active)
                {
                    throw new Exception("SQL storage must be active!");
                }



                foreach (var user in Users)
                {
                    try
                    {
                        // Check length of First Name
                        if (!string.IsNullOrEmpty(user.FirstName) && user.FirstName.Length > 50)
                        {
                            throw new Exception("FirstName length is too long, the maximum is 50");
                        }

                        // Check length of Last Name
                        if (!string.IsNullOrEmpty(user.LastName) && user.LastName.Length > 20)
                        {
                            throw new Exception("LastName length is too long, the maximum is 20");
                        }

                        // Check length of Middle Name
                        if (!string.IsNullOrEmpty(user.MiddleName) && user.MiddleName.Length > 50)
                        {
                            throw new Exception("MiddleName length is too long, the maximum is 50");
                        }

                        // User names are required, limited and checked for repeats only when the
                        // SQL log-on type is Username.
                        if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Username)
                        {
                            if (string.IsNullOrEmpty(user.UserName))
                            {
                                throw new Exception("UserName is required.");
                            }

                            if (user.UserName.Length > 256)
                            {
                                throw new Exception("UserName is too long, the maximum is 256.");
                            }

                            // Check username duplicity in import
                            if (domainEmails.Contains(user.UserName))
                            {
                                throw new Exception("UserName is twice in file");
                            }

                            // The name is recorded before the database lookup, so a later user
                            // with the same name is still reported as a repeat even if this one
                            // fails the lookup.
                            domainEmails.Add(user.UserName);

                            // Only the CancelImport type checks stored accounts: the name is split
                            // into domain and user parts and looked up in SQL storage, and any
                            // match is an error.
                            if (type == ImportTypeEnum.CancelImport)
                            {
                                var userDomain = DomainUserName.GetUserDomain( user.UserName );
                                var userName = DomainUserName.GetUserName(user.UserName);
                                var domainUserName = new DomainUserName{ UserName = userName, Domain = userDomain };
                                var checkUser = MembershipR.GetUser(domainUserName, UserAccountStorageEnum.SQL);

                                // Check username duplicity in database
                                if (checkUser != null)
                                {
                                    throw new Exception("UserName is already in membershipR");
                                }
                            }
                        }

                        // In Email log-on mode only the first entry in Emails is the log-on email:
                        // it must be non-empty and, for CancelImport, not already stored, and then
                        // the flag is cleared; for Emails ["", "a@x"] the user fails with "Email
                        // is required."
                        var mandatory = true;
                        foreach (var email in user.Emails)
                        {
                            // Check email uniqeness
                            if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email && mandatory)
                            {
                                if (string.IsNullOrEmpty(email))
                                {
                                    throw new Exception("Email is required.");
                                }

                                if (type == ImportTypeEnum.CancelImport)
                                {
                                    var userDomain = DomainUserName.GetUserDomain( email);
                                    var userName = DomainUserName.GetUserName( email);
                                    var domainUserName = new DomainUserName{ UserName = userName, Domain = userDomain };
                                    var checkUser = MembershipR.GetUser(domainUserName, UserAccountStorageEnum.SQL);

                                    // Check email duplicity in database
                                    if (checkUser != null)
                                    {
                                        throw new Exception("Email is already in membershipR");
                                    }
                                }

                                mandatory = false;
                            }

                            // Two repeat checks: within one user, emails are compared
                            // case-insensitively, so ["A@x", "a@x"] fails; across the file, Add
                            // returns false for an email already seen, which is ignored when the
                            // email is empty or equals this user's own UserName, so a user named
                            // "a@x" with email "a@x" passes.
                            if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail)
                            {
                                if (user.Emails.Where(x => x?.ToLower() == email?.ToLower()).Count() > 1)
                                {
                                    throw new Exception("Email is twice in the file.");
                                }

                                if (!domainEmails.Add(email) && !string.IsNullOrEmpty(email) && email != user.UserName)
                                {
                                    throw new Exception("Email is twice in the file.");
                                }
                            }

                            // Check email format
                            if (!string.IsNullOrEmpty(email) && !email.IsValidEmail())
                            {
                                throw new Exception("Email format is not valid.");
                            }

                            // Check length of Email
                            if (email.Length > 254)
                            {
                                throw new Exception("Email is too long, the maximum is 254.");
                            }
                        }


                        // Administrator and super-operator users must also carry the operator
                        // role.
                        if (user.RoleAdministrator || user.RoleSuperOperator)
                        {
                            if (!user.RoleOperator)
                            {
                                throw new Exception("Missing operator role for superoperator or administrator");
                            }
                        }

                        // The password is necessary only in case of mSSQL
                        if (passwordType != AutheticationTypeEnum.Active && string.IsNullOrEmpty(user.Password))
                        {
                            throw new Exception("Password is required.");
                        }

                        // Check at least one role
                        if (!user.RoleEndUser && !user.RoleSmartUser && !user.RoleOperator && !user.RoleSuperOperator && !user.RoleAdministrator)
                        {
                            throw new Exception("User has no role.");
                        }

                        // Check language
                        if (user.Language != null && !Enum.TryParse(user.Language, out LanguageEnum language))
                        {
                            throw new Exception("Language is not support");
                        }

                        // Only TimeZoneNotFoundException is turned into this message; any other
                        // exception from the lookup reaches the user-level catch with its own
                        // message.
                        if (user.TimeZoneId != null)
                        {
                            try
                            {
                                TimeZoneInfo.FindSystemTimeZoneById(user.TimeZoneId);
                            }
                            catch (TimeZoneNotFoundException)
                            {
                                throw new Exception("TimeZone is not support");
                            }
                        }


                        #region CustomerName

                        // A customer name is resolved first against the import's Customers list,
                        // and the repository is queried only when the list has no match.
                        if (!string.IsNullOrEmpty(user.CustomerName))
                        {
                            var customer = Customers.Exists(x => x.Name == user.CustomerName);
                            if (!customer)
                            {
                                if (!_customerRepository.Query().Where(x => x.Name == user.CustomerName).Any())
                                {
                                    throw new Exception(string.Format("User CustomerName \"{0}\" does not exist neither in the import nor in the database.", user.CustomerName));
                                }
                            }
                        }

                        #endregion

                        #region InternalGroupName

                        // Empty group names are skipped; each other name must be in the import's
                        // InternalGroups or in the repository.
                        if (user.InternalGroupNames != null)
                        {
                            foreach (var internalGroupName in user.InternalGroupNames)
                            {
                                if (!string.IsNullOrEmpty(internalGroupName))
                                {
                                    var internalGroup = InternalGroups.Exists(x => x.Name == internalGroupName);
                                    if (!internalGroup)
                                    {
                                        if (!_internalGroupRepository.Query().Where(x => x.Name == internalGroupName).Any())
                                        {
                                            throw new Exception(string.Format("User InternalGroupName \"{0}\" does not exist neither in the import nor in the database.", internalGroupName));
                                        }
                                    }
                                }
                            }
                        }

                        #endregion

                        #region OperatorGroupName

                        if (user.OperatorGroupNames != null)
                        {
                            foreach (var operatorGroupName in user.OperatorGroupNames)
                            {
                                if (!string.IsNullOrEmpty(operatorGroupName))
                                {
                                    // OperatorGroups may be null here, in which case every name is
                                    // looked up in the repository.
                                    var operatorGroup = OperatorGroups != null && OperatorGroups.Exists(x => x.Name == operatorGroupName);
                                    if (!operatorGroup)
                                    {
                                        if (!_operatorGroupRepository.Query().Where(x => x.Name == operatorGroupName).Any())
                                        {
                                            throw new Exception(string.Format("User OperatorGroupName \"{0}\" does not exist neither in the import nor in the database.", operatorGroupName));
                                        }
                                    }
                                }
                            }
                        }

                        #endregion

                        #region Custom fields

                        // Each field key is looked up as a user-field definition. Required fields
                        // must be non-empty, and the field type picks the format rule. Types
                        // without a case below get only the required check.
                        foreach (var item in user.Fields)
                        {
                            var userField = _userFieldRepository.Get(item.Key);
                            if (userField.Required && string.IsNullOrEmpty(item.Value))
                            {
                                throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " is required."));
                            }

                            switch (userField.CustomFieldType)
                            {
                                case CustomFieldTypeEnum.CheckBox:
                                    // bool.TryParse accepts "true" or "false" in any letter case.
                                    if (!string.IsNullOrEmpty(item.Value) && !bool.TryParse(item.Value, out bool result))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    break;
                                case CustomFieldTypeEnum.Date:
                                    // DateTime.TryParse reads the value using the current culture,
                                    // so accepted date formats depend on the machine running the
                                    // import.
                                    if (!string.IsNullOrEmpty(item.Value) && !DateTime.TryParse(item.Value, out DateTime resultDate))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    break;
                                case CustomFieldTypeEnum.Url:
                                    if (!string.IsNullOrEmpty(item.Value) && !Regex.IsMatch(
                                                                                    item.Value, "^(\\w+:\\/\\/|(www\\.)).*$"))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    break;
                                case CustomFieldTypeEnum.Numeric:
                                    // Only whole numbers within the Int32 range pass; "1.5" and
                                    // "9999999999" fail.
                                    if (!string.IsNullOrEmpty(item.Value) && !int.TryParse(item.Value, out int resultInteger))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    break;
                                
                                case CustomFieldTypeEnum.Decimal:
                                    // double.TryParse uses the current culture's decimal
                                    // separator, so "1,5" and "1.5" are treated differently on
                                    // different machines.
                                    if (!string.IsNullOrEmpty(item.Value) && !double.TryParse(item.Value, out double resultReal))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    break;
                                case CustomFieldTypeEnum.Textbox:
                                    // For fields marked unique, a non-empty value fails when the
                                    // field service reports that value already stored for this
                                    // field id.
                                    if (!string.IsNullOrEmpty(item.Value) && userField.IsUnique && _userFieldService.CheckValueAlreadyExists(null, item.Value, userField.Id))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    // Both bounds are inclusive and a null bound is ignored; with
                                    // MinLength 3 and MaxLength 5, "ab" and "abcdef" fail and
                                    // "abc" passes, and an empty value skips the check.
                                    if (!string.IsNullOrEmpty(item.Value) && (userField.MinLength != null && item.Value.Length < userField.MinLength || userField.MaxLength != null && item.Value.Length > userField.MaxLength))
                                    {
                                        throw new Exception(string.Format("Custom field " + userField.CustomFieldTitle + " has incorect value."));
                                    }
                                    break;
                            }
                        }
                        #endregion

                    }
                    catch (Exception ex)
                    {
                        // Each line names the user by UserName and first email; either may be
                        // empty when the user lacks it.
                        errors.AppendLine(string.Format("User: \"{0}\", email: {1}, ERROR: {2}", user.UserName, user.Emails.FirstOrDefault(), ex.Message));
                        errorsCount++;

                        // Same limit as for operator groups: 21 user errors, then the note, then
                        // the loop stops.
                        if (errorsCount > 20)
                        {
                            errors.AppendLine("There may be even some more errors.");
                            break;
                        }
                    }
                }
            }


            if (errorsCount > 0)
            {
                throw new Exception(errors.ToString());
            }
        }
        #endregion

        /// <summary>
        /// A null RootService passes. A root that is not a department is reported once and its
        /// children are not examined.
        /// </summary>
        private void CheckDataIntegration_Services()
        {
            var errors = new StringBuilder();
            var errorsCount = 0;

            // Passed by reference, so one budget of 100 is shared across the whole recursive walk
            // rather than reset at each level.
            var recursionDepthLimit = 100;

            if (RootService != null)
            {
                if (!RootService.IsDepartment)
                {
                    errors.AppendLine("The root of imported Services have to be Department type.");
                    errorsCount++;
                }
                else
                {
                    // The builder and count are passed by reference, so errors found anywhere in
                    // the tree end up in this method's single report.
                    CheckDataIntegration_Services(RootService, ref errors, ref errorsCount, ref recursionDepthLimit);
                }
            }

            // Nothing is thrown when the tree is absent or the walk adds no error.
            if (errorsCount > 0)
            {
                throw new Exception(errors.ToString());
            }
        }



        #endregion
    }
}
