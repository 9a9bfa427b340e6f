namespace ASP {
    #line 1 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    using Newtonsoft.Json;
    
    #line 2 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    #line 3 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
    using RequestorWebMVC.Models.Extensions;
    
    #line default
    #line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Trirand.Web.Mvc;
    
    
    #line 1 "..\..\Views\_ViewStart.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models.Localization;
    
    #line 4 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
    using LocalResources = LocalResources.InternalNotifications;
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerHiddenAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/InternalNotifications/_DialogInternalNotificationNewAndEdit.cshtml")]
    public class _Page_Views_InternalNotifications__DialogInternalNotificationNewAndEdit_cshtml : System.Web.Mvc.WebViewPage<AddOrUpdateInternalNotificationModel> {

        
        #line hidden
        public _Page_Views_InternalNotifications__DialogInternalNotificationNewAndEdit_cshtml() {
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        public override void Execute() {

WriteLiteral("<form");

WriteLiteral(" id=\"myForm\"");

WriteLiteral(">\r\n    <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"InternalNotificationId\"");

WriteAttribute("value", Tuple.Create(" value=\"", 140), Tuple.Create("\"", 157)
, Tuple.Create(Tuple.Create("", 148), Tuple.Create<System.Object, System.Int32>(Model.Id
, 148), false)
);

WriteLiteral(" />\r\n    <div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 12 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
       Write(LocalResources.Index.TitleInternalNotification);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"margin-bottom:10px;\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"dialog-title\"");

WriteLiteral(" style=\"width:100%\"");

WriteAttribute("value", Tuple.Create(" value=\"", 398), Tuple.Create("\"", 418)
, Tuple.Create(Tuple.Create("", 406), Tuple.Create<System.Object, System.Int32>(Model.Title
, 406), false)
);

WriteLiteral(" />\r\n            <div>\r\n                <label");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" id=\"TitleRequired-error\"");

WriteLiteral(" for=\"dialog-title\"");

WriteLiteral("></label>\r\n            </div>\r\n            <div>\r\n                <label");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" id=\"TitleLength-error\"");

WriteLiteral(" for=\"dialog-title\"");

WriteLiteral("></label>\r\n            </div>\r\n        </div>\r\n        <div>\r\n");

WriteLiteral("            ");

            
            #line 22 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
       Write(LocalResources.Index.TextInternalNotification);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"margin-bottom:10px;\"");

WriteLiteral(">\r\n            <textarea");

WriteLiteral(" id=\"dialog-text\"");

WriteLiteral(" class=\"tinymce\"");

WriteLiteral(">");

            
            #line 25 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                              Write(Model.Text);

            
            #line default
            #line hidden
WriteLiteral("</textarea>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"margin-bottom:10px;\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 27 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
       Write(LocalResources.Index.ShowInternalNotification);

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"margin-bottom:10px;\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(" style=\"margin-right:10px;\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 30 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
           Write(LocalResources.Index.From);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                <input");

WriteLiteral(" class=\"datepicker\"");

WriteLiteral(" id=\"NotificationFromDate\"");

WriteLiteral(" name=\"NotificationFromDate\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" id=\"NotificationFromTime\"");

WriteLiteral(" name=\"NotificationFromTime\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n\r\n                <div>\r\n                    <div>\r\n                        <label");

WriteLiteral(" id=\"NotificationFromDate-error\"");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" for=\"NotificationFromDate\"");

WriteLiteral(">Prosím, zadejte platné datum.</label>\r\n                    </div>\r\n                    " +
"<div>\r\n                        <label");

WriteLiteral(" id=\"NotificationFromTime-error\"");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" for=\"NotificationFromTime\"");

