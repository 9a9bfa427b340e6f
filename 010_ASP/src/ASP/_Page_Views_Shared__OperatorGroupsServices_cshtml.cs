namespace ASP
{
    #line default
    #line hidden
    
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using Trirand.Web.Mvc;
    
        using System.Web.UI;
        using Requestor.Domain.Model.Enumerations;
        using RequestorWebMVC;
        using RequestorWebMVC.Areas.Admin.Controllers;
        using RequestorWebMVC.Controllers;
        using RequestorWebMVC.Models;
        using GlobalResources;
        using RequestorWebMVC.Areas.Admin.Controllers;
        using RequestorWebMVC.Areas.Admin.Models;
        using RequestorWebMVC.Controllers;
        using RequestorWebMVC.Models;
        using RequestorWebMVC.Models.Extensions;
        
    
    #line 12 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    #line hidden
    
    using System.Web.WebPages;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "3.1.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Shared/_OperatorGroupsServices.cshtml")]
    public class _Page_Views_Shared__OperatorGroupsServices_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.OperatorGroupsServicesModel>
    {
        
        public int HowManySameOperatorGroupRows(int index)
        {
            int result = 1;
            for (int i = index; i < Model.Rows.Count - 1; i++)
            {
                if (Model.Rows[i].OperatorGroupId != Model.Rows[i + 1].OperatorGroupId)
                {
                    break;
                }
                result += 1;
            }

            return result;
        }
        
        public _Page_Views_Shared__OperatorGroupsServices_cshtml()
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
WriteLiteral("\r\n<div");

WriteLiteral(" id=\"divOperatorGroupsServices\"");

WriteLiteral(">\r\n");

 if (Model.Count > Model.Rows.Count)
{

WriteLiteral("    <div");

WriteLiteral(" class=\"alert alert-warning\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 21 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
   Write(string.Format(LocalResources.Services._UsersServices.ResultIsNotComplete, Model.Count));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");

}

WriteLiteral("\r\n");

            
            #line 24 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
  
    
    using (Ajax.BeginForm("OperatorGroupsServicesPartial", "Services", new { area = "admin" }, new AjaxOptions
    {
        UpdateTargetId = "divOperatorGroupsServices",
        HttpMethod = "Post",
        InsertionMode = InsertionMode.Replace,	// default
        OnBegin = "OnAjaxBegin", OnComplete = "OnAjaxComplete", OnSuccess = "OnAjaxSuccess", OnFailure = "OnAjaxFailure",
    }, new { id = "formOperatorGroupsServices" }))
    {

            
            #line default
            #line hidden
            
            #line 33 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
Write(Html.HiddenFor(m => m.HideService));

            
            #line default
            #line hidden
            
            #line 34 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
Write(Html.HiddenFor(m => m.HideOperatorGroup));

            
            #line default
            #line hidden
WriteLiteral("        <div>\r\n            <div");

WriteLiteral(" class=\"margin-bottom-small text-align-right\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" id=\"aFilter\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteAttribute("class", Tuple.Create(" class=\"", 1142), Tuple.Create("\"", 1184)
            
            #line 36 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 1150), Tuple.Create<System.Object, System.Int32>(Model.FilterActive ? "red" : ""
            
            #line default
            #line hidden
, 1150), false));

WriteLiteral(">");

            
            #line 36 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                              Write(GlobalResources.Global.Filter);

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteAttribute("class", Tuple.Create(" class=\"", 1219), Tuple.Create("\"", 1278)
, Tuple.Create(Tuple.Create("", 1227), Tuple.Create("fas", 1227), true)
, Tuple.Create(Tuple.Create(" ", 1230), Tuple.Create("fa-angle-", 1231), true)
            
            #line 36 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 1240), Tuple.Create<System.Object, System.Int32>(!Model.FilterActive ? "down" : "up"
            
            #line default
            #line hidden
, 1240), false));

WriteLiteral("></i></a>\r\n                <a");

WriteLiteral(" id=\"aLegend\"");

WriteLiteral(" class=\"margin-left\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 37 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                   Write(GlobalResources.Global.Legend);

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-angle-down\"");

WriteLiteral("></i></a>\r\n            </div>\r\n\r\n            <div");

WriteLiteral(" id=\"divFilter\"");

WriteAttribute("class", Tuple.Create(" class=\"", 1492), Tuple.Create("\"", 1600)
, Tuple.Create(Tuple.Create("", 1500), Tuple.Create("text-align-left", 1500), true)
, Tuple.Create(Tuple.Create(" ", 1515), Tuple.Create("form-horizontal", 1516), true)
, Tuple.Create(Tuple.Create(" ", 1531), Tuple.Create("form-border", 1532), true)
, Tuple.Create(Tuple.Create(" ", 1543), Tuple.Create("margin-bottom-big", 1544), true)
            
            #line 39 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create(" ", 1561), Tuple.Create<System.Object, System.Int32>(!Model.FilterActive ? "hidden" : ""
            
            #line default
            #line hidden
, 1562), false));

