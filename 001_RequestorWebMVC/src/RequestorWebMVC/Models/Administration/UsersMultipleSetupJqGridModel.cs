/*
 * Carries a users grid together with selections for customer, internal group, operator group,
 * role, AD group, OU path, storage and domain controller, plus the lists those selections are
 * picked from. The constructor maps customers from Id to Name, starts both group lists empty and
 * builds a fixed role list. AD_Groups stays null until SetADFilterGroups is called. Storages and
 * domain controllers are read from UserManagers and the loaded RequestorConfig on every property
 * access.
 */
using Requestor.Application.Core.Config;
using Trirand.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Localization;
using LinqKit;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Extensions;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;
using UsersResources = ModelResources.Administration.UsersJqGridModel;

namespace RequestorWebMVC.Models.Administration
{
    using Resources = ModelResources.Administration.UsersMultipleSetupJqGridModel;

    public class UsersMultipleSetupJqGridModel
    {
        public JQGrid UsersGrid { get; set; }
        public DateTime LastUpdated;

        [Display(Name = "CustomerId", ResourceType = typeof(Resources))]
        public int CustomerId { get; set; }
        public Dictionary<int, string> Customers;

        [Display(Name = "InternalGroupId", ResourceType = typeof(Resources))]
        public int InternalGroupId { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups;

        [Display(Name = "OperatorGroupId", ResourceType = typeof(Resources))]
        public int OperatorGroupId { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups;

        [Display(Name = "Role", ResourceType = typeof(Resources))]
        public string Role { get; set; }
        public List<SelectListItem> Roles;

        [Display(Name = "AD_Group", ResourceType = typeof(Resources))]
        public string AD_Group { get; set; }
        public Dictionary<string, string> AD_Groups;
        public string CurrentADContainer;

        [Display(Name = "OU_Path", ResourceType = typeof(Resources))]
        public string OU_Path { get; set; }

        public List<UserAccountStorageEnum> ActiveStoragesList { get { return UserManagers.ActiveStorageList; } }
        public UserAccountStorageEnum SelectedStorage { get; set; }

        public Dictionary<string, string> DomainControllersList
        {
            // Builds a new map on each read, using each controller's LDAPDomain as both key and
            // value so the drop-down shows and posts the same string. Two controllers with the
            // same LDAPDomain make ToDictionary throw.
            get { return RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Select(dc => dc.LDAPDomain).Select(x => x).ToDictionary(x => x, x => x); }
        }

        [Display(Name = "SelectedController", ResourceType = typeof(Resources))]
        public string SelectedController { get; set; }

        /// <summary>
        /// ActiveStorageList.First() throws when no storage is active. ToDictionary throws on a
        /// null customers list or on two customers with the same Id.
        /// </summary>
        public UsersMultipleSetupJqGridModel(List<Customer> customers, List<InternalGroup> internalGroups, List<OperatorGroup> operatorGroups)
        {
            SelectedStorage = UserManagers.ActiveStorageList.First();
            Customers = customers.ToDictionary(x => x.Id, x => x.Name);


            InternalGroups = new List<UserGroupsAjaxSelect2SelectListItem>();

            OperatorGroups = new List<UserGroupsAjaxSelect2SelectListItem>();

            // Five roles are listed by enum name with localized text, followed by an entry whose
            // empty Value stands for a user without a role.
            Roles = new List<SelectListItem>
            {
                new SelectListItem {Value = RolesEnum.Administrator.ToString(), Text = Languages.GetText(RolesEnum.Administrator)},
                new SelectListItem {Value = RolesEnum.SmartUser.ToString(), Text = Languages.GetText(RolesEnum.SmartUser)},
                new SelectListItem {Value = RolesEnum.Operator.ToString(), Text = Languages.GetText(RolesEnum.Operator)},
                new SelectListItem {Value = RolesEnum.SuperOperator.ToString(), Text = Languages.GetText(RolesEnum.SuperOperator)},
                new SelectListItem {Value = RolesEnum.EndUser.ToString(), Text = Languages.GetText(RolesEnum.EndUser)},
                new SelectListItem {Value = "", Text = UsersResources.WithoutRole}
            };
        }

        public void SetADFilterGroups(List<string> groupNames)
        {
            // The first entry has an empty key and is the no-filter choice. Distinct stops
            // repeated names from making Add throw, so ["A","A","B"] gives the keys "", "A" and
            // "B". A null list, or a name equal to "", still throws, the latter because it
            // collides with the None key. Each call replaces the previous dictionary.
            AD_Groups = new Dictionary<string, string> {{"", "-- None --"}};

            groupNames.Distinct().ForEach(x => AD_Groups.Add(x, x));
        }

        /// <summary>
        /// This helper and the two below it each return an All item with an empty Value, followed
        /// by one item per entity that uses its Name as both text and value. A null input gives
        /// only the All item.
        /// </summary>
        private List<SelectListItem> Customers2SelectList(List<Customer> customers)
        {
            var list = new List<SelectListItem>();
            list.Add(new SelectListItem() { Text = GlobalResources.Global.All, Value = "" });
            if (customers != null)
            {
                customers.ForEach(x => list.Add(new SelectListItem() { Text = x.Name, Value = x.Name }));
            }

            return list;
        }

        private List<SelectListItem> InternalGroups2SelectList(List<InternalGroup> internalGroups)
        {
            var list = new List<SelectListItem>();
            list.Add(new SelectListItem() { Text = GlobalResources.Global.All, Value = "" });
            if (internalGroups != null)
            {
                internalGroups.ForEach(x => list.Add(new SelectListItem() { Text = x.Name, Value = x.Name }));
            }

            return list;
        }

        private List<SelectListItem> OperatorGroups2SelectList(List<OperatorGroup> operatorGroups)
        {
            var list = new List<SelectListItem>();
            list.Add(new SelectListItem() { Text = GlobalResources.Global.All, Value = "" });
            if (operatorGroups != null)
            {
                operatorGroups.ForEach(x => list.Add(new SelectListItem() { Text = x.Name, Value = x.Name }));
            }

            return list;
        }
    }
}
