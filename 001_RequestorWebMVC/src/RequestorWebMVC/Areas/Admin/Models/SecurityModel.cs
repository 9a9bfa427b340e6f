/*
 * Holds the admin choices for which sign-in sources are on, the SQL login options and the Azure
 * application settings. The public fields are not properties, so the default MVC model binder does
 * not fill them on post, and they carry only what the code building the view sets.
 */
using Requestor.Application.Core.Config;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SecurityModel
    {
        public bool SqlAccountsDisabled;
        public bool ActiveDirectoryDomainControllersDisabled;
        public bool ActiveDirectoryGlobalCatalogDisabled;
        public bool AzureActiveDirectoryDisabled;
        public bool SqlAccounts { get; set; }
        public RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum SqlLogOnType { get; set; }
        public bool RequireUniqueEmail { get; set; }
        public bool ActiveDirectoryDomainControllers { get; set; }
        public bool ActiveDirectoryGlobalCatalog { get; set; }
        public bool AzureActiveDirectory { get; set; }
        public string AzureApplicationId { get; set; }
        public string AzureTenant { get; set; }
        public string AzureUrl;
        public bool AzureUrlSslInfo;
    }
}