WriteLiteral(">\r\n");

            
            #line 40 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                 if (!Model.HideOperatorGroup)
                {

WriteLiteral("                    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                        <label");

WriteLiteral(" class=\"control-label col-sm-2\"");

WriteLiteral(" for=\"ddlFilterOperatorGroupId\"");

WriteLiteral(">");

            
            #line 42 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                         Write(GlobalResources.Global.OperatorGroup);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div");

WriteLiteral(" class=\"col-sm-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 44 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                       Write(Html.OperatorGroupsAjaxSelect2("FilterOperatorGroupId", Model.OperatorGroups, new { id = "ddlFilterOperatorGroupId" }, width: "100%", multiple: false, enableClearButton: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

            
            #line 46 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            
            #line 48 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
               Write(Html.HiddenFor(m => m.FilterOperatorGroupId));

            
            #line default
            #line hidden
            
            #line 48 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                 
                }
                
            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 51 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                 if (!Model.HideService)
                {

WriteLiteral("                    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                        <label");

WriteLiteral(" class=\"control-label col-sm-2\"");

WriteLiteral(" for=\"ddlFilterServiceId\"");

WriteLiteral(">");

            
            #line 53 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                              Write(GlobalResources.Global.Service);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                        <div");

WriteLiteral(" class=\"col-sm-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                            ");

            
            #line 55 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                       Write(Html.DropDownServiceTreeFor(m => m.FilterServiceId, Model.ServiceTree, new { id = "ddlFilterServiceId", @class = "form-control" }, showMultilevelFolders: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

            
            #line 57 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                }
                else
                {
                    
            
            #line default
            #line hidden
            
            #line 59 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
               Write(Html.HiddenFor(m => m.FilterServiceId));

            
            #line default
            #line hidden
            
            #line 59 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                        
                }
                
            
            #line default
            #line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"col-sm-offset-2 col-sm-10\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">");

            
            #line 63 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                           Write(GlobalResources.Global.Show);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                        <button");

WriteLiteral(" type=\"reset\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(">");

            
            #line 64 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                          Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n " +
"           <div");

WriteLiteral(" id=\"divLegend\"");

WriteLiteral(" class=\"bs-callout bs-callout-info text-align-left hidden\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"legend-container\"");

WriteLiteral(">\r\n                    <div>\r\n                        <i");

WriteLiteral(" class=\"fas fa-toggle-on fa-fw green\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 71 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(GlobalResources.Global.enabled);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                        <i");

WriteLiteral(" class=\"fas fa-toggle-off fa-fw denied\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 75 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(GlobalResources.Global.disabled);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-plus fa-fw\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 80 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(LocalResources.Services._UsersServices.submitting);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-headset fa-fw\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 84 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(LocalResources.Services._UsersServices.ticketOperator);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-level-up-alt fa-fw\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 88 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(LocalResources.Services._UsersServices.specialist);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-eye fa-fw\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 92 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(LocalResources.Services._UsersServices.viewOnly);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 97 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(LocalResources.Services._UsersServices.notLimitedAccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 101 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(GlobalResources.Global.group);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n                    <div>\r\n                       " +
" <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

            
            #line 106 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                   Write(LocalResources.Services._UsersServices.noAccess);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n\r\n   " +
"     </div>\r\n");

WriteLiteral("        <table");

WriteLiteral(" class=\"table-generic table-generic-all-borders full-width\"");

WriteLiteral(">\r\n            <thead>\r\n                <tr>\r\n");

            
            #line 116 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (!Model.HideOperatorGroup)
                    {

WriteLiteral("                        <th");

WriteLiteral(" rowspan=\"2\"");

WriteLiteral(" valign=\"middle\"");

WriteLiteral(">");

            
            #line 117 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                         Write(GlobalResources.Global.OperatorGroup);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("                        <th");

WriteLiteral(" rowspan=\"2\"");

WriteLiteral(" valign=\"middle\"");

WriteLiteral("><span");

WriteAttribute("title", Tuple.Create(" title=\"", 5678), Tuple.Create("\"", 5759)
            
            #line 118 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 5686), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._OperatorGroupsServices.numberOfOperatorsInGroup
            
            #line default
            #line hidden
, 5686), false));

WriteLiteral(">#<i");

WriteLiteral(" class=\"fas fa-user\"");

WriteLiteral("></i></span></th>\r\n");

            
            #line 119 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 121 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (!Model.HideService)
                    {

WriteLiteral("                        <th");

WriteLiteral(" rowspan=\"2\"");

WriteLiteral(">");

            
            #line 122 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                         Write(GlobalResources.Global.Folder);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

WriteLiteral("                        <th");

WriteLiteral(" rowspan=\"2\"");

WriteLiteral(">");

            
            #line 123 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                         Write(GlobalResources.Global.Service);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n");

            
            #line 124 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n                    <th");

WriteLiteral(" rowspan=\"2\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fas fa-plus\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6135), Tuple.Create("\"", 6193)
            
            #line 126 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 6143), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.submitting
            
            #line default
            #line hidden
, 6143), false));

WriteLiteral("></i></th>\r\n\r\n\r\n");

            
            #line 129 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowIncidents)
                    {

WriteLiteral("                        <th");

WriteAttribute("colspan", Tuple.Create(" colspan=\"", 6331), Tuple.Create("\"", 6386)
            
            #line 130 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 6341), Tuple.Create<System.Object, System.Int32>(Model.FilterServiceId.HasValue ? "3" : "4"
            
            #line default
            #line hidden
, 6341), false));

WriteLiteral(">\r\n");

            
            #line 131 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                            {

WriteLiteral("                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 6541), Tuple.Create("\"", 6637)
, Tuple.Create(Tuple.Create("", 6549), Tuple.Create("fas", 6549), true)
, Tuple.Create(Tuple.Create(" ", 6552), Tuple.Create("fa-toggle-", 6553), true)
            
            #line 132 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 6563), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableIncidentManagement ? "on green" : "off denied")
            
            #line default
            #line hidden
