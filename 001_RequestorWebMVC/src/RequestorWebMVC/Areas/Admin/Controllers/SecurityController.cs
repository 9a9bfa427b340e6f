/*
 * Lets an administrator view and change which sign-in sources are active: SQL accounts with their
 * log-on type and unique-email rule, Active Directory domain controllers or global catalog, and
 * Azure Active Directory. The GET action copies the shared RequestorConfig.loadedConfig into a
 * SecurityModel. The POST action checks the posted choices against the current user's own account
 * storage and against each other. When unique emails are needed, it also checks the existing SQL
 * users' emails, and only then writes the model back into the config and saves it. Both actions
 * finish through FillSecurityModel, which sets the switches the view must disable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using System.Web.Security;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Areas.Admin.Models;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
  [ExtendedAuthorize(Roles = "Administrator")]
  public class SecurityController : Controller
  {
    public ActionResult Index()
    {
      MembershipUserR user = MembershipR.GetUser();
      SecurityModel model = new SecurityModel();
      model.SqlAccounts = RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active;
      model.SqlLogOnType = RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType;
      // The flag is shown as set whenever the SQL log-on type is EmailAndPassword, even if the
      // stored flag is false; the POST action forces the same value before saving.
      model.RequireUniqueEmail = RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail || (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.EmailAndPassword);
      model.ActiveDirectoryDomainControllers = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active;
      model.ActiveDirectoryGlobalCatalog = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active;
      model.AzureActiveDirectory = RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Active;
      model.AzureApplicationId = RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.ApplicationId;
      model.AzureTenant = RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Tenant;
      // Must run after SqlAccounts is copied, because FillSecurityModel reads it to clear and
      // disable the Azure option.
      FillSecurityModel(ref model);
      return View(model);
    }

    [HttpPost]
    public ActionResult Index(SecurityModel model)
    {
      MembershipUserR user = MembershipR.GetUser();
      if (ModelState.IsValid){
        bool error = false;
        // An administrator cannot switch off the storage that holds their own account: an
        // SQL-stored user posting SqlAccounts as false gets an error and nothing is saved. Because
        // of the else-if, the domain controller and global catalog conflict is only reported when
        // this check passes.
        if ((user.User.AccountStorage == UserAccountStorageEnum.SQL && !model.SqlAccounts) ||
          (user.User.AccountStorage == UserAccountStorageEnum.LDAP && !model.ActiveDirectoryDomainControllers) ||
          (user.User.AccountStorage == UserAccountStorageEnum.ActiveDirectoryGC && !model.ActiveDirectoryGlobalCatalog))
        {
          SharedStuff.ShowMessage(this, ControllerResources.Administration.SecurityController.CannotTurnOffStorageWithYourAccount, MessageType.Error);
          error = true;
        }
        else if (model.ActiveDirectoryDomainControllers && model.ActiveDirectoryGlobalCatalog)
        {
          SharedStuff.ShowMessage(this, ControllerResources.Administration.SecurityController.CannotRunLDAPandGC, MessageType.Error);
          error = true;
        }
        // Checked on its own, so this message can appear together with one of the two above.
        if (model.AzureActiveDirectory && ( string.IsNullOrEmpty(model.AzureApplicationId) || string.IsNullOrEmpty(model.AzureTenant) ))
        {   
          SharedStuff.ShowMessage(this, ControllerResources.Administration.SecurityController.ApplicationIDandTenantRequired, MessageType.Error);
          error = true;
        }
        if (!error)
        {
          // Azure is only kept on while SQL accounts are active, so turning SQL off also turns
          // Azure off before saving.
          if (!model.SqlAccounts)
          {
            model.AzureActiveDirectory = false;
          }
          if (model.SqlLogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.EmailAndPassword)
          {
            model.RequireUniqueEmail = true;
          }
          // Turning Azure on, like email log-on, forces unique emails, so the email checks below
          // run.
          if (model.AzureActiveDirectory)
          {
            model.RequireUniqueEmail = true;
          }
          StringBuilder sb = new StringBuilder();
          bool apcBoolRequireUniqueEmail = false;
          // First every SQL user must have an email; duplicates are only looked for once that
          // passes. The first failing check writes its message into sb and leaves
          // apcBoolRequireUniqueEmail false, which blocks the save.
          if (model.RequireUniqueEmail)
          {
            SQLUserManager sqlUserManager = UserManagers.StorageManagerList[UserAccountStorageEnum.SQL] as SQLUserManager;
            string[] usernames;
            if (!sqlUserManager.CheckRequiredEmailsInSystem(out usernames))
            {
              sb.AppendLine(string.Format(ControllerResources.Administration.SecurityController.UsersWithNoEmail, string.Join(", ", usernames)));
            }
            else
            {
              List<SQLUserManager.DuplicateEmailResult> duplicateEmails;
              if (!sqlUserManager.CheckUniqueEmailsInSystem(out duplicateEmails))
              {
                // Each duplicate is listed as the email followed by its usernames in brackets,
                // e.g. an email e shared by ann and bob becomes "e (ann, bob)".
                var duplicateEmailsArray = duplicateEmails.Select(x => string.Format("{0} ({1})", x.Email, string.Join(", ", x.Usernames))).ToList();
                sb.AppendLine(string.Format(ControllerResources.Administration.SecurityController.DuplicateEmails, string.Join(", ", duplicateEmailsArray)));
              }
              else
              {
                apcBoolRequireUniqueEmail = true;
              }
            }
          }

          // Saves when unique emails are not required, or when they are and both checks passed.
          // The non-short-circuit & gives the same result as && here.
          if ((model.RequireUniqueEmail & apcBoolRequireUniqueEmail) || (!model.RequireUniqueEmail))
          {
            // These assignments change the shared static config object, so any code reading
            // RequestorConfig.loadedConfig sees the new values.
            RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active = model.SqlAccounts;
            RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType = model.SqlLogOnType;
            RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail = model.RequireUniqueEmail;

            RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active = model.ActiveDirectoryDomainControllers;
            RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.Active = model.ActiveDirectoryGlobalCatalog;
            RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Active = model.AzureActiveDirectory;
            RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.ApplicationId = model.AzureApplicationId;
            RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Tenant = model.AzureTenant;
            RequestorConfig.loadedConfig.Save(false);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
          }
          else
          {
            // sb holds the message from whichever email check failed.
            SharedStuff.ShowMessage(this, sb.ToString(), MessageType.Error);
          }
        }
      }
      // Also runs after invalid or rejected posts, so the view shows the posted values with
      // freshly computed disabled flags.
      FillSecurityModel(ref model);
      return View(model);
    }

    /// <summary>
    /// A switch is disabled when it controls the current user's own storage. Domain controllers are
    /// also disabled when none are configured, and the global catalog when its connection string is
    /// blank. Azure is cleared and disabled whenever SQL accounts are off.
    /// </summary>
    private void FillSecurityModel(ref SecurityModel model)
    {
      MembershipUserR user = MembershipR.GetUser();
      model.SqlAccountsDisabled = user.User.AccountStorage == UserAccountStorageEnum.SQL;
      model.ActiveDirectoryDomainControllersDisabled = user.User.AccountStorage == UserAccountStorageEnum.LDAP
        || (!RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Any());
      model.ActiveDirectoryGlobalCatalogDisabled = user.User.AccountStorage == UserAccountStorageEnum.ActiveDirectoryGC
        || string.IsNullOrWhiteSpace(RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryGlobalCatalog.GCConnectionString);

      if (!model.SqlAccounts)
      {
        model.AzureActiveDirectory = false;
      }
      model.AzureActiveDirectoryDisabled = ! model.SqlAccounts;
      model.AzureUrl = RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Url;
      // The check is case-sensitive, and AzureUrlSslInfo is only ever set to true here, never
      // reset.
      if (RequestorConfig.loadedConfig.BaseUrl.StartsWith("http://"))
      {
        model.AzureUrlSslInfo = true;
      }
    }
  }
}
