namespace ASP {
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using Microsoft.CSharp.RuntimeBinder;
    using System.IO;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using RequestorWebMVC;
    using Trirand.Web.Mvc;
    using Newtonsoft.Json;
    using Requestor.Application.Interfaces;
    using System.Web.Http;
    using System.Net.Http;
    using RequestorWebMVC.App_Code;
    using System.Web.Security;
    using WebMatrix.WebData;
    using RequestorAmvcToken;
    using System.Data.Entity;
    using Requestor.Services;
    using Requestor.Domain.Repository;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model;
    using Requestor.Automacao;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Requests;
    using Requestor.Requests.UI.Data;
    using System.Security.Cryptography;
    using System.Web.Configuration;
    using System.Web.Security;
    using Microsoft.LocalReport.ProcessingCore;
    using Microsoft.Reporting.WebForms;
    using ExpressiveAnnotations.Attributes;
    using Requestor.Domain.Model;
    using RequestorWebMVC.Controllers;
    using System.Web.UI;
    using MvcCheckBoxList.Model;
    using System.Web.Helpers;
    using RequestorWebMVC.Helpers;
    using RequestorApp.Code;
    
    #line 1 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using RequestorWebMVC.Models;
    
    #line 2 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using RequestorWebMVC.Models.Extensions;
    
    #line 3 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using MvcCheckBoxList.Model;
    
    #line 4 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using RequestorWebMVC.Areas.Admin.Models;
    
    #line 5 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using Requestor.Domain.Model;
    
    #line 6 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using Requestor.Domain.Model.Interfaces.Repositories;
    
    #line 7 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using Requestor.Domain.Model.Enumerations;
    
    #line 8 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using Requestor.Domain.Model.Entities;
    
    #line 9 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   using RequestorWebMVC.Localization;
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Admin/Views/Services/_Service_ProblemManagement.cshtml")]
    public class _Page_Areas_Admin_Views_Services__Service_ProblemManagement_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.ServiceModel> {
        public _Page_Areas_Admin_Views_Services__Service_ProblemManagement_cshtml() {
        }
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute() {
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"new-help-box right\"");

WriteLiteral(" style=\"max-width: 50%;\"");

WriteLiteral(">\r\n    <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n    <div");

WriteLiteral(" class=\"content\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 11 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Write(LocalResources.Tickets.New.ProblemDescription);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"dialogProblemWorkflow\"");

WriteLiteral(" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 327), Tuple.Create("\"", 394)
, Tuple.Create(Tuple.Create("", 335), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._Service.ProblemManagementWorkflow
, 335), false)
);

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"workflow-diagram\"");

WriteLiteral(">\r\n");

            
            #line 14 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
        
            
            #line default
            #line hidden
            
            #line 14 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Html.RenderPartial("_Workflow" + TicketTypeEnum.Problems.ToString(), new WorkflowProblemModel());

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<h2><label>");

            
            #line 18 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
