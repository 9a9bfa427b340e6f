#pragma warning disable 1591

namespace ASP
{
    using System;
    using RequestorWebMVC;
    
    
    #line 1 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.Mvc.Ajax;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\NewTicket.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\NewTicket.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Tickets\NewTicket.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Tickets\NewTicket.cshtml"
    using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    
    #line 14 "..\..\Views\Tickets\NewTicket.cshtml"
    using Requestor.Application.Core.Localization;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Tickets\NewTicket.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    
    using Requestor.Domain.Model.Enumerations;
    
    
    #line 16 "..\..\Views\Tickets\NewTicket.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/NewTicket.cshtml")]
    public partial class _Page_Views_Tickets_NewTicket_cshtml : System.Web.Mvc.WebViewPage<NewTicketModel>
    {
        public _Page_Views_Tickets_NewTicket_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

ViewBag.Title = NewTicket.NewTitle + " " + Languages.GetText(Model.TicketType);

WriteLiteral("\r\n\r\n");

string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

WriteLiteral("\r\n\r\n");

DefineSection("head", () => {
WriteLiteral("\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 370), Tuple.Create("\"", 435)
, Tuple.Create(Tuple.Create("", 376), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-NewTicket.js?ver=" + ver)
, 376), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 482), Tuple.Create("\"", 547)
, Tuple.Create(Tuple.Create("", 488), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/fixed-ticket-header.js?ver=" + ver)
, 488), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 594), Tuple.Create("\"", 663)
, Tuple.Create(Tuple.Create("", 600), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-SelectForTags.js?ver=" + ver)
, 600), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 733), Tuple.Create("\"", 790)
, Tuple.Create(Tuple.Create("", 739), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/select2Tree.js?ver=" + ver)
, 739), false)
);

WriteLiteral("></script>\r\n");

}
);

WriteLiteral("\r\n \r\n");

WriteLiteral("\r\n\r\n\r\n<section");

WriteLiteral(" id=\"ticket-header\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n            <button");

WriteLiteral(" id=\"btSubmitUp\"");

WriteLiteral(" style=\"min-width: 150px;\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-inverse\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-paper-plane\"");

WriteLiteral("></i> ");

Write(NewTicket.Send);

WriteLiteral("</button>\r\n\r\n");

if (Model.loggedUser.IsOperator)
{
WriteLiteral("                <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-inverse dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                    <span");

WriteLiteral(" class=\"sr-only\"");

WriteLiteral(">Toggle Dropdown</span>\r\n                </button>\r\n");

WriteLiteral("                <ul");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-right\"");

WriteLiteral(">\r\n                    <li><a");

WriteLiteral(" class=\"dropdown-item\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" onclick=\"$('#CloseImmediately').val('True'); $('#formNewTicket').submit();\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"left\"");

WriteLiteral(">");

Write(NewTicket.Send);

WriteLiteral(" ");

Write(Global.@and);

WriteLiteral(" <strong>");

Write(Global.Close);

WriteLiteral("</strong></a></li>\r\n                </ul>\r\n");
}

WriteLiteral("        </div>\r\n    </div>\r\n\r\n    <h1");

WriteAttribute("class", Tuple.Create(" class=\"", 1995), Tuple.Create("\"", 2076)
, Tuple.Create(Tuple.Create("", 2003), Tuple.Create("new-ticket", 2003), true)
, Tuple.Create(Tuple.Create(" ", 2013), Tuple.Create<System.Object, System.Int32>(Model.PortalItem == null ? Model.TicketType.ToString() : ""
, 2014), false)
);

WriteAttribute("title", Tuple.Create(" title=\"", 2077), Tuple.Create("\"", 2121)
, Tuple.Create(Tuple.Create("", 2085), Tuple.Create<System.Object, System.Int32>(Languages.GetText(Model.TicketType)
, 2085), false)
);

WriteLiteral(">\r\n");

if (Model.PortalItem != null)
{
    if (Model.PortalItem.Image != null)
    {
WriteLiteral("                <img");

WriteAttribute("src", Tuple.Create(" src=\"", 2260), Tuple.Create("\"", 2345)
, Tuple.Create(Tuple.Create("", 2266), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { controller = "Portal", id = Model.PortalItem.Id })
, 2266), false)
);

WriteLiteral(" />\r\n");
    }
    else
    {
WriteLiteral("                <i");

WriteAttribute("class", Tuple.Create(" class=\"", 2417), Tuple.Create("\"", 2451)
, Tuple.Create(Tuple.Create("", 2425), Tuple.Create<System.Object, System.Int32>(Model.PortalItem.FontIcon
, 2425), false)
);

WriteLiteral("></i>\r\n");
    }

WriteLiteral("            ");

Write(Model.PortalItem.Name);