, 6563), false));

WriteAttribute("title", Tuple.Create(" title=\"", 6638), Tuple.Create("\"", 6765)
            
            #line 132 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 6646), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableIncidentManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 6646), false));

WriteLiteral("></i>\r\n");

            
            #line 133 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 135 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                       Write(Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.Incident));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n");

            
            #line 137 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 139 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowServiceRequests)
                    {

WriteLiteral("                        <th");

WriteAttribute("colspan", Tuple.Create(" colspan=\"", 7062), Tuple.Create("\"", 7117)
            
            #line 140 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 7072), Tuple.Create<System.Object, System.Int32>(Model.FilterServiceId.HasValue ? "3" : "4"
            
            #line default
            #line hidden
, 7072), false));

WriteLiteral(">\r\n");

            
            #line 141 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                            {

WriteLiteral("                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 7272), Tuple.Create("\"", 7367)
, Tuple.Create(Tuple.Create("", 7280), Tuple.Create("fas", 7280), true)
, Tuple.Create(Tuple.Create(" ", 7283), Tuple.Create("fa-toggle-", 7284), true)
            
            #line 142 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 7294), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableRequestFulfilment ? "on green" : "off denied")
            
            #line default
            #line hidden
, 7294), false));

WriteAttribute("title", Tuple.Create(" title=\"", 7368), Tuple.Create("\"", 7494)
            
            #line 142 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 7376), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableRequestFulfilment ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 7376), false));

WriteLiteral("></i>\r\n");

            
            #line 143 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 145 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                       Write(Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.ServiceRequest));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n");

            
            #line 147 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 149 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowProblems)
                    {

WriteLiteral("                        <th");

WriteAttribute("colspan", Tuple.Create(" colspan=\"", 7790), Tuple.Create("\"", 7845)
            
            #line 150 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 7800), Tuple.Create<System.Object, System.Int32>(Model.FilterServiceId.HasValue ? "1" : "2"
            
            #line default
            #line hidden
, 7800), false));

WriteLiteral(">\r\n");

            
            #line 151 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                            {

WriteLiteral("                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 8000), Tuple.Create("\"", 8095)
, Tuple.Create(Tuple.Create("", 8008), Tuple.Create("fas", 8008), true)
, Tuple.Create(Tuple.Create(" ", 8011), Tuple.Create("fa-toggle-", 8012), true)
            
            #line 152 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 8022), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableProblemManagement ? "on green" : "off denied")
            
            #line default
            #line hidden
, 8022), false));

WriteAttribute("title", Tuple.Create(" title=\"", 8096), Tuple.Create("\"", 8222)
            
            #line 152 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 8104), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableProblemManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 8104), false));

WriteLiteral("></i>\r\n");

            
            #line 153 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 155 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                       Write(Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.Problem));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n");

            
            #line 157 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 159 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowChanges)
                    {

WriteLiteral("                        <th");

WriteAttribute("colspan", Tuple.Create(" colspan=\"", 8510), Tuple.Create("\"", 8565)
            
            #line 160 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 8520), Tuple.Create<System.Object, System.Int32>(Model.FilterServiceId.HasValue ? "1" : "2"
            
            #line default
            #line hidden
, 8520), false));

WriteLiteral(">\r\n");

            
            #line 161 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (Model.FilterServiceId.HasValue && Model.Rows.Any())
                            {

WriteLiteral("                                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 8720), Tuple.Create("\"", 8814)
, Tuple.Create(Tuple.Create("", 8728), Tuple.Create("fas", 8728), true)
, Tuple.Create(Tuple.Create(" ", 8731), Tuple.Create("fa-toggle-", 8732), true)
            
            #line 162 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 8742), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableChangeManagement ? "on green" : "off denied")
            
            #line default
            #line hidden
, 8742), false));

WriteAttribute("title", Tuple.Create(" title=\"", 8815), Tuple.Create("\"", 8940)
            
            #line 162 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 8823), Tuple.Create<System.Object, System.Int32>((Model.Rows.First().EnableChangeManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 8823), false));

WriteLiteral("></i>\r\n");

            
            #line 163 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("                            ");

            
            #line 165 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                       Write(Requestor.Application.Core.Localization.Languages.GetText(TicketTypeEnum.Change));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </th>\r\n");

            
            #line 167 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </tr>\r\n                <tr>\r\n");

            
            #line 170 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowIncidents)
                    {
                        
            
            #line default
            #line hidden
            
            #line 172 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (!Model.FilterServiceId.HasValue)
                        {

WriteLiteral("                            <th><i");

WriteLiteral(" class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9393), Tuple.Create("\"", 9435)
            
            #line 173 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 9401), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
            
            #line default
            #line hidden
, 9401), false));

WriteLiteral("></i></th>\r\n");

            
            #line 174 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        <th><i");

WriteLiteral(" class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9530), Tuple.Create("\"", 9592)
            
            #line 175 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 9538), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.ticketOperator
            
            #line default
            #line hidden
, 9538), false));

WriteLiteral("></i></th>\r\n");

WriteLiteral("                        <th><i");

WriteLiteral(" class=\"fas fa-level-up-alt\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9663), Tuple.Create("\"", 9721)
            
            #line 176 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 9671), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.specialist
            
            #line default
            #line hidden
