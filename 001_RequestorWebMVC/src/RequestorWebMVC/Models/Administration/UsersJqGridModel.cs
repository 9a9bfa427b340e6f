/*
 * Holds view state for the users grid page: a tag filter, the last refresh time, the count of
 * users awaiting approval and the chosen account storage. The constructor picks the first active
 * storage and throws if none is active.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Extensions;
using Trirand.Web.Mvc;
using Resources = ModelResources.Administration.UsersMultipleSetupJqGridModel;

namespace RequestorWebMVC.Models.Administration
{
    public class UsersJqGridModel
    {
        public string SelectTags { get; set; }
        public DateTime LastUpdated;
        public int UserAwaitingForApprovalCount;
        public UserAccountStorageEnum SelectedStorage { get; set; }

        public UsersJqGridModel()
        {
            SelectedStorage = UserManagers.ActiveStorageList.First();
        }
    }
}
