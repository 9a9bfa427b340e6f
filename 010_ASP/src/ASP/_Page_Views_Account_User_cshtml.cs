namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Trirand.Web.Mvc;
    using Requestor.Domain.Model;
    using Requestor.Domain.Enumerations;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Shared;
    
    
    #line 1 "..\..\Views\Account\User.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden

    #line 2 "..\..\Views\Account\User.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Account\User.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Account\User.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Account\User.cshtml"
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Account\User.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Account\User.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Account\User.cshtml"
    using Newtonsoft.Json;
    
    #line default
    #line hidden

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Mvc", "4.0.0.0")]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Account/User.cshtml")]
    public class _Page_Views_Account_User_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UserModel>
    {
        public _Page_Views_Account_User_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            
            #line 10 "..\..\Views\Account\User.cshtml"
            
            ViewBag.Title = LocalResources.Account.User.Title;
            string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 12 "..\..\Views\Account\User.cshtml"
   DefineSection("head", () => {
                WriteLiteral("\r\n    <script type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 241), Tuple.Create("\"", 310)
, Tuple.Create(Tuple.Create("", 247), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-SelectForTags.js?ver=" + ver)
, 247), false)
);

WriteLiteral("></script>\r\n");
            });

WriteLiteral("\r\n");

            
            #line 16 "..\..\Views\Account\User.cshtml"
 if (Model.User == null)
{

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"alert alert-danger\"");

WriteLiteral(">\r\n        <strong>");

            
            #line 18 "..\..\Views\Account\User.cshtml"
           Write(GlobalResources.Global.Error);

            
            #line default
            #line hidden
WriteLiteral("!</strong> ");

            
            #line 18 "..\..\Views\Account\User.cshtml"
                                      Write(LocalResources.Account.User.UserAccountDoesNotExist);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");

            
            #line 20 "..\..\Views\Account\User.cshtml"
}
else
{

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"margin-bottom-big\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"right text-align-right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"margin-bottom\"");

WriteLiteral(">\r\n");

            
            #line 26 "..\..\Views\Account\User.cshtml"
             if (Model.CustomerLogoModels.Any())
            {
                int counter = Model.CustomerLogoModels.Count;

                if(counter > 1)
                {
                
            
            #line default
            #line hidden
WriteLiteral("                    <span><i");

WriteLiteral(" style=\"vertical-align:middle;\"");

WriteLiteral(" class=\'fal fa-home fa-2x customer-logo\'");

WriteLiteral("></i> </span>\r\n");

            
            #line 30 "..\..\Views\Account\User.cshtml"
                }

            
            #line default
            #line hidden
            
            #line 31 "..\..\Views\Account\User.cshtml"
                
                foreach (CustomerLogoModel customerLogoModel in Model.CustomerLogoModels)
                {
                    
            
            #line default
            #line hidden
            
            #line 33 "..\..\Views\Account\User.cshtml"
               Write(Html.DisplayFor(m => customerLogoModel));

            
            #line default
            #line hidden
            
            #line 33 "..\..\Views\Account\User.cshtml"
                            ;
                    counter--;
                    if(counter > 0)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <span> | </span>\r\n");

            
            #line 36 "..\..\Views\Account\User.cshtml"
                    }
                }

            
            #line default
            #line hidden
            
            #line 37 "..\..\Views\Account\User.cshtml"
                           }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n        <div>\r\n");

            
            #line 40 "..\..\Views\Account\User.cshtml"
            
            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 41 "..\..\Views\Account\User.cshtml"
       Write(Html.DisplayFor(m => m.LastUpdated));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"divUserIcon\"");

WriteLiteral(" class=\"left cursor_pointer\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1458), Tuple.Create("\"", 1512)
, Tuple.Create(Tuple.Create("", 1466), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.User.ClickToChangeIcon
, 1466), false)
);

WriteLiteral(">\r\n");

            
            #line 44 "..\..\Views\Account\User.cshtml"
        Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(Model.User, "timeline-badge", Model.User.User.Anonymized || Model.User.User.IsActiveDirectoryStorage ? "" : LocalResources.Account.User.ClickToChangeIcon));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" style=\"line-height: 50px; margin-left: 60px;\"");

WriteLiteral(">\r\n        <h2");