WriteLiteral("\r\n");
}
else
{
WriteLiteral("            ");

Write(Languages.GetText(Model.TicketType));

WriteLiteral("\r\n");
}

WriteLiteral("    </h1>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(" style=\"padding-top: 5px;\"");

WriteLiteral("></div>\r\n</section>\r\n\r\n<div");

WriteLiteral(" id=\"ticket-bellow-header\"");

WriteLiteral("></div>\r\n\r\n");

using (Html.BeginForm("New", "Tickets", FormMethod.Post, new { enctype = "multipart/form-data", id = "formNewTicket" }))
{
WriteLiteral("    <input");

WriteLiteral(" id=\"RelatedTicketREF\"");

WriteLiteral(" name=\"RelatedTicketREF\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3062), Tuple.Create("\"", 3093)
, Tuple.Create(Tuple.Create("", 3070), Tuple.Create<System.Object, System.Int32>(Model.RelatedTicketREF
, 3070), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"RelationType\"");

WriteLiteral(" name=\"RelationType\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3161), Tuple.Create("\"", 3188)
, Tuple.Create(Tuple.Create("", 3169), Tuple.Create<System.Object, System.Int32>(Model.RelationType
, 3169), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"RelationIsParent\"");

WriteLiteral(" name=\"RelationIsParent\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3264), Tuple.Create("\"", 3308)
, Tuple.Create(Tuple.Create("", 3272), Tuple.Create<System.Object, System.Int32>(Model.RelationIsParent.ToString()
, 3272), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"HiddenPortalItemId\"");

WriteLiteral(" name=\"HiddenPortalItemId\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3388), Tuple.Create("\"", 3421)
, Tuple.Create(Tuple.Create("", 3396), Tuple.Create<System.Object, System.Int32>(Model.HiddenPortalItemId
, 3396), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"HiddenPortalGroupId\"");

WriteLiteral(" name=\"HiddenPortalGroupId\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3503), Tuple.Create("\"", 3537)
, Tuple.Create(Tuple.Create("", 3511), Tuple.Create<System.Object, System.Int32>(Model.HiddenPortalGroupId
, 3511), false)
);

WriteLiteral(" />\r\n");

WriteLiteral("    <input");

WriteLiteral(" id=\"CloseImmediately\"");

WriteLiteral(" name=\"CloseImmediately\"");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" value=\"False\"");

WriteLiteral(" />\r\n");

WriteLiteral("    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 3642), Tuple.Create("\"", 3715)
, Tuple.Create(Tuple.Create("", 3650), Tuple.Create<System.Object, System.Int32>("flex"
, 3650), false)
);

WriteLiteral(">\r\n \r\n        <div");

WriteLiteral(" class=\"new-ticket-base\"");

WriteLiteral(">\r\n");

if (Model.RelatedTicketREF != null)
{
    Html.RenderPartial("_NewTicketRelatedTicket");
}

WriteLiteral("            \r\n");

if (Model.NewTicketChatModel != null && Model.NewTicketChatModel.ChatSession != null)
{
    Html.RenderPartial("_NewTicketChat", Model.NewTicketChatModel);
}

WriteLiteral("\r\n");

if (Model.NewTicketCallModel != null && Model.NewTicketCallModel.CallSession != null)
{
    Html.RenderPartial("_NewTicketCall", Model.NewTicketCallModel);
}

WriteLiteral("\r\n");

Html.RenderPartial("_NewTicketBase", Model);

WriteLiteral("          \r\n        </div>\r\n\r\n        <div");

WriteLiteral(" class=\"attribute-boxes\"");

WriteLiteral(">\r\n\r\n");

WriteLiteral("         \r\n\r\n");