, 9671), false));

WriteLiteral("></i></th>\r\n");

WriteLiteral("                        <th><i");

WriteLiteral(" class=\"far fa-eye\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9783), Tuple.Create("\"", 9839)
            
            #line 177 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 9791), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.viewOnly
            
            #line default
            #line hidden
, 9791), false));

WriteLiteral("></i></th>\r\n");

            
            #line 178 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 179 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowServiceRequests)
                    {
                        
            
            #line default
            #line hidden
            
            #line 181 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (!Model.FilterServiceId.HasValue)
                        {

WriteLiteral("                            <th><i");

WriteLiteral(" class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10123), Tuple.Create("\"", 10165)
            
            #line 182 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 10131), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
            
            #line default
            #line hidden
, 10131), false));

WriteLiteral("></i></th>\r\n");

            
            #line 183 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        <th><i");

WriteLiteral(" class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10260), Tuple.Create("\"", 10322)
            
            #line 184 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 10268), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.ticketOperator
            
            #line default
            #line hidden
, 10268), false));

WriteLiteral("></i></th>\r\n");

WriteLiteral("                        <th><i");

WriteLiteral(" class=\"fas fa-level-up-alt\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10393), Tuple.Create("\"", 10451)
            
            #line 185 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 10401), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.specialist
            
            #line default
            #line hidden
, 10401), false));

WriteLiteral("></i></th>\r\n");

WriteLiteral("                        <th><i");

WriteLiteral(" class=\"far fa-eye\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10513), Tuple.Create("\"", 10569)
            
            #line 186 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 10521), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.viewOnly
            
            #line default
            #line hidden
, 10521), false));

WriteLiteral("></i></th>\r\n");

            
            #line 187 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 188 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowProblems)
                    {
                        
            
            #line default
            #line hidden
            
            #line 190 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (!Model.FilterServiceId.HasValue)
                        {

WriteLiteral("                            <th><i");

WriteLiteral(" class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10846), Tuple.Create("\"", 10888)
            
            #line 191 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 10854), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
            
            #line default
            #line hidden
, 10854), false));

WriteLiteral("></i></th>\r\n");

            
            #line 192 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        <th><i");

WriteLiteral(" class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 10983), Tuple.Create("\"", 11045)
            
            #line 193 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 10991), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.ticketOperator
            
            #line default
            #line hidden
, 10991), false));

WriteLiteral("></i></th>\r\n");

            
            #line 194 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

            
            #line 195 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                     if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowChanges)
                    {
                        
            
            #line default
            #line hidden
            
            #line 197 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (!Model.FilterServiceId.HasValue)
                        {

WriteLiteral("                            <th><i");

WriteLiteral(" class=\"fas fa-toggle-on\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11321), Tuple.Create("\"", 11363)
            
            #line 198 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 11329), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.EnabledBig
            
            #line default
            #line hidden
, 11329), false));

WriteLiteral("></i></th>\r\n");

            
            #line 199 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        <th><i");

WriteLiteral(" class=\"fas fa-headset\"");

WriteAttribute("title", Tuple.Create(" title=\"", 11458), Tuple.Create("\"", 11520)
            
            #line 200 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 11466), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.ticketOperator
            
            #line default
            #line hidden
, 11466), false));