WriteLiteral(">Prosím, zadejte platný čas.</label>\r\n                    </div>\r\n               " +
" </div>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 41 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
           Write(LocalResources.Index.Until);

            
            #line default
            #line hidden
WriteLiteral(":\r\n                <input");

WriteLiteral(" class=\"datepicker\"");

WriteLiteral(" id=\"NotificationToDate\"");

WriteLiteral(" name=\"NotificationToDate\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" class=\"timepicker\"");

WriteLiteral(" id=\"NotificationToTime\"");

WriteLiteral(" name=\"NotificationToTime\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" value=\"\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 43 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
           Write(Html.HelpTooltip("InternalNotification_Dialog_NotificationToDate"));

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n                <div>\r\n                    <div>\r\n                        <label");

WriteLiteral(" id=\"NotificationToDate-error\"");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" for=\"NotificationToDate\"");

WriteLiteral(">");

            
            #line 47 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                  Write(LocalResources.Index.PleaseEnterValidDate);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                        " +
"<label");

WriteLiteral(" id=\"NotificationToTime-error\"");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" for=\"NotificationToTime\"");

WriteLiteral(">");

            
            #line 51 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                  Write(LocalResources.Index.PleaseEnterValidTime);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                     " +
"   <label");

WriteLiteral(" id=\"NotificationToMustBe-error\"");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" for=\"NotificationToDateMustBe\"");

WriteLiteral(">");

            
            #line 55 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                  Write(LocalResources.Index.DateFromMustBeGreaterThanDateUntil);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                    <div>\r\n                      " +
"  <label");

WriteLiteral(" id=\"NotificationToMustBeTime-error\"");

WriteLiteral(" class=\"error valid-error hidden\"");

WriteLiteral(" for=\"NotificationToMustBeTime\"");

WriteLiteral(">");

            
            #line 59 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                  Write(LocalResources.Index.DateFromMustBeGreaterThanDateUntil);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n                    </div>\r\n                </div>\r\n            </div>" +
"\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(" style=\"padding-top:10px;\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"ShareType\"");

WriteLiteral(" ");

            
            #line 64 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
             Write(Model.ShareType == 2 ? "checked='checked'" : "");

            
            #line default
            #line hidden
WriteLiteral(" id=\"ForEveryone\" value=\"");

            
            #line 64 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                               Write((int)ShareType.ForEveryone);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"ForEveryone\"");

WriteLiteral(">");

            
            #line 64 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                 Write(LocalResources.Index.ForEveryone);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"ShareType\"");

WriteLiteral(" ");

            
            #line 67 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
             Write(Model.ShareType == 3 ? "checked='checked'" : "");

            
            #line default
            #line hidden
WriteLiteral(" id=\"ForEndUsersAndSmartUsers\" value=\"");

            
            #line 67 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                           Write((int)ShareType.ForEndUsersAndSmartUsers);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"ForEndUsersAndSmartUsers\"");

WriteLiteral(">");

            
            #line 67 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                              Write(LocalResources.Index.Submitter);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"ShareType\"");

WriteLiteral(" ");

            
            #line 70 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
             Write(Model.ShareType == 4 ? "checked='checked'" : "");

            
            #line default
            #line hidden
WriteLiteral(" id=\"ForOperators\" value=\"");

            
            #line 70 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                               Write((int)ShareType.ForOperators);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"ForOperators\"");

WriteLiteral(">");

            
            #line 70 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                                 Write(LocalResources.Index.Operators);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"radio\"");

WriteLiteral(" name=\"ShareType\"");

WriteLiteral(" ");

            
            #line 73 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
             Write(Model.ShareType == 5 ? "checked='checked'" : "");

            
            #line default
            #line hidden
WriteLiteral(" id=\"ForOthers\" value=\"");

            
            #line 73 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                             Write((int)ShareType.ForOthers);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" /> <label");

WriteLiteral(" for=\"ForOthers\"");

WriteLiteral(">");

            
            #line 73 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                                                               Write(LocalResources.Index.ForOthers);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n        <div");

WriteLiteral(" style=\"margin-bottom:10px;\"");

WriteLiteral(">\r\n            <table");

WriteLiteral(" class=\"full-width\"");

WriteLiteral(">\r\n                <tr>\r\n                    <td");

WriteLiteral(" style=\"text-align:right;width:30%\"");

