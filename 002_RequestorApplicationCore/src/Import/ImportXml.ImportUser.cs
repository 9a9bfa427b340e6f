/*
 * Imports user records and the service tree from an import into the application's stores.
 * Import_User looks the user up by name in SQL account storage, then either leaves an existing
 * user alone (SkipExist), merges the record into the existing user and returns (UpdateExist), or
 * creates a new account and fills in its details. Both the update and create paths resolve
 * customer, internal-group and operator-group names through the repositories and finish with
 * _unitOfWork.SaveChanges. Import_Services overwrites the single root service's name and
 * description, then hands each imported child to Import_Service with that root entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;

namespace Requestor.Application.Core.Import
{
    public partial class ImportXml
    {
        /// <summary>
        /// The type argument decides what happens to an existing user. Any type other than
        /// SkipExist or UpdateExist, and any user not found in SQL storage, goes to the creation
        /// path. passwordType Invitation creates the account by invitation instead of with
        /// u.Password. afterLoggingChangePassword is only used on the creation path.
        /// </summary>
        private void Import_User(ImportUser u, ImportTypeEnum type = ImportTypeEnum.CancelImport, bool afterLoggingChangePassword = false, AutheticationTypeEnum passwordType = AutheticationTypeEnum.Basic)
        {
            // The lookup is limited to SQL account storage, so a user held in another storage
            // comes back as null here and is treated as new.
            var tmpUser = MembershipR.GetUser(u.UserName, UserAccountStorageEnum.SQL);
            // The current user is passed as the acting user to every customer assignment and
            // removal below.
            var logginginUser = MembershipR.GetUser();

            // SkipExist returns before any write, so the existing user stays exactly as stored.
            if (type == ImportTypeEnum.SkipExist && tmpUser != null)
            {
                return;
            }

            // This branch merges the import into the existing user and returns at its end, so the
            // creation code below never runs for an updated user.
            if (type == ImportTypeEnum.UpdateExist && tmpUser != null)
            {
                if (u.Emails != null && u.Emails.Any())
                {
                    // The first email becomes the primary address and is written through the
                    // account-storage manager at once. The remaining ones replace the secondary
                    // list. Example: Emails a, b, c gives Email = a with secondaries b and c.
                    var first = true;
                    foreach (var x in u.Emails)
                    {
                        if (first)
                        {
                            var userE = tmpUser.User;
                            userE.Email = x;
                            UserManagers.GetUserManager(userE.AccountStorage).Update(userE);
                            first = false;
                            userE.SecondaryEmails.Clear();
                        }
                        else
                        {
                            var userE = tmpUser.User;
                            userE.SecondaryEmails.Add(new UserSecondaryEmail() { Email = x, UserId = userE.Id });
                        }
                    }
                }

                if (u.Phones != null && u.Phones.Any())
                {
                    tmpUser.User.Phones.Clear();
                    // Whitespace is stripped before Distinct, so formatting variants collapse, and
                    // indexes follow import order. Example: "555 1", "5551", "777" gives "5551" at
                    // index 0 and "777" at index 1. An empty or null list keeps the stored phones.
                    tmpUser.User.Phones = u.Phones.Select(x => x.RemoveWhitespace()).Distinct().Select((x, index) => new UserPhone() { Phone = x, UserId = tmpUser.User.Id, Index = index }).Distinct().ToList();
                }

                // Each role is granted only when the user lacks it. Granting end-user or
                // smart-user first drops all operator-group memberships. Granting operator first
                // drops customer and internal-group memberships.
                if (u.RoleEndUser && !tmpUser.IsEndUser)
                {
                    _operatorGroupService.RemoveUserFromAllOperatorGroups(tmpUser.UserProviderKey);
                    RolesR.SetUserRole(tmpUser.UserProviderKey, RolesEnum.EndUser, ActionInterfaceSourceEnum.Import);
                }
                if (u.RoleSmartUser && !tmpUser.IsSmartUser)
                {
                    _operatorGroupService.RemoveUserFromAllOperatorGroups(tmpUser.UserProviderKey);
                    RolesR.SetUserRole(tmpUser.UserProviderKey, RolesEnum.SmartUser, ActionInterfaceSourceEnum.Import);
                }
                if (u.RoleOperator && !tmpUser.IsOperator)
                {
                    _customerService.RemoveUserFromAnyCustomer(tmpUser.UserProviderKey, logginginUser.UserProviderKey, ActionInterfaceSourceEnum.Import);
                    _internalGroupService.RemoveUserFromAllInternalGroups(tmpUser.UserProviderKey);
                    RolesR.SetUserRole(tmpUser.UserProviderKey, RolesEnum.Operator, ActionInterfaceSourceEnum.Import);
                }
                // On update, Administrator and SuperOperator are only granted when RoleOperator is
                // also set.
                if (u.RoleOperator && u.RoleAdministrator && !tmpUser.IsAdministrator)
                {
                    RolesR.SetUserRole(tmpUser.UserProviderKey, RolesEnum.Administrator, ActionInterfaceSourceEnum.Import);
                }
                if (u.RoleOperator && u.RoleSuperOperator && !tmpUser.IsSuperOperator)
                {
                    RolesR.SetUserRole(tmpUser.UserProviderKey, RolesEnum.SuperOperator, ActionInterfaceSourceEnum.Import);
                }

                // Each detail field below is overwritten only when the import supplies a non-empty
                // value, so an update cannot blank these fields.
                var ud = _userDetailService.Get(tmpUser.UserProviderKey, false);
                if (!string.IsNullOrEmpty(u.NoteBesideName))
                {
                    ud.NoteBesideName = u.NoteBesideName;
                }

                if (!string.IsNullOrEmpty(u.DisplayName))
                {
                    ud.DisplayName = u.DisplayName;
                }

                if (!string.IsNullOrEmpty(u.AdminNote))
                {
                    ud.AdminNote = u.AdminNote;
                }

                if (!string.IsNullOrEmpty(u.AdditionalInformation))
                {
                    ud.AdditionalInformation = u.AdditionalInformation;
                }

                if (!string.IsNullOrEmpty(u.FirstName))
                {
                    ud.FirstName = u.FirstName;
                }

                if (!string.IsNullOrEmpty(u.LastName))
                {
                    ud.LastName = u.LastName;
                }

                if (u.TimeZoneId != null)
                {
                    // FindSystemTimeZoneById throws for an id the system does not know, which
                    // aborts this user's import.
                    ud.TimeZone = TimeZoneInfo.FindSystemTimeZoneById(u.TimeZoneId);
                }

                if (u.Language != null)
                {
                    // Enum.Parse throws when the text matches no LanguageEnum name.
                    ud.Language = (LanguageEnum)Enum.Parse(typeof(LanguageEnum), u.Language);
                }

                // The customer link is removed unconditionally. An empty CustomerName therefore
                // leaves the updated user with no customer.
                _customerService.RemoveUserFromAnyCustomer(tmpUser.UserProviderKey, logginginUser.UserProviderKey, ActionInterfaceSourceEnum.Import);

                if (!string.IsNullOrEmpty(u.CustomerName))
                {
                    // First throws when no customer has exactly this name.
                    _customerService.SetUserToCustomer(tmpUser.UserProviderKey, _customerRepository.Query().First(x => x.Name == u.CustomerName).Id, logginginUser.UserProviderKey, ActionInterfaceSourceEnum.Import);
                }

                // Internal groups are replaced wholesale. A null list leaves the user in none, and
                // empty names are skipped.
                _internalGroupService.RemoveUserFromAllInternalGroups(tmpUser.UserProviderKey);

                if (u.InternalGroupNames != null)
                {
                    foreach (string ign in u.InternalGroupNames)
                    {
                        if (!string.IsNullOrEmpty(ign))
                        {
                            _internalGroupService.SetUserToInternalGroup(tmpUser.UserProviderKey, _internalGroupRepository.Query().First(x => x.Name == ign).Id, false, false);
                        }
                    }
                }

                // Operator groups are cleared and rebuilt the same way. A name with no matching
                // group makes First throw.
                _operatorGroupService.RemoveUserFromAllOperatorGroups(tmpUser.UserProviderKey);

                if (u.OperatorGroupNames != null)
                {
                    foreach (string opr in u.OperatorGroupNames)
                    {
                        if (!string.IsNullOrEmpty(opr))
                        {
                            _operatorGroupService.SetUserToOperatorGroup(tmpUser.UserProviderKey, _operatorGroupRepository.Query().First(x => x.Name == opr).Id, false, false);
                        }
                    }
                }

                // Each field key is a user field id. An existing data row for that field is
                // reused, otherwise one is added. The value is parsed according to the field's
                // type, and a value that does not parse throws. A field type outside these cases
                // adds or keeps the row without setting a value.
                foreach (var f in u.Fields)
                {
                    var field = _userFieldRepository.Get(f.Key);

                    var op = ud.User.UserFieldData.FirstOrDefault(fr => fr.UserFieldId == f.Key);
                    if (op == null)
                    {
                        op = new UserFieldData()
                        {
                            UserFieldId = f.Key,
                            UserId = ud.UserProviderKey
                        };
                        ud.User.UserFieldData.Add(op);
                    }

                    switch (field.CustomFieldType)
                    {
                        case CustomFieldTypeEnum.CheckBox:
                            op.CheckBoxValue = bool.Parse(f.Value);
                            break;

                        case CustomFieldTypeEnum.Date:
                            op.DateValue = DateTime.Parse(f.Value);
                            break;

                        case CustomFieldTypeEnum.Decimal:
                            op.DoubleValue = double.Parse(f.Value);
                            break;

                        case CustomFieldTypeEnum.Numeric:
                            op.LongValue = long.Parse(f.Value);
                            break;

                        case CustomFieldTypeEnum.MultiLine:
                        case CustomFieldTypeEnum.Url:
                        case CustomFieldTypeEnum.Textbox:
                            op.TextBoxValue = f.Value;
                            break;

                        case CustomFieldTypeEnum.DropDown:
                            {
                                // The item is looked up by title within this field; a title
                                // that is new to the field adds an item to it.
                                var szFr = _userFieldItemRepository.Query().FirstOrDefault(fr => fr.Title == f.Value && fr.UserFieldId == f.Key);

                                // An unknown title becomes a new item placed after the field's
                                // highest index, or at 0 for a field with no items. Example:
                                // indexes 0, 1, 4 give the new item index 5. It is saved at once,
                                // before its Id is read below.
                                if (szFr == null)
                                {
                                    szFr = new UserFieldItem()
                                    {
                                        Title = f.Value,
                                        UserFieldId = f.Key,
                                        Index = _userFieldItemRepository.Query().Any(wh => wh.UserFieldId == f.Key) ? _userFieldItemRepository.Query().Where(wh => wh.UserFieldId == f.Key).Max(mx => mx.Index) + 1 : 0
                                    };
                                    _userFieldItemRepository.Insert(szFr);
                                    _unitOfWork.SaveChanges();
                                }

                                op.UserFieldItemId = szFr.Id;
                            }
                            break;
                    }
                }

                // The merged detail is written, pending changes are saved, and the method returns.
                _userDetailService.Update(ud);
                _unitOfWork.SaveChanges();
                return;
            }

            // A new user gets one role, picked by precedence: Administrator, then SuperOperator,
            // Operator, SmartUser, and EndUser when no flag is set. Example: RoleOperator and
            // RoleAdministrator both set gives Administrator. Unlike the update path,
            // Administrator here does not need RoleOperator.
            var role = RolesEnum.EndUser;
            if (u.RoleAdministrator)
            {
                role = RolesEnum.Administrator;
            }
            else if (u.RoleSuperOperator)
            {
                role = RolesEnum.SuperOperator;
            }
            else if (u.RoleOperator)
            {
                role = RolesEnum.Operator;
            }
            else if (u.RoleSmartUser)
            {
                role = RolesEnum.SmartUser;
            }

            MembershipUserR user = null;
            // The invitation path creates the account from the first email with no customer,
            // groups or phones. It returns the new user through the out parameter, and a failed
            // operation message is rethrown as an exception.
            if (passwordType == AutheticationTypeEnum.Invitation)
            {
                bool mailSended;
                var operationMessage = MembershipR.CreateUserAndSendInvitation(u.UserName, u.Emails.FirstOrDefault(), role, u.FirstName, u.LastName, (u.TimeZoneId != null) ? TimeZoneInfo.FindSystemTimeZoneById(u.TimeZoneId) : RequestorConfig.loadedConfig.DefaultTimeZone, customerId: null, internalGroupIds: null, operatorGroupIds: null, language: u.Language != null ? (LanguageEnum)Enum.Parse(typeof(LanguageEnum), u.Language) : RequestorConfig.loadedConfig.DefaultLanguage, phones: null, newUser: out user, emailSent: out mailSended);

                if (!operationMessage.Success)
                {
                    throw new Exception(operationMessage.Message);
                }
            }
            else
            {
                // The password path passes the first email, or null when there are none. A failed
                // result throws with its error, so later steps never see a missing user.
                var result = MembershipR.CreateUser(u.UserName, u.Password, u.Emails?.FirstOrDefault(), role, u.FirstName, u.LastName, u.MiddleName, (u.TimeZoneId != null) ? TimeZoneInfo.FindSystemTimeZoneById(u.TimeZoneId) : RequestorConfig.loadedConfig.DefaultTimeZone, null);

                if (!result.Succeeded)
                {
                    throw new Exception(result.Error);
                }

                // CreateUser only reports success, so the new account is read back from SQL
                // storage to get its provider key.
                user = MembershipR.GetUser(u.UserName, UserAccountStorageEnum.SQL);

            }


            if (!u.IsApproved)
            {
                // Only the not-approved case is written. An approved import keeps the approval
                // state the account was created with.
                var user2 = user.User;
                user2.IsApproved = false;
                var manager = UserManagers.GetUserManager(user2.AccountStorage);
                // The user is written through the manager, and the cached user is refreshed
                // straight after.
                manager.Update(user2);
                MembershipR.RefreshUserByUserProviderKey((user.UserProviderKey));
            }

            // Unlike the update path, these fields are assigned even when the import value is null
            // or empty. Language falls back to the configured default.
            var detail = _userDetailService.Get(user.UserProviderKey, false);
            detail.NoteBesideName = u.NoteBesideName;
            detail.DisplayName = u.DisplayName;
            detail.AdminNote = u.AdminNote;
            detail.AdditionalInformation = u.AdditionalInformation;
            detail.Language = u.Language != null ? (LanguageEnum)Enum.Parse(typeof(LanguageEnum), u.Language) : RequestorConfig.loadedConfig.DefaultLanguage;

            if (u.Phones != null && u.Phones.Any())
            {
                detail.User.Phones.Clear();
                // Phones are normalized, de-duplicated and indexed exactly as on the update path.
                detail.User.Phones = u.Phones.Select(x => x.RemoveWhitespace()).Distinct().Select((x, index) => new UserPhone() { Phone = x, UserId = detail.User.Id, Index = index }).Distinct().ToList();
            }

            // The list is created when missing so the adds below have a target.
            if (detail.User.SecondaryEmails == null)
            {
                detail.User.SecondaryEmails = new List<UserSecondaryEmail>();
            }
            if (u.Emails != null)
            {
                // The first email was already used as the primary address at creation, so only the
                // rest become secondary emails.
                foreach (var x in u.Emails.Skip(1).ToList())
                {
                    detail.User.SecondaryEmails.Add(new UserSecondaryEmail() { Email = x, UserId = detail.UserProviderKey });
                }
            }

            // Custom field values are applied with the same per-type parsing and dropdown-item
            // creation as on the update path.
            foreach (var f in u.Fields)
            {
                var field = _userFieldRepository.Get(f.Key);

                var op = detail.User.UserFieldData.FirstOrDefault(fr => fr.UserFieldId == f.Key);
                if (op == null)
                {
                    op = new UserFieldData()
                    {
                        UserFieldId = f.Key,
                        UserId = detail.UserProviderKey
                    };
                    detail.User.UserFieldData.Add(op);
                }

                switch (field.CustomFieldType)
                {
                    case CustomFieldTypeEnum.CheckBox:
                        op.CheckBoxValue = bool.Parse(f.Value);
                        break;

                    case CustomFieldTypeEnum.Date:
                        op.DateValue = DateTime.Parse(f.Value);
                        break;

                    case CustomFieldTypeEnum.Decimal:
                        op.DoubleValue = double.Parse(f.Value);
                        break;

                    case CustomFieldTypeEnum.Numeric:
                        op.LongValue = long.Parse(f.Value);
                        break;

                    case CustomFieldTypeEnum.MultiLine:
                    case CustomFieldTypeEnum.Url:
                    case CustomFieldTypeEnum.Textbox:
                        op.TextBoxValue = f.Value;
                        break;

                    case CustomFieldTypeEnum.DropDown:
                        {
                            var szFr = _userFieldItemRepository.Query().FirstOrDefault(fr => fr.Title == f.Value && fr.UserFieldId == f.Key);

                            if (szFr == null)
                            {
                                szFr = new UserFieldItem()
                                {
                                    Title = f.Value,
                                    UserFieldId = f.Key,
                                    Index = _userFieldItemRepository.Query().Any(wh => wh.UserFieldId == f.Key) ? _userFieldItemRepository.Query().Where(wh => wh.UserFieldId == f.Key).Max(mx => mx.Index) + 1 : 0
                                };
                                _userFieldItemRepository.Insert(szFr);
                                _unitOfWork.SaveChanges();
                            }

                            op.UserFieldItemId = szFr.Id;
                        }
                        break;
                }
            }

            _userDetailService.Update(detail);

            // The non-short-circuit & evaluates HasChangePasswordAfterLogging even when the flag
            // is false. The change-password mark is inserted only when requested and not already
            // present.
            if (!_userDetailService.HasChangePasswordAfterLogging(user.UserProviderKey) & afterLoggingChangePassword)
            {
                _userDetailService.InsertAfterLoggingChangePassword(user.UserProviderKey);
            }

            // Customer and group assignments come after the detail update. Empty names are
            // skipped, and a name matching no record makes First throw.
            if (!string.IsNullOrEmpty(u.CustomerName))
            {
                _customerService.SetUserToCustomer(user.UserProviderKey, _customerRepository.Query().First(x => x.Name == u.CustomerName).Id, logginginUser.UserProviderKey, ActionInterfaceSourceEnum.Import);
            }

            if (u.InternalGroupNames != null)
            {
                foreach (string ign in u.InternalGroupNames)
                {
                    if (!string.IsNullOrEmpty(ign))
                    {
                        _internalGroupService.SetUserToInternalGroup(user.UserProviderKey, _internalGroupRepository.Query().First(x => x.Name == ign).Id, false, false);
                    }
                }
            }

            if (u.OperatorGroupNames != null)
            {
                foreach (string ogn in u.OperatorGroupNames)
                {
                    if (!string.IsNullOrEmpty(ogn))
                    {
                        _operatorGroupService.SetUserToOperatorGroup(user.UserProviderKey, _operatorGroupRepository.Query().First(x => x.Name == ogn).Id, false, false);
                    }
                }
            }


            // One save at the end commits this user's pending changes.
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Nothing happens without an imported RootService. Single throws unless exactly one
        /// service has no parent. This method does not call SaveChanges itself.
        /// </summary>
        public void Import_Services()
        {
            if (RootService != null)
            {
                var rootService = _serviceRepository.Query().Where(x => x.ParentId == null).Single();
                rootService.Name = RootService.Name;
                rootService.Description = RootService.Description;
                if (RootService.Children != null)
                {
                    foreach (ImportService ch in RootService.Children)
                    {
                        // Each child is passed with the tracked root entity, which Import_Service
                        // receives as the child's parent.
                        Import_Service(rootService, ch);
                    }
                }
            }
        }
    }



}