{
WriteLiteral("                <table");

WriteLiteral(" id=\"tableOfAttributes\"");

WriteLiteral(">\r\n                    <tbody>\r\n                        <tr");

WriteLiteral(" id=\"new-ticket-bind-many-customers\"");

WriteAttribute("class", Tuple.Create(" class=\"", 5009), Tuple.Create("\"", 5136)
, Tuple.Create(Tuple.Create("", 5017), Tuple.Create<System.Object, System.Int32>((Model.loggedUser.IsEndUser || Model.loggedUser.IsSmartUser) && Model.loggedUser.Customers.Count > 1 ? "" : "hidden"
, 5017), false)
);

WriteLiteral(">\r\n                            <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

Write(Html.DisplayNameFor(m => m.CustomerIdDDL));

WriteLiteral("</th>\r\n                            <td>\r\n                                <div>");

Write(Html.DropDownListFor(m => m.CustomerIdDDL, Model.Customers, new { id = "ddlManyCustomers" }));

WriteLiteral("</div>\r\n                                <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

Write(NewTicket.SelectCustomerInfo);

WriteLiteral("</div>\r\n                            </td>\r\n                        </tr>\r\n");

    if (Model.loggedUser.IsOperator)
    {
        if (Model.AnyCustomer)
        {
WriteLiteral("                            <tr");

WriteLiteral(" id=\"new-ticket-bind-customer\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n                                <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

Write(Html.DisplayNameFor(m => m.CustomerIdDDL));

WriteLiteral("</th>\r\n                                <td>\r\n                                    <div");

WriteLiteral(" id=\"Customers\"");

WriteLiteral(">");

Html.RenderPartial("_CustomerDropDown", Model.Customers);

WriteLiteral("</div>\r\n                                    <div");

WriteLiteral(" class=\"info\"");

WriteLiteral(">");

Write(NewTicket.YouCanBindTicketWithCustomer);

WriteLiteral("</div>\r\n                                </td>\r\n                                <td");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">\r\n                                    <button");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" style=\"margin-top: 1px;\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6525), Tuple.Create("\"", 6578)
, Tuple.Create(Tuple.Create("", 6533), Tuple.Create<System.Object, System.Int32>(NewTicket.AddCustomer
, 6533), false)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" onclick=\"AddCustomer();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus fa-fw\"");

WriteLiteral("></i></button>\r\n                                </td>\r\n                            </tr>\r\n");
        }

WriteLiteral("                        <tr");

WriteLiteral(" id=\"new-ticket-solver\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n\t\t                    <th");

WriteLiteral(" class=\"vertical-top-with-input-select2\"");

WriteLiteral(">");

Write(Html.DisplayNameFor(m => m.SolverKey));

WriteLiteral("</th>\r\n\t\t                    <td>\r\n");

WriteLiteral("                                ");

Write(RequestorWebMVC.Models.Extensions.DropDownListHtmlHelper.DropDownListFor(Html, m => m.SolverKey, Model.Solvers, new { id = "ddlSolvers", @class = "searchable" }));

WriteLiteral("                                \r\n                                <div");

WriteLiteral(" id=\"divOperatorUnavailabilityWarning\"");

WriteLiteral(" class=\"warning hidden\"");

WriteLiteral(">\r\n                                    <strong>");

Write(Global.Warning);

WriteLiteral(":</strong> ");

Write(NewTicket.OperatorIsUnavailable);

WriteLiteral("<br />\r\n                                    (");

Write(NewTicket.from);

WriteLiteral(" <span");

WriteLiteral(" id=\"lbOperatorUnavailabilityWarningFrom\"");

WriteLiteral(">xx.xx.xxxx xx:xx</span>, ");

Write(NewTicket.until);

WriteLiteral(" <span");

WriteLiteral(" id=\"lbOperatorUnavailabilityWarningUntil\"");

WriteLiteral(">xx.xx.xxxx xx:xx</span>).\r\n                                </div>\r\n\t\t                    </td>\r\n                            <td>\r\n                                <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default btn-sm\"");

WriteLiteral(" id=\"aSelectMeAsSolver\"");

WriteAttribute("title", Tuple.Create(" title=\"", 7934), Tuple.Create("\"", 7990)
, Tuple.Create(Tuple.Create("", 7942), Tuple.Create<System.Object, System.Int32>(_NewTicketBaseSubject.Me
, 7942), false)
);

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-user fa-fw\"");

WriteLiteral("></i></button>\r\n                                </div>\r\n                            </td>\r\n\t                    </tr>\r\n");
    }

WriteLiteral("                    </tbody>\r\n                </table>\r\n");
}

WriteLiteral("\r\n        </div>\r\n\r\n\r\n\r\n    </div>\r\n");
}

WriteLiteral("\r\n");