WriteLiteral("></i></th>\r\n");

            
            #line 201 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                </tr>\r\n            </thead>\r\n            <tbody>\r\n");

            
            #line 204 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                
            
            #line default
            #line hidden
            
            #line 204 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                        
                for (int ir = 0; ir < Model.Rows.Count; ir++)
                                {
                                    OperatorGroupsServicesResult r = Model.Rows[ir];

            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n");

            
            #line 207 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (!Model.HideOperatorGroup)
                        {
                            
            
            #line default
            #line hidden
            
            #line 209 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (ir == 0 || ir > 0 && Model.Rows[ir].OperatorGroupId != Model.Rows[ir - 1].OperatorGroupId)
                            {
                                int rows = HowManySameOperatorGroupRows(ir);

            
            #line default
            #line hidden
WriteLiteral("                                <td ");

            
            #line 211 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                   Write(Html.Raw(rows > 1 ? "rowspan=\"" + rows + "\"" : ""));

            
            #line default
            #line hidden
WriteLiteral(">\r\n");

WriteLiteral("                                    <i");

WriteLiteral(" class=\"fas fa-users\"");

WriteAttribute("style", Tuple.Create(" style=\"", 12249), Tuple.Create("\"", 12287)
, Tuple.Create(Tuple.Create("", 12257), Tuple.Create("color:", 12257), true)
            
            #line 212 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create(" ", 12263), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 12264), false));

WriteLiteral("></i>\r\n");

            
            #line 213 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                     if (Model.LoggedUser.IsAdministrator)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 215 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                   Write(Html.ActionLink(r.OperatorGroupName, "Edit", "OperatorGroups", new { area = "", id = r.OperatorGroupId}, null));

            
            #line default
            #line hidden
            
            #line 215 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                          
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 218 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                   Write(r.OperatorGroupName);

            
            #line default
            #line hidden
            
            #line 218 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                             
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

WriteLiteral("                                <td ");

            
            #line 220 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                   Write(Html.Raw(rows > 1 ? "rowspan=\"" + rows + "\"" : ""));

            
            #line default
            #line hidden
WriteLiteral(" class=\"text-center\">\r\n");

            
            #line 221 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                     if (Model.LoggedUser.IsAdministrator)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 223 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                   Write(Html.ActionLink(r.OperatorGroupUsersCount.ToString(), "Edit", "OperatorGroups", new { area = "", id = r.OperatorGroupId, tab = "Users" }, null));

            
            #line default
            #line hidden
            
            #line 223 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                             
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 226 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                   Write(r.OperatorGroupUsersCount);

            
            #line default
            #line hidden
            
            #line 226 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                  
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                </td>\r\n");

            
            #line 228 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 231 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (!Model.HideService)
                        {
                            
            
            #line default
            #line hidden
WriteLiteral("                            <td>\r\n");

            
            #line 233 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (Model.LoggedUser.IsAdministrator && r.FolderId.HasValue)
                            {
                                Write(Html.ActionLink(r.FolderName, "Edit", "Services", new { area = "admin", id = r.FolderId }, null));
                            }
                            else
                            {
                                Write(r.FolderName);
                            }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td>\r\n");

            
            #line 235 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (Model.LoggedUser.IsAdministrator)
                            {
                                Write(Html.ActionLink(r.ServiceName, "Edit", "Services", new { area = "admin", id = r.ServiceId }, null));
                            }
                            else
                            {
                                Write(r.ServiceName);
                            }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 236 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n                        <td");

WriteLiteral(" class=\"center\"");

WriteLiteral(">\r\n                            <!-- Submitting -->\r\n");

            
            #line 239 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (r.SubmitOperatorNoLimit)
                            {

WriteLiteral("                                <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 14995), Tuple.Create("\"", 15059)
            
            #line 240 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 15003), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 15003), false));

WriteLiteral("></i>\r\n");

            
            #line 241 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }
                            else
                            {
                                
            
            #line default
            #line hidden
            
            #line 244 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                           
                                if (r.SubmitOperatorGroup)
                                {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 15288), Tuple.Create("\"", 15326)
, Tuple.Create(Tuple.Create("", 15296), Tuple.Create("color:", 15296), true)
            
            #line 245 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 15302), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 15302), false), Tuple.Create(Tuple.Create("", 15325), Tuple.Create(";", 15325), true));

WriteAttribute("title", Tuple.Create(" title=\"", 15327), Tuple.Create("\"", 15373)
            
            #line 245 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 15335), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 15335), false));

WriteLiteral("></i> ");

            
            #line 245 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                       
                                }
                            }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 248 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (!r.SubmitOperatorNoLimit && !r.SubmitOperatorGroup)
                            {

WriteLiteral("                                <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 15599), Tuple.Create("\"", 15655)
            
            #line 249 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 15607), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 15607), false));

WriteLiteral("></i>\r\n");

            
            #line 250 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                        </td>\r\n\r\n\r\n");

            
            #line 253 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowIncidents)
                        {
                            
            
            #line default
            #line hidden
            
            #line 255 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (!Model.FilterServiceId.HasValue)
                            {

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 15988), Tuple.Create("\"", 16069)
, Tuple.Create(Tuple.Create("", 15996), Tuple.Create("fas", 15996), true)
, Tuple.Create(Tuple.Create(" ", 15999), Tuple.Create("fa-toggle-", 16000), true)
            
            #line 256 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 16010), Tuple.Create<System.Object, System.Int32>((r.EnableIncidentManagement ? "on green" : "off denied")
            
            #line default
            #line hidden
, 16010), false));

WriteAttribute("title", Tuple.Create(" title=\"", 16070), Tuple.Create("\"", 16182)
            
            #line 256 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 16078), Tuple.Create<System.Object, System.Int32>((r.EnableIncidentManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 16078), false));

WriteLiteral("></i></td>\r\n");

            
            #line 257 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                <!-- Incident solving 1st line support -->\r\n");

            
            #line 259 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableIncidentManagement)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 261 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.Incident1stLineSupportNoLimit)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16658), Tuple.Create("\"", 16722)
            
            #line 262 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 16666), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 16666), false));

WriteLiteral("></i>\r\n");

            
            #line 263 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 266 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.Incident1stLineSupportOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 17007), Tuple.Create("\"", 17045)
, Tuple.Create(Tuple.Create("", 17015), Tuple.Create("color:", 17015), true)
            
            #line 267 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 17021), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 17021), false), Tuple.Create(Tuple.Create("", 17044), Tuple.Create(";", 17044), true));

WriteAttribute("title", Tuple.Create(" title=\"", 17046), Tuple.Create("\"", 17092)
            
            #line 267 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 17054), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 17054), false));

WriteLiteral("></i> ");

            
            #line 267 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                                   
                                        }
                                    }
                                    
            
            #line default
            #line hidden
            
            #line 270 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.Incident1stLineSupportNoLimit && !r.Incident1stLineSupportOperatorGroup)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 17373), Tuple.Create("\"", 17429)
            
            #line 271 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 17381), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 17381), false));

WriteLiteral("></i>\r\n");

            
            #line 272 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 277 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                <!-- Incident solving 2nd line support -->\r\n");

            
            #line 279 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableIncidentManagement && r.Incident2ndLineSupportEnabled)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 281 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.Incident2ndLineSupportNoLimit)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 18162), Tuple.Create("\"", 18226)
            
            #line 282 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 18170), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 18170), false));

WriteLiteral("></i>\r\n");

            
            #line 283 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 286 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.Incident2ndLineSupportOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 18511), Tuple.Create("\"", 18549)
, Tuple.Create(Tuple.Create("", 18519), Tuple.Create("color:", 18519), true)
            
            #line 287 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 18525), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 18525), false), Tuple.Create(Tuple.Create("", 18548), Tuple.Create(";", 18548), true));

WriteAttribute("title", Tuple.Create(" title=\"", 18550), Tuple.Create("\"", 18596)
            
            #line 287 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 18558), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 18558), false));

WriteLiteral("></i> ");

            
            #line 287 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                 
                                        }
                                    }
                                    
            
            #line default
            #line hidden
            
            #line 290 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.Incident2ndLineSupportNoLimit && !r.Incident2ndLineSupportOperatorGroup)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 18877), Tuple.Create("\"", 18933)
            
            #line 291 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 18885), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 18885), false));

WriteLiteral("></i>\r\n");

            
            #line 292 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 297 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-inc\"");

WriteLiteral(">\r\n                                <!-- Incident solving readonly -->\r\n");

            
            #line 299 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableIncidentManagement)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 301 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.Incident1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 19713), Tuple.Create("\"", 19777)
            
            #line 302 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 19721), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 19721), false));

WriteLiteral("></i>\r\n");

            
            #line 303 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else if (r.Incident1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.Listed)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 307 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.Incident1stLineSupportReadonlyOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-user green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 20194), Tuple.Create("\"", 20240)
            
            #line 308 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 20202), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 20202), false));

WriteLiteral("></i> ");

            
            #line 308 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                  
                                        }
                                        else
                                        {

WriteLiteral("                                            <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 20413), Tuple.Create("\"", 20469)
            
            #line 311 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 20421), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 20421), false));

WriteLiteral("></i>\r\n");

            
            #line 312 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                        }
                                    }
                                    else if (r.Incident1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.NoOthers)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 315 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.Incident1stLineSupportNoLimit)
                                        {

WriteLiteral("                                            <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 20965), Tuple.Create("\"", 21021)
            
            #line 316 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 20973), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 20973), false));

WriteLiteral("></i>\r\n");

            
            #line 317 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                        }
                                        else
                                        {

WriteLiteral("                                            ");

WriteLiteral("-\r\n");

            
            #line 321 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                        }
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 326 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 327 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 329 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowServiceRequests)
                        {
                            
            
            #line default
            #line hidden
            
            #line 331 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (!Model.FilterServiceId.HasValue)
                            {

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 21805), Tuple.Create("\"", 21885)
, Tuple.Create(Tuple.Create("", 21813), Tuple.Create("fas", 21813), true)
, Tuple.Create(Tuple.Create(" ", 21816), Tuple.Create("fa-toggle-", 21817), true)
            
            #line 332 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 21827), Tuple.Create<System.Object, System.Int32>((r.EnableRequestFulfilment ? "on green" : "off denied")
            
            #line default
            #line hidden
, 21827), false));

WriteAttribute("title", Tuple.Create(" title=\"", 21886), Tuple.Create("\"", 21997)
            
            #line 332 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 21894), Tuple.Create<System.Object, System.Int32>((r.EnableRequestFulfilment ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 21894), false));

WriteLiteral("></i></td>\r\n");

            
            #line 333 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                <!-- ServiceRequest solving 1st line support -" +
"->\r\n");

            
            #line 335 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableRequestFulfilment)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 337 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ServiceRequest1stLineSupportNoLimit)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 22484), Tuple.Create("\"", 22548)
            
            #line 338 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 22492), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 22492), false));

WriteLiteral("></i>\r\n");

            
            #line 339 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 342 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ServiceRequest1stLineSupportOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 22839), Tuple.Create("\"", 22877)
, Tuple.Create(Tuple.Create("", 22847), Tuple.Create("color:", 22847), true)
            
            #line 343 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 22853), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 22853), false), Tuple.Create(Tuple.Create("", 22876), Tuple.Create(";", 22876), true));

WriteAttribute("title", Tuple.Create(" title=\"", 22878), Tuple.Create("\"", 22924)
            
            #line 343 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 22886), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 22886), false));

WriteLiteral("></i> ");

            
            #line 343 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                                          
                                        }
                                    }
                                    
            
            #line default
            #line hidden
            
            #line 346 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.ServiceRequest1stLineSupportNoLimit && !r.ServiceRequest1stLineSupportOperatorGroup)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 23217), Tuple.Create("\"", 23273)
            
            #line 347 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 23225), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 23225), false));