Write(Html.CheckBoxFor(m => m.EnableProblemManagement, new { id = "cbEnableProblemManagement" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 18 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                    Write(LocalResources.Services._Service.ProblemManagement);

            
            #line default
            #line hidden
WriteLiteral("</label></h2>\r\n\r\n<div");

WriteLiteral(" id=\"divProblemManagement\"");

WriteAttribute("class", Tuple.Create(" class=\"", 827), Tuple.Create("\"", 902)
, Tuple.Create(Tuple.Create("", 835), Tuple.Create<System.Object, System.Int32>((Model.EnableProblemManagement ? "" : "hidden")
, 835), false)
, Tuple.Create(Tuple.Create(" ", 883), Tuple.Create("margin-left-bigger", 884), true)
);

WriteLiteral(">\r\n\r\n    <div");

WriteLiteral(" class=\"margin-bottom-big\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" id=\"aProblemWorkflowDialog\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"btn btn-secondary btn-lg\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-sitemap\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i> ");

            
            #line 24 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                   Write(LocalResources.Services._Service.Workflow);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n    </div>\r\n\r\n    <table");

WriteLiteral(" class=\"plain-form\"");

WriteLiteral(">\r\n        <tr>\r\n            <th>");

            
            #line 28 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
           Write(LocalResources.Services._Service.Managers);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <td");

WriteLiteral(" class=\"actions\"");

WriteLiteral("><a");

WriteLiteral(" id=\"aAddRemoveOperatorsProblemManagers\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 29 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                                Write(LocalResources.Services._Service.AddRemoveOperators);

            
            #line default
            #line hidden
WriteLiteral("</a></td>\r\n        </tr>\r\n        <tr>\r\n            <td");

WriteLiteral(" colspan=\"2\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

            
            #line 32 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                  Write(LocalResources.Services._Service.ProblemManagerInfo);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n\r\n    <div");

WriteLiteral(" id=\"divProblemManagers\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" id=\"divOperatorsProblemManagers\"");

WriteLiteral(">\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");

            
            #line 36 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                              Write(LocalResources.Services._Service.ManagerRequired);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"dialog-addremoveOperatorsProblemManagers\"");

WriteAttribute("title", Tuple.Create(" title=\"", 1896), Tuple.Create("\"", 1946)
, Tuple.Create(Tuple.Create("", 1904), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._Service.Managers
, 1904), false)
);

WriteLiteral(" class=\"service-dialog hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 38 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Write(Html.UsersAjaxSelect2For(m => m.OperatorsProblemManagers, Model.OperatorsProblemManagersSelectedList
       , htmlAttributes: new { id = "ddlOperatorsProblemManagers", @class = "form-control" }, width: "100%", allowMultiple: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n\r\n\r\n    <div");

WriteLiteral(" class=\"checkboxoptions\"");

WriteLiteral(">\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 43 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowSelectSolverBySubmitterForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 43 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                Write(Html.LabelFor(m => m.AllowSelectSolverBySubmitterForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 46 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowTakeSolutionForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 46 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                       Write(Html.LabelFor(m => m.AllowTakeSolutionForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 49 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowDeadlineForProblems, new { @class = "allowDeadline" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 49 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                          Write(Html.LabelFor(m => m.AllowDeadlineForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 52 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeDeadlineForProblems, new { @class = "allowChangeDeadline" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 52 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                   Write(Html.LabelFor(m => m.AllowChangeDeadlineForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 55 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowEnterCreationDateForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 55 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                       Write(Html.LabelFor(m => m.AllowEnterCreationDateForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 58 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowEnterStartSolvingDateForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 58 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                            Write(Html.LabelFor(m => m.AllowEnterStartSolvingDateForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 61 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeCreationDateTimeForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 61 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                             Write(Html.LabelFor(m => m.AllowChangeCreationDateTimeForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 64 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeStartSolvingDateTimeForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 64 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                 Write(Html.LabelFor(m => m.AllowChangeStartSolvingDateTimeForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 67 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowChangeResolutionDateTimeForProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 67 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                              Write(Html.LabelFor(m => m.AllowChangeResolutionDateTimeForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n    <p><strong>");

            
            #line 70 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
          Write(LocalResources.Services._Service.OperatorsAccessToTickets);

            
            #line default
            #line hidden
WriteLiteral("</strong></p>\r\n    <div>\r\n");

WriteLiteral("        ");

            
            #line 72 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Write(Html.CheckBoxFor(m => m.AllowAccessToOtherOperatorsProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 72 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                   Write(Html.LabelFor(m => m.AllowAccessToOtherOperatorsProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n    <div>\r\n");

WriteLiteral("        ");

            
            #line 75 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Write(Html.CheckBoxFor(m => m.ProblemLimitedAccess, new { id = "cbProblemLimitedAccess" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 75 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                         Write(Html.LabelFor(m => m.ProblemLimitedAccess, new { @class = "checkbox", @for = "cbProblemLimitedAccess" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"divProblemLimitedAccess\"");

WriteLiteral(">\r\n        <p>\r\n            <strong>");

            
            #line 78 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
               Write(LocalResources.Services._Service.ListOfOperators);

            
            #line default
            #line hidden
WriteLiteral(":</strong>\r\n            <span");

WriteLiteral(" class=\"actions\"");

WriteLiteral(" style=\"margin-left: 20px;\"");

WriteLiteral(">\r\n                <a");

WriteLiteral(" id=\"aAddRemoveProblemOperatorGroups\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 80 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                             Write(LocalResources.Services._Service.AddRemoveOperatorGroups);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                <a");

WriteLiteral(" id=\"aAddRemoveProblemOperators\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 81 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                        Write(LocalResources.Services._Service.AddRemoveOperators);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n            </span>\r\n        </p>\r\n        <div");

WriteLiteral(" id=\"divProblemOperatorGroupsAndOperators\"");

WriteLiteral("></div>\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" id=\"dialog-addremoveProblemOperatorGroups\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5317), Tuple.Create("\"", 5391)
, Tuple.Create(Tuple.Create("", 5325), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._Service.OperatorGroupsProblemDialogTitle
, 5325), false)
);

WriteLiteral(" class=\"service-dialog hidden\"");

WriteLiteral(">\r\n        <p><i>");

            
            #line 85 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
         Write(LocalResources.Services._Service.OperatorGroupsProblemDialogText);

            
            #line default
            #line hidden
WriteLiteral(":</i></p>\r\n");

WriteLiteral("        ");

            
            #line 86 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Write(Html.CheckBoxListFor(m => m.OperatorGroupsProblemSelectedPost, m => m.OperatorGroups, c => c.Id, c => c.NameWithIcon, m => m.OperatorGroupsProblemSelected, Position.Vertical));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" id=\"dialog-addremoveProblemOperators\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5788), Tuple.Create("\"", 5839)
, Tuple.Create(Tuple.Create("", 5796), Tuple.Create<System.Object, System.Int32>(LocalResources.Services._Service.Operators
, 5796), false)
);

WriteLiteral(" class=\"service-dialog hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

            
            #line 90 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
   Write(Html.UsersAjaxSelect2For(m => m.OperatorsProblem, Model.OperatorsProblemSelectedList
       , htmlAttributes: new { id = "ddlOperatorsProblem", @class = "form-control" }, width: "100%", allowMultiple: true));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n\r\n    <hr />\r\n\r\n    <div");

WriteLiteral(" class=\"checkboxoptions\"");

WriteLiteral(">\r\n        <p><strong>");

            
            #line 97 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
              Write(LocalResources.Services._Service.Options);

            
            #line default
            #line hidden
WriteLiteral("</strong></p>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 99 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.EnableInventoryForProblems, new { @class = "cb-enable-inventory" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 99 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                 Write(Html.LabelFor(m => m.EnableInventoryForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("<label");

WriteAttribute("class", Tuple.Create(" class=\"", 6515), Tuple.Create("\"", 6593)
, Tuple.Create(Tuple.Create("", 6523), Tuple.Create("label-for-radio", 6523), true)
, Tuple.Create(Tuple.Create(" ", 6538), Tuple.Create<System.Object, System.Int32>((!Model.EnableInventoryForProblems ? "disabled" : "")
, 6539), false)
);

WriteLiteral(">, ");

            
            #line 99 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                                       Write(LocalResources.Services._Service.youCanSelect);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 6671), Tuple.Create("\"", 6749)
, Tuple.Create(Tuple.Create("", 6679), Tuple.Create("label-for-radio", 6679), true)
, Tuple.Create(Tuple.Create(" ", 6694), Tuple.Create<System.Object, System.Int32>((!Model.EnableInventoryForProblems ? "disabled" : "")
, 6695), false)
);

WriteLiteral(">");

            
            #line 100 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                      Write(Html.RadioButtonFor(m => m.InventoryMultipleSelectionForProblems, false, !Model.EnableInventoryForProblems ? new { disabled = "disabled" } : null));

            
            #line default
            #line hidden
            
            #line 100 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                                                                                                                                        Write(LocalResources.Services._Service.oneItem);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 6967), Tuple.Create("\"", 7045)
, Tuple.Create(Tuple.Create("", 6975), Tuple.Create("label-for-radio", 6975), true)
, Tuple.Create(Tuple.Create(" ", 6990), Tuple.Create<System.Object, System.Int32>((!Model.EnableInventoryForProblems ? "disabled" : "")
, 6991), false)
);

WriteLiteral(">");

            
            #line 101 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                      Write(Html.RadioButtonFor(m => m.InventoryMultipleSelectionForProblems, true, !Model.EnableInventoryForProblems ? new { disabled = "disabled" } : null));

            
            #line default
            #line hidden
            
            #line 101 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                                                                                                                                        Write(LocalResources.Services._Service.moreItems);

            
            #line default
            #line hidden
WriteLiteral(",</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 7265), Tuple.Create("\"", 7343)
, Tuple.Create(Tuple.Create("", 7273), Tuple.Create("label-for-radio", 7273), true)
, Tuple.Create(Tuple.Create(" ", 7288), Tuple.Create<System.Object, System.Int32>((!Model.EnableInventoryForProblems ? "disabled" : "")
, 7289), false)
);

WriteLiteral(">");

            
            #line 102 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                      Write(LocalResources.Services._Service.defaultCategory);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 102 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                              Write(Html.DropDownListFor(m => m.InventoryDefaultCategoryIdForProblems, Model.InventoryCategories, !Model.EnableInventoryForProblems ? new { disabled = "disabled" } : null));

            
            #line default
            #line hidden
WriteLiteral(",</label>\r\n            <label");

WriteAttribute("class", Tuple.Create(" class=\"", 7592), Tuple.Create("\"", 7670)
, Tuple.Create(Tuple.Create("", 7600), Tuple.Create("label-for-radio", 7600), true)
, Tuple.Create(Tuple.Create(" ", 7615), Tuple.Create<System.Object, System.Int32>((!Model.EnableInventoryForProblems ? "disabled" : "")
, 7616), false)
);

WriteLiteral(">");

            
            #line 103 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                      Write(Html.CheckBoxFor(m => m.InventoryRequiredForProblems, !Model.EnableInventoryForProblems ? new { disabled = "disabled" } : null));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 103 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                                                                                              Write(Html.LabelFor(m => m.InventoryRequiredForProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 106 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.CheckBoxFor(m => m.AllowReactivateProblems, new { @class = "cb-allow-reactivate" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 106 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                               Write(Html.LabelFor(m => m.AllowReactivateProblems, new { @class = "checkbox" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

            
            #line 107 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.TextBoxFor(m => m.AllowReactivateProblemsDays, !Model.AllowReactivateProblems ? (object)new { @class = "spinner spinner-days input-text radius", maxlength = "4", size = "4", disabled = "disabled" } : new { @class = "spinner spinner-days input-text radius", maxlength = "4", size = "4" }));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 107 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                                                                                                                                                Write(LocalResources.Services._Service.daysReactivation);

            
            #line default
            #line hidden
WriteLiteral(",\r\n");

WriteLiteral("            ");

            
            #line 108 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
       Write(Html.DisplayNameFor(m => m.ReactivationTypeBySubmitterProblems));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 108 "..\..\Areas\Admin\Views\Services\_Service_ProblemManagement.cshtml"
                                                                              Write(Html.EnumDropDownListFor(m => m.ReactivationTypeBySubmitterProblems));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