if (Model.loggedUser.IsOperator)
{
WriteLiteral("    <div");

WriteLiteral(" id=\"dialogAddNewUser\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8894), Tuple.Create("\"", 8958)
, Tuple.Create(Tuple.Create("", 8902), Tuple.Create<System.Object, System.Int32>(_NewTicketBaseSubject.CreateUser
, 8902), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">        \r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"dialogAddNewUserComplete\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9037), Tuple.Create("\"", 9101)
, Tuple.Create(Tuple.Create("", 9045), Tuple.Create<System.Object, System.Int32>(_NewTicketBaseSubject.CreateUser
, 9045), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"dialogAddNewCustomer\"");

WriteAttribute("title", Tuple.Create(" title=\"", 9170), Tuple.Create("\"", 9238)
, Tuple.Create(Tuple.Create("", 9178), Tuple.Create<System.Object, System.Int32>(_NewTicketBaseSubject.CreateCustomer
, 9178), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" id=\"dialogFormAddNewCustomer\"");

WriteLiteral(">\r\n\r\n        </div>\r\n    </div>\r\n");
}

WriteLiteral("    \r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var uploader;\r\n    var filesUploaded = false;\r\n    \r\n    $(document).ready(function () {\r\n        $('#ddlManyCustomers').select2({\r\n            allowClear: false,\r\n            width: '100%',\r\n            escapeMarkup: function(m) { return m; },\r\n            templateResult: formatCustomerItem,\r\n            templateSelection: formatCustomerItem,            \r\n        });\r\n        \r\n");

if (Model.KnowledgeBaseWhisperer)
{
WriteLiteral("            ");

WriteLiteral("\r\n            $('#tbSubject').keyup(function () {\r\n                clearTimeout($.data(this, 'timerGetAutocompleteKB'));\r\n                var wait = setTimeout(GetAutocompleteKB, 500); //latence\r\n                $(this).data('timerGetAutocompleteKB', wait);\r\n            });\r\n            ");

WriteLiteral("\r\n");
}

WriteLiteral("\r\n        uploader = new plupload.Uploader({\r\n            runtimes: 'html5,flash,silverlight',\r\n            url: '");

Write(Url.Action("UploadAttachmentAjax"));

WriteLiteral("',\r\n            browse_button: 'pickfiles',\r\n            container: 'containerAttachments',\r\n            drop_element: \"containerdroppable\",\r\n            max_file_size: '100mb',\r\n            chunk_size: '1mb',\r\n            unique_names: false,\r\n            multiple_queues: false,\r\n            flash_swf_url: '");

Write(Url.Content("~/Scripts/plupload/Moxie.swf"));

WriteLiteral("',\r\n            silverlight_xap_url: '");

Write(Url.Content("~/Scripts/plupload/Moxie.xap"));

WriteLiteral("',\r\n            multipart_params: { identifierForAsyncAttachments: \"");

Write(Model.IdentifierForAsyncAttachments);

WriteLiteral("\" },\r\n            dragdrop: true\r\n        });\r\n\r\n        uploader.bind('Init', function (up, params) {\r\n            //$('#filelist').html(\"<div>Current runtime: \" + params.runtime + \"</div>\");\r\n            $('#filelist').html(\"<ul id=\\\"filelistul\\\"></ul>\");\r\n        });\r\n\r\n        uploader.init();\r\n\r\n        uploader.bind('FilesAdded', function (up, files) {\r\n            $.each(files, function (i, file) {\r\n                $('#filelistul').append(\r\n                '<li id=\"liFile' + file.id + '\" class=\"text-with-hiding-buttons\">' +\r\n                '<span>' + file.name + ' <em>(' + formatSize(file.size) + ')</em></span> <b></b><a class=\"hiddenButton delete\" href=\"javascript:void(0);\" onclick=\"javascript:uploader.removeFile(uploader.getFile(\\'' + file.id + '\\')); $(\\'#liFile' + file.id + '\\').remove();\" title=\"");

Write(Global.Remove);

WriteLiteral("\"><i class=\"fa fa-times\"></i></a>' +\r\n                '</li>');\r\n            });\r\n\r\n            up.refresh(); // Reposition Flash/Silverlight\r\n        });\r\n\r\n        uploader.bind('UploadProgress', function (up, file) {\r\n            $('#liFile' + file.id + \" b\").html(file.percent + \"%\");\r\n        });\r\n\r\n        uploader.bind('Error', function (up, err) {\r\n            if (err.code == -600)\r\n                $('#filelist').append('<div class=\"valid-error\">' + Localization_Error + ': ' + Localization_FileSizeIsGreaterThan + ' 100 MB' + (err.file ? ', ' + Localization_File + ': ' + err.file.name : \"\") + '</div>');\r\n            else\r\n                $('#filelist').append('<div class=\"valid-error\">' + Localization_Error + ': ' + err.code + ', ' + Localization_Message + ': ' + err.message + (err.file ? ', ' + Localization_File + ': ' + err.file.name : \"\") + '</div>');\r\n\r\n            up.refresh(); // Reposition Flash/Silverlight\r\n        });\r\n\r\n        var total_upload_files = 0;\r\n\r\n        uploader.bind('QueueChanged', function (up, files) {\r\n            total_upload_files = uploader.files.length;\r\n        });\r\n\r\n        uploader.bind('FileUploaded', function (up, file) {\r\n            $('#liFile' + file.id + \" b\").html(\"100%\");\r\n            total_upload_files--;\r\n\r\n            if (total_upload_files == 0) {\r\n                filesUploaded = true;\r\n                $(\"#formNewTicket\").submit();\r\n            }\r\n        });\r\n\r\n\r\n    });\r\n</script>");

}
    }
}
#pragma warning restore 1591