WriteLiteral("></i>\r\n");

            
            #line 348 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 353 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                <!-- ServiceRequest solving 2nd line support -" +
"->\r\n");

            
            #line 355 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableRequestFulfilment && r.ServiceRequest2ndLineSupportEnabled)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 357 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ServiceRequest2ndLineSupportNoLimit)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 24023), Tuple.Create("\"", 24087)
            
            #line 358 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 24031), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 24031), false));

WriteLiteral("></i>\r\n");

            
            #line 359 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 362 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ServiceRequest2ndLineSupportOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 24378), Tuple.Create("\"", 24416)
, Tuple.Create(Tuple.Create("", 24386), Tuple.Create("color:", 24386), true)
            
            #line 363 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 24392), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 24392), false), Tuple.Create(Tuple.Create("", 24415), Tuple.Create(";", 24415), true));

WriteAttribute("title", Tuple.Create(" title=\"", 24417), Tuple.Create("\"", 24463)
            
            #line 363 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 24425), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 24425), false));

WriteLiteral("></i> ");

            
            #line 363 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                                    
                                        }
                                    }
                                    
            
            #line default
            #line hidden
            
            #line 366 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.ServiceRequest2ndLineSupportNoLimit && !r.ServiceRequest2ndLineSupportOperatorGroup)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 24756), Tuple.Create("\"", 24812)
            
            #line 367 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 24764), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 24764), false));

