namespace ASP
{
    using RequestorWebMVC;
    #line 4 "..\..\Views\SLAs\_TableOfGoals.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\SLAs\_TableOfGoals.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\_ViewStart.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\_ViewStart.cshtml"
    
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Trirand.Web.Mvc;
    using System.Security.Cryptography;
    using System.Web.Http;
    using Requestor.Domain.Repository;
    using Requestor.IoC;
    using Requestor.Application.Security;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/SLAs/_TableOfGoals.cshtml")]
    public class _Page_Views_SLAs__TableOfGoals_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SlaModel>
    {
        #line hidden

protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
public override void Execute()
{

WriteLiteral("<table");

WriteLiteral(" id=\"tableOfGoals\"");

WriteLiteral(" class=\"editable full-width\"");

WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th></th>\r\n            <th>");


            
            #line 14 "..\..\Views\SLAs\_TableOfGoals.cshtml"
           Write(LocalResources.SLAs._TableOfGoals.Condition);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");


            
            #line 15 "..\..\Views\SLAs\_TableOfGoals.cshtml"
           Write(LocalResources.SLAs._TableOfGoals.Timeout);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");


            
            #line 16 "..\..\Views\SLAs\_TableOfGoals.cshtml"
           Write(LocalResources.SLAs._TableOfGoals.Calendar);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");


            
            #line 17 "..\..\Views\SLAs\_TableOfGoals.cshtml"
           Write(LocalResources.SLAs._TableOfGoals.EscalationEmail);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">");


            
            #line 18 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                                            Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n        <tr");

WriteLiteral(" class=\"tr-new tr-edit\"");

WriteLiteral(" data-index=\"-1\"");

WriteLiteral(">\r\n            <td>\r\n            </td>\r\n            <td>\r\n                <div");

WriteLiteral(" id=\"divGoalConditionNew\"");

WriteLiteral(" class=\"like-textarea div-conditions colorable\"");

WriteLiteral("></div>\r\n                <span");

WriteLiteral(" id=\"spanNoGoalCondition\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");