WriteLiteral(" class=\"js-user-fullname\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 49 "..\..\Views\Account\User.cshtml"
       Write(Model.User.FullName);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </h2>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"user-tabs\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n");

            
            #line 56 "..\..\Views\Account\User.cshtml"
         if (Model.LoggedUser.IsOperator && Model.UserServicesAccessCounts != null)
        {

            
            #line default
            #line hidden
WriteLiteral("            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 2157), Tuple.Create("\"", 2232)
, Tuple.Create(Tuple.Create("", 2164), Tuple.Create<System.Object, System.Int32>(Url.Action("UserServices", new { id = Model.User.UserProviderKey })
, 2164), false)
);

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteLiteral("></i>\r\n                <span");

WriteLiteral(" class=\"margin-right-small\"");

WriteLiteral(">");

            
            #line 59 "..\..\Views\Account\User.cshtml"
                                                  Write(GlobalResources.Services.AccessToServices);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                <span");

WriteLiteral(" class=\"green\"");

WriteLiteral(">\r\n");

            
            #line 61 "..\..\Views\Account\User.cshtml"
                     if (Model.UserServicesAccessCounts.SubmittingCount > 0)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <i");

WriteLiteral(" class=\"fas fa-plus margin-left-small\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2626), Tuple.Create("\"", 2684)
, Tuple.Create(Tuple.Create("", 2634), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.submitting
, 2634), false)
);

WriteLiteral("></i> ");

            
            #line 62 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                Write(Model.UserServicesAccessCounts.SubmittingCount);

            
            #line default
            #line hidden
            
            #line 62 "..\..\Views\Account\User.cshtml"
                                                                                                                           }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 63 "..\..\Views\Account\User.cshtml"
                     if (Model.UserServicesAccessCounts.Support1stLineCount > 0)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <i");

WriteLiteral(" class=\"fas fa-headset margin-left-small\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2935), Tuple.Create("\"", 2997)
, Tuple.Create(Tuple.Create("", 2943), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.ticketOperator
, 2943), false)
);

WriteLiteral("></i> ");

            
            #line 64 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                   Write(Model.UserServicesAccessCounts.Support1stLineCount);

            
            #line default
            #line hidden
            
            #line 64 "..\..\Views\Account\User.cshtml"
                                                                                                                                }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 65 "..\..\Views\Account\User.cshtml"
                     if (Model.UserServicesAccessCounts.Support2ndLineCount > 0)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <i");

WriteLiteral(" class=\"fas fa-level-up-alt margin-left-small\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3257), Tuple.Create("\"", 3315)
, Tuple.Create(Tuple.Create("", 3265), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.specialist
, 3265), false)
);

WriteLiteral("></i> ");

            
            #line 66 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                    Write(Model.UserServicesAccessCounts.Support2ndLineCount);

            
            #line default
            #line hidden
            
            #line 66 "..\..\Views\Account\User.cshtml"
                                                                                                                               }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 67 "..\..\Views\Account\User.cshtml"
                     if (Model.UserServicesAccessCounts.Support1stLineReadOnlyCount > 0)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <i");

WriteLiteral(" class=\"far fa-eye margin-left-small\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3574), Tuple.Create("\"", 3630)
, Tuple.Create(Tuple.Create("", 3582), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.viewOnly
, 3582), false)
);

WriteLiteral("></i> ");

            
            #line 68 "..\..\Views\Account\User.cshtml"
                                                                                                                                                          Write(Model.UserServicesAccessCounts.Support1stLineReadOnlyCount);

            
            #line default
            #line hidden
            
            #line 68 "..\..\Views\Account\User.cshtml"
                                                                                                                                      }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 69 "..\..\Views\Account\User.cshtml"
                     if (Model.UserServicesAccessCounts.ManagementsCount > 0)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <i");

WriteLiteral(" class=\"fas fa-user-tie margin-left-small\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3891), Tuple.Create("\"", 3946)
, Tuple.Create(Tuple.Create("", 3899), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.manager
, 3899), false)
);

WriteLiteral("></i> ");

            
            #line 70 "..\..\Views\Account\User.cshtml"
                                                                                                                                                             Write(Model.UserServicesAccessCounts.ManagementsCount);

            
            #line default
            #line hidden
            
            #line 70 "..\..\Views\Account\User.cshtml"
                                                                                                            }

            
            #line default
            #line hidden
WriteLiteral("                </span>\r\n            </a>\r\n");

            
            #line 73 "..\..\Views\Account\User.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 74 "..\..\Views\Account\User.cshtml"
         if (Model.LoggedUser.IsAdministrator && !Model.User.User.Anonymized)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"btn-group right margin-left\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fas fa-cog\"");