WriteLiteral("></i>\r\n");

            
            #line 368 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 373 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-req\"");

WriteLiteral(">\r\n                                <!-- ServiceRequest solving readonly -->\r\n");

            
            #line 375 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableRequestFulfilment)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 377 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ServiceRequest1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 25603), Tuple.Create("\"", 25667)
            
            #line 378 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 25611), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 25611), false));

WriteLiteral("></i>\r\n");

            
            #line 379 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else if (r.ServiceRequest1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.Listed)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 383 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ServiceRequest1stLineSupportReadonlyOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-user green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 26096), Tuple.Create("\"", 26142)
            
            #line 384 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 26104), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 26104), false));

WriteLiteral("></i> ");

            
            #line 384 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                  
                                        }
                                        else
                                        {

WriteLiteral("                                            <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 26315), Tuple.Create("\"", 26371)
            
            #line 387 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 26323), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 26323), false));

WriteLiteral("></i>\r\n");

            
            #line 388 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                        }
                                    }
                                    else if (r.ServiceRequest1stLineSupportReadonlyAccessMode == TicketReadOnlyAccessModeEnum.NoOthers)
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 391 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.ServiceRequest1stLineSupportNoLimit)
                                        {

WriteLiteral("                                            <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 26879), Tuple.Create("\"", 26935)
            
            #line 392 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 26887), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 26887), false));

WriteLiteral("></i>\r\n");

            
            #line 393 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                        }
                                        else
                                        {

WriteLiteral("                                            ");

WriteLiteral("-\r\n");

            
            #line 397 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                        }
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 402 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 403 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 405 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowProblems)
                        {
                            
            
            #line default
            #line hidden
            
            #line 407 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (!Model.FilterServiceId.HasValue)
                            {

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-pro\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 27712), Tuple.Create("\"", 27792)
, Tuple.Create(Tuple.Create("", 27720), Tuple.Create("fas", 27720), true)
, Tuple.Create(Tuple.Create(" ", 27723), Tuple.Create("fa-toggle-", 27724), true)
            
            #line 408 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 27734), Tuple.Create<System.Object, System.Int32>((r.EnableProblemManagement ? "on green" : "off denied")
            
            #line default
            #line hidden
, 27734), false));

WriteAttribute("title", Tuple.Create(" title=\"", 27793), Tuple.Create("\"", 27904)
            
            #line 408 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 27801), Tuple.Create<System.Object, System.Int32>((r.EnableProblemManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 27801), false));

WriteLiteral("></i></td>\r\n");

            
            #line 409 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-pro\"");

WriteLiteral(">\r\n                                <!-- Problem solving support -->\r\n");

            
            #line 411 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableProblemManagement)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 413 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ProblemSupportNoLimit)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 28361), Tuple.Create("\"", 28425)
            
            #line 414 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 28369), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 28369), false));

WriteLiteral("></i>\r\n");

            
            #line 415 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 418 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ProblemSupportOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 28702), Tuple.Create("\"", 28740)
, Tuple.Create(Tuple.Create("", 28710), Tuple.Create("color:", 28710), true)
            
            #line 419 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 28716), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 28716), false), Tuple.Create(Tuple.Create("", 28739), Tuple.Create(";", 28739), true));

WriteAttribute("title", Tuple.Create(" title=\"", 28741), Tuple.Create("\"", 28787)
            
            #line 419 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 28749), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 28749), false));

WriteLiteral("></i> ");

            
            #line 419 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                
                                        }
                                    }
                                    
            
            #line default
            #line hidden
            
            #line 422 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.ProblemSupportNoLimit && !r.ProblemSupportOperatorGroup)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 29052), Tuple.Create("\"", 29108)
            
            #line 423 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 29060), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 29060), false));

WriteLiteral("></i>\r\n");

            
            #line 424 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 429 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 430 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 432 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                         if (Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AllowChanges)
                        {
                            
            
            #line default
            #line hidden
            
            #line 434 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                             if (!Model.FilterServiceId.HasValue)
                            {

WriteLiteral("                                <td");

WriteLiteral(" class=\"center bg-chg\"");

WriteLiteral("><i");

WriteAttribute("class", Tuple.Create(" class=\"", 29660), Tuple.Create("\"", 29739)
, Tuple.Create(Tuple.Create("", 29668), Tuple.Create("fas", 29668), true)
, Tuple.Create(Tuple.Create(" ", 29671), Tuple.Create("fa-toggle-", 29672), true)
            
            #line 435 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 29682), Tuple.Create<System.Object, System.Int32>((r.EnableChangeManagement ? "on green" : "off denied")
            
            #line default
            #line hidden
, 29682), false));

WriteAttribute("title", Tuple.Create(" title=\"", 29740), Tuple.Create("\"", 29850)
            
            #line 435 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 29748), Tuple.Create<System.Object, System.Int32>((r.EnableChangeManagement ? GlobalResources.Global.EnabledBig : GlobalResources.Global.DisabledBig)
            
            #line default
            #line hidden
, 29748), false));

WriteLiteral("></i></td>\r\n");

            
            #line 436 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                            <td");