                                                                                        Write(LocalResources.SLAs._TableOfGoals.SpecifyGoalCondition);

WriteLiteral("</span>\r\n                ");

WriteLiteral("\r\n            </td>\r\n            <td>\r\n                <input");

WriteLiteral(" id=\"tbTimeOut\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"min-width: 90px; width: 90px;\"");

WriteLiteral(" /> \r\n                <span");

WriteLiteral(" id=\"spanTimeOutFormat\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">");


                                                               Write(LocalResources.SLAs._TableOfGoals.TimeoutError);

WriteLiteral("</span>\r\n                (");


                            
                            #line 36 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                           Write(GlobalResources.Global.forExampleShort);

                            
                            #line default
                            #line hidden
WriteLiteral(" 2h 30m)                \r\n            </td>\r\n            <td>\r\n");

WriteLiteral("                ");


            
            #line 39 "..\..\Views\SLAs\_TableOfGoals.cshtml"
           Write(Html.DropDownListFor(m => m.CalendarIdAdd, new SelectList(Model.Calendars, "Value", "Text"), new { id = "ddlCalendars" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            </td>\r\n            <td>\r\n                <input");

WriteLiteral(" id=\"cbSendEmail\"");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" checked />                \r\n            </td>\r\n            <td");

WriteLiteral(" class=\"actions center\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" id=\"btAddGoal\"");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"button-blue small\"");

WriteLiteral(">");


                                                     Write(GlobalResources.Global.Add);

WriteLiteral("</button>\r\n            </td>\r\n        </tr>\r\n    </thead>\r\n    <tbody");

WriteLiteral(" id=\"tableBodyOfGoals\"");

WriteLiteral(">\r\n");


            
            #line 52 "..\..\Views\SLAs\_TableOfGoals.cshtml"
         if (Model.Goals.Count > 0)
        {
            int idx = 0;
            foreach (var item in Model.Goals)
            {

            
            #line default
            #line hidden
WriteLiteral("            <tr");

WriteLiteral(" class=\"goal-item\"");

WriteLiteral(" data-index=\"");


                                  Write(idx);

WriteLiteral("\"");

WriteLiteral(">\r\n                <td");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n");


            
            #line 57 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                     if (!item.AllRemainingIssues)
                    { 

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"handle\"");

WriteLiteral("></div>\r\n");


            
            #line 59 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                    } 

            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n                <td>\r\n");


            
            #line 62 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                     if (!item.AllRemainingIssues)
                    { 

            
            #line default
            #line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"readonly colorable\"");

WriteLiteral(">");


                                                    Write(Html.Raw(item.Conditions != null ? item.Conditions.ConditionsReadableHtml : ""));

WriteLiteral("</div>\r\n");


WriteLiteral("                        <div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n                            <div");

WriteLiteral(" class=\"like-textarea div-conditions colorable\"");

WriteLiteral(">");


                                                                                    Write(Html.Raw(item.Conditions != null ? item.Conditions.ConditionsReadableHtml : ""));

WriteLiteral("</div>\r\n                            <span");

WriteLiteral(" class=\"valid-error hidden spanNoGoalCondition\"");

WriteLiteral(">");


                                                                                           Write(LocalResources.SLAs._TableOfGoals.SpecifyGoalCondition);

WriteLiteral("</span>\r\n                        </div>\r\n");


            
            #line 70 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
WriteLiteral("                        <span>");


                         Write(LocalResources.SLAs._TableOfGoals.AllOtherTickets);

WriteLiteral("</span>\r\n");


            
            #line 73 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                    }
                    
            
            #line default
            #line hidden
WriteLiteral("                </td>\r\n                <td>\r\n                    <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">");


                                       Write(Html.Raw(item.TimeOut.HasValue ? Requestor.Application.Core.Utils.StringUtils.TimeSpan2Html(item.TimeOut.Value, false) : "&ndash;"));

WriteLiteral("</div>\r\n                    <div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n                        <input");

WriteLiteral(" class=\"tbTimeOut\"");

WriteLiteral(" type=\"text\"");

WriteLiteral(" style=\"min-width: 90px; width: 90px;\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3441), Tuple.Create("\"", 3562)
, Tuple.Create(Tuple.Create("", 3449), Tuple.Create<System.Object, System.Int32>(item.TimeOut.HasValue ? Requestor.Application.Core.Utils.StringUtils.TimeSpan2Text(item.TimeOut.Value, false) : "", 3449), false)
);

WriteLiteral(" /> \r\n                        <span");

WriteLiteral(" class=\"valid-error hidden spanTimeOutFormat\"");

WriteLiteral(">");


                                                                        Write(LocalResources.SLAs._TableOfGoals.TimeoutError);

WriteLiteral("</span>\r\n                        <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3744), Tuple.Create("\"", 3865)
, Tuple.Create(Tuple.Create("", 3752), Tuple.Create<System.Object, System.Int32>(item.TimeOut.HasValue ? Requestor.Application.Core.Utils.StringUtils.TimeSpan2Text(item.TimeOut.Value, false) : "", 3752), false)
);

WriteLiteral(" class=\"tbTimeOut\"");

WriteLiteral(" />\r\n                    </div>\r\n                </td>\r\n                <td>\r\n                    <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">");


                                    Write(item.CalendarName);

WriteLiteral("</div>\r\n                    <div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");


                    
                    #line 91 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                   Write(Html.DropDownListFor(m => m.CalendarIdTemp, Model.Calendars, new { @class = "ddlCalendars" }));

                    
                    #line default
                    #line hidden
WriteLiteral("\r\n                        <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4245), Tuple.Create("\"", 4280)
, Tuple.Create(Tuple.Create("", 4253), Tuple.Create<System.Object, System.Int32>(item.CalendarId.ToString(), 4253), false)
);

WriteLiteral(" class=\"ddlCalendars\"");

WriteLiteral(" />\r\n                    </div>                        \r\n                </td>\r\n                <td>\r\n                    <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">\r\n                        <input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" ");


                                             Write(item.SendEmail ? "checked" : "");

WriteLiteral(" disabled />\r\n                        ");

WriteLiteral("\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n                        <div><input");

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" class=\"cbSendEmail\"");

WriteLiteral(" ");


                                                         Write(item.SendEmail ? "checked" : "");

WriteLiteral(" /></div>\r\n                        <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4886), Tuple.Create("\"", 4922)
, Tuple.Create(Tuple.Create("", 4894), Tuple.Create<System.Object, System.Int32>(item.SendEmail.ToString(), 4894), false)
);

WriteLiteral(" class=\"cbSendEmail\"");

WriteLiteral(" />\r\n                    </div>                        \r\n                </td>\r\n             " +
"   <td");

WriteLiteral(" class=\"center nowrap\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"readonly\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5188), Tuple.Create("\"", 5219)
, Tuple.Create(Tuple.Create("", 5195), Tuple.Create("javascript:EditGoal(", 5195), true)
, Tuple.Create(Tuple.Create("", 5215), Tuple.Create<System.Object, System.Int32>(idx, 5215), false)
, Tuple.Create(Tuple.Create("", 5217), Tuple.Create(");", 5217), true)
);

WriteLiteral(">");


                                  Write(GlobalResources.Global.Edit);

WriteLiteral("</a>\r\n");


            
            #line 121 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                             if (!item.AllRemainingIssues)
                            { 

            
            #line default
            #line hidden
WriteLiteral("                                <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5381), Tuple.Create("\"", 5414)
, Tuple.Create(Tuple.Create("", 5388), Tuple.Create("javascript:DeleteGoal(", 5388), true)
, Tuple.Create(Tuple.Create("", 5410), Tuple.Create<System.Object, System.Int32>(idx, 5410), false)
, Tuple.Create(Tuple.Create("", 5412), Tuple.Create(");", 5412), true)
);

WriteLiteral(">");


                                              Write(GlobalResources.Global.Delete);

WriteLiteral("</a>\r\n");


            
            #line 123 "..\..\Views\SLAs\_TableOfGoals.cshtml"
                            } 

            
            #line default
            #line hidden
WriteLiteral("                        </div>\r\n                    </div>\r\n                    <" +
"div");

WriteLiteral(" class=\"editable hidden\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5671), Tuple.Create("\"", 5702)
, Tuple.Create(Tuple.Create("", 5678), Tuple.Create("javascript:SaveGoal(", 5678), true)
, Tuple.Create(Tuple.Create("", 5698), Tuple.Create<System.Object, System.Int32>(idx, 5698), false)
, Tuple.Create(Tuple.Create("", 5700), Tuple.Create(");", 5700), true)
);

WriteLiteral(" class=\"button-blue small btSaveGoal\"");

WriteLiteral(">");