WriteLiteral("></i> <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                </button>\r\n                <ul");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-right\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n                    <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 4557), Tuple.Create("\"", 4668)
, Tuple.Create(Tuple.Create("", 4564), Tuple.Create<System.Object, System.Int32>(Url.Action("CsvUserDetail", new { controller = "Account", area = "", id = Model.User.UserProviderKey })
, 4564), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-table fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> CSV</a></li>\r\n                    <li><a");

WriteAttribute("href", Tuple.Create(" href=\"", 4763), Tuple.Create("\"", 4874)
, Tuple.Create(Tuple.Create("", 4770), Tuple.Create<System.Object, System.Int32>(Url.Action("PdfUserDetail", new { controller = "Account", area = "", id = Model.User.UserProviderKey })
, 4770), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-file-pdf-o fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> PDF</a></li>\r\n");

            
            #line 79 "..\..\Views\Account\User.cshtml"
                     if (Model.User.UserProviderKey != Model.LoggedUser.UserProviderKey && !Model.User.User.Anonymized)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <li");

WriteLiteral(" id=\"liAnonymization\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:ShowAnonymizationDialog()\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fad fa-user-secret fa-fw\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 80 "..\..\Views\Account\User.cshtml"
                                                                                                                                                  Write(LocalResources.Account.User.Anonymization);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 81 "..\..\Views\Account\User.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </ul>\r\n            </div>\r\n");

            
            #line 84 "..\..\Views\Account\User.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("    </div>\r\n    \r\n\r\n");

            
            #line 88 "..\..\Views\Account\User.cshtml"
 if (!Model.User.User.Anonymized)
{

            
            #line default
            #line hidden
WriteLiteral("        <!-- Nav tabs -->\r\n");

WriteLiteral("        <ul");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(" role=\"tablist\"");

WriteLiteral(">\r\n            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialUserAccount\"");

WriteLiteral(">");

            
            #line 90 "..\..\Views\Account\User.cshtml"
                                                                                                                                                          Write(LocalResources.Account.User.Account);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"");

            
            #line 91 "..\..\Views\Account\User.cshtml"
                                                                                                                          Write(Model.LoggedUser.IsAdministrator || (Model.LoggedUser.IsOperator && (Model.User.IsEndUser || Model.User.IsSmartUser)) ? "PartialUserRoles" : "PartialUserRolesReadOnly");

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 91 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                                                                                                                                                          Write(LocalResources.Account.User.Roles);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"");

            
            #line 92 "..\..\Views\Account\User.cshtml"
                                                                                                                          Write(Model.LoggedUser.IsAdministrator || (Model.LoggedUser.IsOperator && (Model.User.IsEndUser || Model.User.IsSmartUser)) ? "PartialUserGroups" : "PartialUserGroupsReadOnly");

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 92 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                                                                                                                                                           Write(LocalResources.Account.User.Groups);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialUserEvents\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-user-circle-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 93 "..\..\Views\Account\User.cshtml"
                                                                                                                                   Write(LocalResources.Account.User.Events);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"eventscount\"");

WriteLiteral(" class=\"badge badge-user\"");

WriteLiteral(">");

            
            #line 93 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                                                           Write(Model.TotalEventsCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialUserEmailNotifications\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-envelope-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 94 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                                         Write(LocalResources.Account.User.EmailNotifications);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialUserWebNotifications\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-bell-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 95 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                                       Write(LocalResources.Account.User.WebNotifications);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 96 "..\..\Views\Account\User.cshtml"
             if (Model.AnySkill && Model.User.IsOperator)
            {

            
            #line default
            #line hidden
WriteLiteral("                <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialUserSkills\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-lightbulb-o\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 97 "..\..\Views\Account\User.cshtml"
                                                                                                                                              Write(LocalResources.Account.User.Skills);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 98 "..\..\Views\Account\User.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialUserSignatures\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-signature\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 99 "..\..\Views\Account\User.cshtml"
                                                                                                                                                  Write(LocalResources.Account.User.UserSignatures);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" id=\"userSignaturesCount\"");

WriteLiteral(" class=\"badge badge-user\"");

WriteLiteral(">");

            
            #line 99 "..\..\Views\Account\User.cshtml"
                                                                                                                                                                                                                       Write(Model.TotalUserSignaturesCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 100 "..\..\Views\Account\User.cshtml"
             if (Model.Show2FA)
            {

            
            #line default
            #line hidden
WriteLiteral("                <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialMultiFactorAuthentication\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-key\"");

WriteLiteral("></i> ");

            
            #line 101 "..\..\Views\Account\User.cshtml"
                                                                                                                                                             Write(LocalResources.Account.User.MultiFactorAuthentication);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n");

            
            #line 102 "..\..\Views\Account\User.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

            
            #line 103 "..\..\Views\Account\User.cshtml"
             if (Model.IsProductModuleAvailable)
            {

            
            #line default
            #line hidden
WriteLiteral("                <li");

WriteLiteral(" role=\"presentation\"");

WriteLiteral("><a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" role=\"tab\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(" data-target=\"PartialProducts\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-box\"");

WriteLiteral("></i> Produkty <span");

WriteLiteral(" id=\"productsCount\"");

WriteLiteral(" class=\"badge badge-user\"");

WriteLiteral(">");

            
            #line 104 "..\..\Views\Account\User.cshtml"
                                                                                                                                                  Write(Model.ProductsCount);

            
            #line default
            #line hidden
WriteLiteral("</span></a></li>\r\n");

            
            #line 105 "..\..\Views\Account\User.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </ul>\r\n");

WriteLiteral("        <!-- Tab panes -->\r\n");

WriteLiteral("        <div");

WriteLiteral(" id=\"user-tab-content\"");

WriteLiteral(" class=\"tab-content margin-top-big\"");

WriteLiteral(">\r\n        </div>\r\n");

            
            #line 118 "..\..\Views\Account\User.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("    \r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-upload-icon\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8628), Tuple.Create("\"", 8670)
, Tuple.Create(Tuple.Create("", 8636), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.User.Image
, 8636), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 123 "..\..\Views\Account\User.cshtml"
       Write(LocalResources.Customer.Edit.SelectAPictureOnYourDisk);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"file\"");

WriteLiteral(" name=\"files\"");

WriteLiteral(" id=\"fileIcon\"");

WriteLiteral(" class=\"input-text radius\"");

WriteLiteral(" accept=\"image/*\"");

WriteLiteral(" />\r\n            <div");

WriteLiteral(" id=\"dialogLoadingFiles\"");

WriteLiteral(" class=\"loading-32 right hidden\"");

WriteLiteral(">\r\n\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"userIconFileValidError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 133 "..\..\Views\Account\User.cshtml"
       Write(LocalResources.Customer.Edit.YouDidNotChooseAnyFile);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"userIconFileValidSizeError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 136 "..\..\Views\Account\User.cshtml"
       Write(LocalResources.Customer.Edit.TheFileIsTooLarge);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"userIconFileCustomValidError\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n        </div>\r\n    </div>\r\n    <div>\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btUploadUserIcon\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-upload\"");

WriteLiteral("></i> ");

            
            #line 141 "..\..\Views\Account\User.cshtml"
                                                                                                                           Write(GlobalResources.Global.Upload);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btResetUserIcon\"");

WriteAttribute("class", Tuple.Create(" class=\"", 9674), Tuple.Create("\"", 9737)
, Tuple.Create(Tuple.Create("", 9682), Tuple.Create("btn", 9682), true)
, Tuple.Create(Tuple.Create(" ", 9685), Tuple.Create("btn-default", 9686), true)
, Tuple.Create(Tuple.Create(" ", 9697), Tuple.Create<System.Object, System.Int32>(!Model.User.HasPhoto ? "hidden" : ""
, 9698), false)
);

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");

            
            #line 142 "..\..\Views\Account\User.cshtml"
                                                     Write(GlobalResources.Global.Default);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" id=\"btCloseIconDialog\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");

            
            #line 143 "..\..\Views\Account\User.cshtml"
                                                                                                               Write(GlobalResources.Global.Close);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialogAnonymization\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10020), Tuple.Create("\"", 10075)
, Tuple.Create(Tuple.Create("", 10028), Tuple.Create<System.Object, System.Int32>(LocalResources.Account.User.AnonymizationTitle
, 10028), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"text-left\"");

WriteLiteral(">\r\n        <p>");

            
            #line 148 "..\..\Views\Account\User.cshtml"
      Write(LocalResources.Account.User.AnonymizationInfo);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n        <p");

WriteLiteral(" style=\"color: red;\"");

WriteLiteral(">");

            
            #line 149 "..\..\Views\Account\User.cshtml"
                           Write(LocalResources.Account.User.AnonymizationWarning);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n    </div>\r\n</div>\r\n\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var userProviderKey = \'");

            
            #line 155 "..\..\Views\Account\User.cshtml"
                      Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    var anonymized = \'");

            
            #line 156 "..\..\Views\Account\User.cshtml"
                 Write(Model.User.User.Anonymized);

            
            #line default
            #line hidden
WriteLiteral("\'.toLowerCase() == \"true\";\r\n    var isActiveDirectoryAccount = \'");

            
            #line 157 "..\..\Views\Account\User.cshtml"
                              Write(Model.User.User.IsActiveDirectoryStorage);

            
            #line default
            #line hidden
WriteLiteral("\'.toLowerCase() == \"true\";\r\n\r\n    $(document).ready(function () {\r\n        if (anony" +
"mized || isActiveDirectoryAccount)\r\n        {\r\n            DisableAvatar();\r\n        }" +
"\r\n\r\n        $(\'#user-tabs .nav-tabs a[role=\"tab\"]\').click(function () {\r\n            l" +
"oadTab($(this).data(\'target\'));\r\n        });\r\n\r\n        if (urlUtils.getQueryParameters" +
"().webNotifications) {\r\n            $(\'li > a[data-target=\"PartialUserWebNotifications" +
"\"]\').tab(\'show\');\r\n        }\r\n\r\n        loadTab($(\'#user-tabs .nav-tabs li.active > a\'" +
").data(\'target\')); //init\r\n\r\n        $(\"#dialog-upload-icon\").dialog({\r\n            aut" +
"oOpen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            hei" +
"ght: \"auto\",\r\n            modal: true,\r\n            close: function (event, ui) {\r\n      " +
"          $(\"#fileIcon\").val(\"\");\r\n            }\r\n        });\r\n\r\n        $(\'#divUserIco" +
"n\').click(function () {\r\n            if ($(\'#divUserIcon\').hasClass(\'cursor_pointer\')) {" +
"\r\n                $(\"#dialog-upload-icon\").dialog(\"open\");\r\n            }\r\n        });" +
"\r\n\r\n        $(\'#btUploadUserIcon\').click(function () {\r\n            $(\"#userIconFileVal" +
"idError\").hide();\r\n            $(\"#userIconFileCustomValidError\").hide();\r\n            $(\"" +
"#userIconFileValidSizeError\").hide();\r\n            var files = $(\"#fileIcon\").prop(\"file" +
"s\");\r\n\r\n            if (files.length > 0) {\r\n                if (window.FormData !== unde" +
"fined) {\r\n                    var data = new FormData();\r\n                    for (var x" +
" = 0; x < files.length; x++) {\r\n                        data.append(\"file\" + x, files[x]);" +
"\r\n                    }\r\n                    $(\"#dialogLoadingFiles\").show();\r\n\r\n      " +
"              $.ajax({\r\n                        type: \"POST\",\r\n                        url:" +
" RQ_URL + \'/Account/UploadUserIcon/");

            
            #line 206 "..\..\Views\Account\User.cshtml"
                                                          Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral(@"',
                        contentType: false,
                        processData: false,
                        data: data,
                        success: function (result) {
                            $(""#dialogLoadingFiles"").hide();

                            if (result.Success) {
                                $(""#dialog-upload-icon"").dialog(""close"");
                                $('#btResetUserIcon').show();
                                ReloadAvatar();
                                ShowSuccess(result.Message);
                            }
                            else {
                                $(""#userIconFileCustomValidError"").text(result.Message);
                                $(""#userIconFileCustomValidError"").show();
                            }
                        },
                        error: function (xhr, status, p3, p4) {
                            $(""#dialogLoadingFiles"").hide();
                            $(""#userIconFileValidSizeError"").show();
                        }
                    });
                } else {
                    alert(""This browser doesn't support HTML5 file uploads!"");
                }
            }
   ");

WriteLiteral("         else {\r\n                $(\"#userIconFileValidError\").show();\r\n        " +
"    }\r\n        });\r\n\r\n        $(\'#btResetUserIcon\').click(function () {\r\n            $." +
"ajax({\r\n                type: \"POST\",\r\n                url: RQ_URL + \'/Account/DeleteUser" +
"Icon/");

            
            #line 240 "..\..\Views\Account\User.cshtml"
                                               Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral(@"',
                contentType: false,
                processData: false,
                success: function (result) {
                    $('#btResetUserIcon').hide();
                    $(""#dialog-upload-icon"").dialog(""close"");
                    ReloadAvatar();
                    ShowSuccess(result.Message);
                },
                error: function (xhr, status, p3, p4) {
                }
            });
        });

        $('#btCloseIconDialog').click(function () {
            $(""#dialog-upload-icon"").dialog(""close"");
        });
    });

    function loadTab(target) {
        $(""#user-tab-content"").html('<div class=""loading-32"">');
        $(""#user-tab-content"").load(RQ_URL + '/Account/' + target + '/");

            
            #line 262 "..\..\Views\Account\User.cshtml"
                                                                   Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral("?showAsCustomerOnly=");

            
            #line 262 "..\..\Views\Account\User.cshtml"
                                                                                                     Write(Model.ShowAsCustomerOnly);

            
            #line default
            #line hidden
WriteLiteral("&TicketRef=");

            
            #line 262 "..\..\Views\Account\User.cshtml"
                                                                                                                                   Write(Model.TicketRef);

            
            #line default
            #line hidden
WriteLiteral(@"', function (responseText, textStatus, req) {
            if (textStatus == ""error"") {
                alert(responseText);
            }

            if (target == ""PartialUserEvents"") {
                UpdateSummarizationForEvents(totalEventsCount)
            }
        });
    }

    function reloadTable() {
        $(""#user-tab-content"").html(""<div class='loading-32'></div>"");
        $.ajax({
            url: RQ_URL + ""/Account/PartialUserEvents"",
            type: ""POST"",
            data: JSON.stringify({
                id: '");

            
            #line 277 "..\..\Views\Account\User.cshtml"
                 Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral(@"',
                page: page,
            }),
            dataType: ""html"",
            contentType: ""application/json; charset=utf-8"",
            success: function (g) {
                $(""#user-tab-content"").html(g);
            },
            error: function (error) { alert(error.responseText); },
            complete: function () {
                UpdateSummarizationForEvents(totalEventsCount);
                OnAjaxComplete();
            }
        });
    }

    function UpdateSummarizationForEvents(count) {
        $(""#eventscount"").text(count);
    }

    function ShowAnonymizationDialog() {
        $(""#dialogAnonymization"").dialog({
            buttons: [
                {
                    text: """);

            
            #line 304 "..\..\Views\Account\User.cshtml"
                       Write(Html.Raw(LocalResources.Account.User.AnonymizationConfirm));

            
            #line default
            #line hidden
WriteLiteral(@""",
                    click: function () {
                        $.post(
                            RQ_URL + '/Account/AnonymizeUser',
                            {
                                id: '");

            
            #line 309 "..\..\Views\Account\User.cshtml"
                                 Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral(@"',
                            },
                            function (data) {
                            },
                            ""json""
                        )
                            .fail(function (error) { alert(error.responseText); })
                            .done(function (result) {
                                if (!result.Success) {
                                    ShowError(result.Message);
                                }
                                else {
                                    location.reload();
                                }
                            });

                        $(this).dialog(""close"");
                    },
                    class: ""btn-danger""
                },
                {
                    text: """);

            
            #line 333 "..\..\Views\Account\User.cshtml"
                       Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral(@""",
                    click: function () {
                        $(this).dialog(""close"");
                    }
                }
            ]
        });

        $(""#dialogAnonymization"").dialog(""open"");
    }

    function ReloadAvatar() {
        $(""#divUserIcon"").html(""<div class='loading-32'></div>"");
        $.ajax({
            url: RQ_URL + ""/Account/GetUserAvatar"",
            type: ""POST"",
            data: JSON.stringify({
                UserProviderKey: '");

            
            #line 352 "..\..\Views\Account\User.cshtml"
                           Write(Model.User.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral(@"',
                Class: 'timeline-badge',
                Title: '");

            
            #line 353 "..\..\Views\Account\User.cshtml"
                   Write(LocalResources.Account.User.ClickToChangeIcon);

            
            #line default
            #line hidden
WriteLiteral(@"',
            }),
            dataType: ""html"",
            contentType: ""application/json; charset=utf-8"",
            success: function (g) {
                $(""#divUserIcon"").html(g);
            },
            error: function (error) { alert(error.responseText); }
        });
    }

    function DisableAvatar()
    {
        $('#divUserIcon').removeClass('cursor_pointer');
        $('#divUserIcon').attr('title', '');
    }

    $(""#dialogAnonymization"").dialog({
        autoOpen: false,
        modal: true,
        resizable: false,
        width: 'auto',
    });
</script>");

            
            #line 377 "..\..\Views\Account\User.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