WriteLiteral(">");

            
            #line 79 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                 Write(global::LocalResources.Document.Index.OperatorsGroups);

            
            #line default
            #line hidden
WriteLiteral("<label");

WriteLiteral(" for=\"OperatorGroups\"");

WriteLiteral("></label></td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 81 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                   Write(Html.OperatorGroupsAjaxSelect2("SelectedOperatorGroups", Model.OperatorGroups, new { @id = "SelectedOperatorGroups", multiple = "multiple" }, "100%"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td style=\"text-align:right;\"> <label for=\"InternalGroups\">");

            
            #line 84 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                            Write(global::LocalResources.Document.Index.InternalGroups);

            
            #line default
            #line hidden
WriteLiteral("</label></td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 86 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                   Write(Html.InternalGroupsAjaxSelect2("SelectedInternalGroups", Model.InternalGroups, new { @id = "SelectedInternalGroups", multiple = "multiple" }, "100%"));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n        " +
"            <td style=\"text-align:right;\"> <label");

WriteLiteral(" for=\"Customers\"");

WriteLiteral(">");

            
            #line 90 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                          Write(global::LocalResources.Document.Index.Customers);

            
            #line default
            #line hidden
WriteLiteral("</label></td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 92 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                   Write(Html.CustomersAjaxSelect2("Customers", Model.Customers, new { @id = "Customers", multiple = "multiple", style = "width:100%" }, null, 0, false, false, false, null, true, null, null));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n       " +
"             <td style=\"text-align:right;\"> <label");

WriteLiteral(" for=\"Users\"");

WriteLiteral(">");

            
            #line 96 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                  Write(global::LocalResources.Document.Index.Users);

            
            #line default
            #line hidden
WriteLiteral("</label></td>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 98 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                   Write(Html.DropDownList("Users", Model.Users, new { multiple = "multiple", id = "Users", style = "width:100%" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n  " +
"      </div>\r\n        <div>\r\n            <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" id=\"ShowOnLoginPage\"");

WriteLiteral(" ");

            
            #line 103 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                  Write(Model.ShowOnLoginPage ? "checked" : "");

            
            #line default
            #line hidden
WriteLiteral(" /> <label");

WriteLiteral(" for=\"ShowOnLoginPage\"");

WriteLiteral(">");

            
            #line 103 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                      Write(LocalResources.Index.ShownOnLoginPage);

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n        </div>\r\n    </div>\r\n</form>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#myForm\").validate();\r\n        $(" +
"\"#NotificationFromDate\").rules(\"add\", { date: true });\r\n        $(\"#NotificationToD" +
"ate\").rules(\"add\", { date: true });\r\n        $(\".datepicker\").datepicker();\r\n        $(" +
"\".timepicker\").timepicker();\r\n\r\n");

            
            #line 114 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
         if (!string.IsNullOrEmpty(Model.Start))
        {
            
            #line default
            #line hidden
WriteLiteral("            \r\n        $(\"#NotificationFromDate\").val(moment.utc(\'");

            
            #line 116 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                             Write(Model.Start);

            
            #line default
            #line hidden
WriteLiteral("\').locale(language).format(\'l\'));\r\n        $(\"#NotificationFromTime\").timepicker(\'s" +
"etTime\', moment.utc(\'");

            
            #line 117 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                             Write(Model.Start);

            
            #line default
            #line hidden
WriteLiteral("\').locale(language).format(\'HH:mm\'));\r\n            \r\n");

            
            #line 119 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
        }
        
        #line default
        #line hidden
WriteLiteral("        ");

            
            #line 119 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
         if (!string.IsNullOrEmpty(Model.End))
        {
            
            #line default
            #line hidden
WriteLiteral("            \r\n        $(\"#NotificationToDate\").val(moment.utc(\'");

            
            #line 121 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                           Write(Model.End);

            
            #line default
            #line hidden
WriteLiteral("\').locale(language).format(\'l\'));\r\n        $(\"#NotificationToTime\").timepicker(\'s" +
"etTime\', moment.utc(\'");

            
            #line 122 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                                                                                 Write(Model.End);

            
            #line default
            #line hidden
WriteLiteral("\').locale(language).format(\'HH:mm\'));\r\n            \r\n");

            
            #line 124 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
        }

        
        #line default
        #line hidden