                                                                        Write(GlobalResources.Global.Update);

WriteLiteral("</a>\r\n                            <a");

WriteAttribute("href", Tuple.Create(" href=\"", 5807), Tuple.Create("\"", 5844)
, Tuple.Create(Tuple.Create("", 5814), Tuple.Create("javascript:CancelEditGoal(", 5814), true)
, Tuple.Create(Tuple.Create("", 5840), Tuple.Create<System.Object, System.Int32>(idx, 5840), false)
, Tuple.Create(Tuple.Create("", 5842), Tuple.Create(");", 5842), true)
);

WriteLiteral(">");


                                                 Write(GlobalResources.Global.Cancel);

WriteLiteral("</a>\r\n                        </div>\r\n                    </div>\r\n                </" +
"td>\r\n            </tr>\r\n");


            
            #line 141 "..\..\Views\SLAs\_TableOfGoals.cshtml"
            idx++;
            }
        }
        else
        {

            
            #line default
            #line hidden
WriteLiteral("        <tr><td");

WriteLiteral(" colspan=\"6\"");

WriteLiteral(">");


                                            Write(LocalResources.SLAs._TableOfGoals.NoSlaGoals);

WriteLiteral("</td></tr>\r\n");


            
            #line 145 "..\..\Views\SLAs\_TableOfGoals.cshtml"
        }
        
        
            
            #line default
            #line hidden
WriteLiteral("    </tbody>\r\n</table>\r\n\r\n<div");

WriteLiteral(" id=\"dialog-sla-goal-conditions\"");