WriteLiteral(" class=\"center bg-chg\"");

WriteLiteral(">\r\n                                <!-- Change solving support -->\r\n");

            
            #line 438 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.EnableChangeManagement)
                                {
                                    
            
            #line default
            #line hidden
            
            #line 440 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ChangeSupportNoLimit)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-universal-access green\"");

WriteAttribute("title", Tuple.Create(" title=\"", 30304), Tuple.Create("\"", 30368)
            
            #line 441 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 30312), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.notLimitedAccess
            
            #line default
            #line hidden
, 30312), false));

WriteLiteral("></i>\r\n");

            
            #line 442 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                    else
                                    {
                                        
            
            #line default
            #line hidden
            
            #line 445 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (r.ChangeSupportOperatorGroup)
                                        {

            
            #line default
            #line hidden
WriteLiteral(" <i");

WriteLiteral(" class=\"fas fa-users green\"");

WriteAttribute("style", Tuple.Create(" style=\"", 30644), Tuple.Create("\"", 30682)
, Tuple.Create(Tuple.Create("", 30652), Tuple.Create("color:", 30652), true)
            
            #line 446 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 30658), Tuple.Create<System.Object, System.Int32>(r.OperatorGroupColor
            
            #line default
            #line hidden
, 30658), false), Tuple.Create(Tuple.Create("", 30681), Tuple.Create(";", 30681), true));

WriteAttribute("title", Tuple.Create(" title=\"", 30683), Tuple.Create("\"", 30729)
            
            #line 446 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 30691), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.OperatorGroups
            
            #line default
            #line hidden
, 30691), false));

WriteLiteral("></i> ");

            
            #line 446 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                                                                                 
                                        }
                                    }
                                    
            
            #line default
            #line hidden
            
            #line 449 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                 if (!r.ChangeSupportNoLimit && !r.ChangeSupportOperatorGroup)
                                    {

WriteLiteral("                                        <i");

WriteLiteral(" class=\"fas fa-times denied\"");

WriteAttribute("title", Tuple.Create(" title=\"", 30992), Tuple.Create("\"", 31048)
            
            #line 450 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
, Tuple.Create(Tuple.Create("", 31000), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._UsersServices.noAccess
            
            #line default
            #line hidden
, 31000), false));

WriteLiteral("></i>\r\n");

            
            #line 451 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                    }
                                }
                                else
                                {

WriteLiteral("                                    ");

WriteLiteral("-\r\n");

            
            #line 456 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </td>\r\n");

            
            #line 457 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                    </tr>\r\n");

            
            #line 459 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            </tbody>\r\n\r\n        </table>\r\n");

            
            #line 463 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"margin-top\"");

WriteLiteral(">");

            
            #line 464 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                               Write(GlobalResources.Global.NumberOfRecords);

            
            #line default
            #line hidden
WriteLiteral(": <strong>");

            
            #line 464 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
                                                                Write(Model.Rows.Count);

            
            #line default
            #line hidden
WriteLiteral("</strong></div>\r\n\r\n");

            
            #line 466 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
     if (Model.Count > Model.Rows.Count)
    {

WriteLiteral("<div");

WriteLiteral(" class=\"alert alert-warning margin-top-big\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 468 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
   Write(string.Format(LocalResources.Services._UsersServices.ResultIsNotComplete, Model.Count));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n");

            
            #line 470 "..\..\Areas\Admin\Views\Shared\_OperatorGroupsServices.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\'#aLegend\').click(function () {\r" +
"\n            if ($(\'#divLegend\').is(\':visible\')) {\r\n                $(\'#divLegend" +
"\').slideUp();\r\n                $(this).find(\'i.fa-angle-up\').removeClass(\'fa-" +
"angle-up\').addClass(\'fa-angle-down\');\r\n            }\r\n            else {\r\n   " +
"             $(\'#divLegend\').slideDown();\r\n                $(this).find(\'i.fa-ang" +
"le-down\').removeClass(\'fa-angle-down\').addClass(\'fa-angle-up\');\r\n            }\r\n " +
"       });\r\n\r\n        $(\'#aFilter\').click(function () {\r\n            if ($" +
"(\'#divFilter\').is(\':visible\')) {\r\n                $(\'#divFilter\').slideUp();\r\n    " +
"            $(this).find(\'i.fa-angle-up\').removeClass(\'fa-angle-up\').addClass(\'f" +
"a-angle-down\');\r\n            }\r\n            else {\r\n                $(\'#divFilte" +
"r\').slideDown();\r\n                $(this).find(\'i.fa-angle-down\').removeClass(" +
"\'fa-angle-down\').addClass(\'fa-angle-up\');\r\n            }\r\n        });\r\n         " +
"       \r\n        $(\'#ddlFilterServiceId\').select2({\r\n            minimumInpu" +
"tLength: 0,\r\n            width: \'100%\',\r\n            multiple: false,\r\n        " +
"    placeholder: Localization_Search,\r\n            allowClear: true,\r\n        }" +
");\r\n\r\n        $(\'#formOperatorGroupsServices button[type=\"reset\"]\').click(func" +
"tion () {\r\n            $(\'#ddlFilterOperatorGroupId\').val(\'\');\r\n            $(\'" +
"#ddlFilterServiceId\').val(\'\');\r\n            $(\'#formOperatorGroupsServices\').sub" +
"mit();\r\n        });\r\n    });\r\n</script>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