WriteLiteral("\r\n        $(\"#NotificationFromDate\").change(function () { validDate() });\r\n        $" +
"(\"#NotificationToDate\").change(function () { validDate() });\r\n        $(\"#Notifica" +
"tionFromTime\").change(function () { validDate() });\r\n        $(\"#NotificationToTime" +
"\").change(function () { validDate() });\r\n\r\n        SearchableCombos();\r\n\r\n        $(" +
"\"#Users\").select2({\r\n            minimumInputLength: 2,\r\n            multiple: true" +
",\r\n            width: \'100%\',\r\n            placeholder: Localization_Search,\r\n    " +
"        ajax: {\r\n                url: RQ_URL + \'/Account/UsersForSelect2Ajax\',\r\n     " +
"           type: \"POST\",\r\n                dataType: \'json\',\r\n                delay: " +
"250,\r\n                data: function (params) {\r\n                    return {\r\n  " +
"                      pageSize: 10,\r\n                        pageNum: params.page |" +
"| 1,\r\n                        term: params.term,\r\n                    };\r\n         " +
"       },\r\n                processResults: function (data, params) {\r\n             " +
"       params.page = data.PageNum;\r\n\r\n                    return {\r\n                 " +
"       results: data.Results,\r\n                        pagination: {\r\n               " +
"             more: (data.PageNum * data.PageSize) < data.Total\r\n                      " +
"  }\r\n                    };\r\n                },\r\n                cache: true,\r\n      " +
"      },\r\n            escapeMarkup: function (markup) { return markup; },\r\n          " +
"  templateResult: formatUsersForSelect2AjaxData,\r\n            templateSelection: forma" +
"tUsersForSelect2AjaxElement,\r\n        });\r\n        $(\"#Users\").val(");

            
            #line 160 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                 Write(Html.Raw(JsonConvert.SerializeObject(Model.SelectedUsers)));

            
            #line default
            #line hidden
WriteLiteral(").trigger(\'change\');\r\n\r\n        $(\"#dialog-new-internal-notification\").on(\"cha" +
"nge\", \"input:radio\", function () {\r\n            if ($(this).val() == shareTypeForOthe" +
"rs) {\r\n                $(\"#dialog-new-internal-notification\").find(\"select\").prop(\"d" +
"isabled\", false);\r\n            }\r\n            else {\r\n                $(\"#dialog-ne" +
"w-internal-notification\").find(\"select\").prop(\"disabled\", true);\r\n            }\r\n  " +
"      });\r\n        $(\"input:radio:checked\").trigger(\"change\");\r\n\r\n        tinymce.rem" +
"ove();\r\n        tinymce.init({\r\n            selector: \'textarea.tinymce\',\r\n         " +
"   cache_suffix: \"?ver=\" + ver,\r\n            theme: \"silver\",\r\n            width: \"100" +
"%\",\r\n            plugins: [\"emoticons preview paste autolink code\"],\r\n            con" +
"tent_css: \"");

            
            #line 178 "..\..\Views\InternalNotifications\_DialogInternalNotificationNewAndEdit.cshtml"
                  Write(Url.Content("~/Content/tiny_mce.css"));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n            toolbar: \"pastetext | bold italic strikethrough | fontsizeselect " +
"| forecolor | bullist numlist | link unlink | removeformat | undo redo | charmap em" +
"otions | code preview\",\r\n            entity_encoding: \"raw\",\r\n            convert_fo" +
"nts_to_spans: true,\r\n            paste_data_images: true,\r\n            language: langu" +
"age,\r\n            branding: false,\r\n            contextmenu: false,\r\n            brows" +
"er_spellcheck: true,\r\n            relative_urls: false,\r\n            remove_script_ho" +
"st: false,\r\n        });\r\n    });\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