WriteAttribute("title", Tuple.Create(" title=\"", 6205), Tuple.Create("\"", 6257)
, Tuple.Create(Tuple.Create("", 6213), Tuple.Create<System.Object, System.Int32>(GlobalResources.TicketConditions.Conditions, 6213), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"dialog-sla-goal-conditions-content\"");

WriteLiteral(">\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    \r\n    var editedSlaGoalConditions = [];\r\n    var editedSlaGoalIndex;\r\n\r\n    $(do" +
"cument).ready(function () {\r\n\r\n        $(\"#dialog-sla-goal-conditions\").dialog({\r\n " +
"           autoOpen: false,\r\n            modal: true,\r\n            resizable: true,\r\n" +
"            width: \'auto\',\r\n            height: \'auto\',\r\n            buttons: {\r\n " +
"               \"");


                   Write(GlobalResources.Global.OK);

WriteLiteral("\": function () {\r\n\r\n                    var inputs = $(\'#dialog-sla-goal-conditio" +
"ns-content :input\');\r\n                    //$(\'#hiddenGoalConditionsNew\').val(data.s" +
"erialize()); //alternativni reseni\r\n                    editedSlaGoalConditions = in" +
"puts.serializeArray();\r\n\r\n                    var data = editedSlaGoalConditions.s" +
"lice(); //copy array\r\n                    data.push({ name: \'index\', value: editedSl" +
"aGoalIndex });\r\n                    /*$.each(data, function (index, val) {\r\n       " +
"                 console.log(val);\r\n                    });*/\r\n\r\n                 " +
"   $.post(\r\n                        RQ_URL + \"/SLAs/SetGoalConditionsAndGetReadableHt" +
"ml\",\r\n                        data,\r\n                        function (html) {\r\n    " +
"                        //    //$(\'#divGoalConditionNew\').text(decodeURIComponent(da" +
"ta.serialize()));\r\n                            $(\"#tableOfGoals tr[data-index=\'\" + " +
"editedSlaGoalIndex + \"\'] .div-conditions\").html(html);\r\n                        },\r\n " +
"                       \"json\"\r\n                        )\r\n                        .fail" +
"(function (error) { alert(error.responseText); });\r\n\r\n                    $(this)." +
"dialog(\"close\");\r\n                },\r\n                \"");


                   Write(GlobalResources.Global.Cancel);

WriteLiteral("\": function () {\r\n                    if (editedSlaGoalIndex == -1) { //addnew\r" +
"\n                        $(\"#tableOfGoals tr[data-index=\'\" + editedSlaGoalIndex + \"\'" +
"] .div-conditions\").empty();\r\n                    }\r\n\r\n                    $(thi" +
"s).dialog(\"close\");\r\n                }\r\n            }\r\n        });\r\n\r\n        $(\'." +
"div-conditions\').click(function () {\r\n            $(\"#dialog-sla-goal-conditions-co" +
"ntent\").empty();\r\n            $(\"#dialog-sla-goal-conditions\").dialog(\'open\');\r\n   " +
"         $(\"#dialog-sla-goal-conditions-content\").addClass(\'loading-32\');\r\n\r\n       " +
"     var index = parseInt($(this).closest(\'tr\').data(\"index\"));\r\n\r\n            if " +
"(index == -1) { //header\r\n                $(\'#tableOfGoals tr.goal-item div.editable" +
"\').hide();\r\n                $(\'#tableOfGoals tr.goal-item div.readonly\').show();\r\n\r\n" +
"                editedSlaGoalConditions = [];\r\n            }\r\n\r\n            $(\"#dia" +
"log-sla-goal-conditions-content\").load(\r\n                RQ_URL + \"/SLAs/PartialGo" +
"alConditions\",\r\n                { index: index },\r\n                function (responseT" +
"ext, textStatus, req) {\r\n                    $(\"#dialog-sla-goal-conditions-content" +
"\").removeClass(\'loading-32\');\r\n\r\n                    if (textStatus == \"error\") {\r\n " +
"                       alert(req.responseText);\r\n                    }\r\n                 " +
"   else {\r\n                        $(\"#dialog-sla-goal-conditions\").dialog(\'close\');\r\n" +
"                        $(\"#dialog-sla-goal-conditions\").dialog(\'open\'); //recenter\r\n   " +
"                     editedSlaGoalIndex = index; //save index\r\n                    }\r" +
"\n                }\r\n            );\r\n        });\r\n\r\n        // ---------------------------------------------------------\r\n\r\n        // ---------------------------------------------------------\r\n\r\n    });\r\n</script>");

}
    }
}
#pragma warning restore 1591
