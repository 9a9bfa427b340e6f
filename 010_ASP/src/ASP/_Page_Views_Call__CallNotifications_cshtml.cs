namespace ASP
{
    #line 2 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 3 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    using System.Web;
    
    #line 4 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using System.Web.Helpers;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    
    #line 10 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 5 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 9 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    using System.Web.WebPages;
    
    #line 1 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 6 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 7 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\..\..\RequestorWebMVC\Views\Call\_CallNotifications.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Call/_CallNotifications.cshtml")]
    public partial class _Page_Views_Call__CallNotifications_cshtml : System.Web.Mvc.WebViewPage<dynamic>
    {
        public _Page_Views_Call__CallNotifications_cshtml()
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
WriteLiteral("<div");

WriteLiteral(" id=\"divCallAlerts\"");

WriteLiteral(" data-bind=\"visible: activeNotIgnoredCallItems().length > 0\"");

WriteLiteral(" style=\"z-index: 10;\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" style=\"background-color: lightgray; color: white; padding: 4px; display: flex; align" +
"-items: center; justify-content: space-between;\"");

WriteLiteral(">\r\n        <span");

WriteLiteral(" style=\"flex: 1 1 auto;\"");

WriteLiteral(" >Aktuální hovory</span>\r\n        <i");

WriteLiteral(" class=\"fa fa-fw fa-close\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral(" data-bind=\"click: ignoreCurrentCallSessions\"");

WriteLiteral("></i>\r\n    </div>\r\n    <ul");

WriteLiteral(" data-bind=\"foreach: activeNotIgnoredCallItems\"");

WriteLiteral(">\r\n        <li>\r\n            <div");

WriteLiteral(" class=\"chat-event-item-container\"");

WriteLiteral(">\r\n                <!-- ko with: selectedUser -->\r\n                <div");

WriteLiteral(" style=\"display: inline-block; flex: 1 1 auto;\"");

WriteLiteral(" data-bind=\"template: \'callEventUserTemplate\'\"");

WriteLiteral("></div>\r\n                <!-- /ko -->\r\n                <!-- ko if: !selectedUser() && p" +
"otentialUsers && potentialUsers.length > 0 -->\r\n                <div");

WriteLiteral(" style=\"display: inline-block; flex: 1 1 auto;\"");

WriteLiteral(" data-bind=\"template: { name: \'callEventUserTemplate\', foreach: potentialUsers }\"");

WriteLiteral(">\r\n\r\n                </div>\r\n                <!-- /ko -->\r\n                <!-- ko if: !" +
"selectedUser() && (!potentialUsers || potentialUsers.length === 0) -->\r\n                <!-- k" +
"o if: state() === callSummary.callStateEnum.RINGING -->\r\n                <img");

WriteAttribute("src", Tuple.Create(" src=\"", 1260), Tuple.Create("\"", 1307)
            , Tuple.Create(Tuple.Create("", 1266), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Images/Call/ringing.gif")
            , 1266), false)
);

WriteLiteral(" style=\"height: 26px; width: 26px;\"");

WriteLiteral(" />\r\n                <!-- /ko -->\r\n                <!-- ko if: state() === callSummary.callSta" +
"teEnum.ANSWERED -->\r\n                <img");

WriteAttribute("src", Tuple.Create(" src=\"", 1478), Tuple.Create("\"", 1525)
            , Tuple.Create(Tuple.Create("", 1484), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Images/Call/voice02.gif")
            , 1484), false)
);

WriteLiteral(" style=\"height: 26px; width: 26px;\"");

WriteLiteral(" />\r\n                <!-- /ko -->\r\n                &nbsp;\r\n                <span");

WriteLiteral(" data-bind=\"text: \'({0})\'.format(way === \'In\' ? from : to)\"");

WriteLiteral(" style=\"font-size: large; flex: 1 1 auto;\"");

WriteLiteral("></span>\r\n                <!-- /ko -->\r\n                <!-- ko if: $root.isFENROMEX_API_Av" +
"ailable -->\r\n                <button");

WriteLiteral(" data-name=\"answerCall\"");

WriteLiteral(" data-bind=\"visible: state() === callSummary.callStateEnum.RINGING && way === \'In\', c" +
"lick: function() { callMainboard.answerAndOpenCall(uniqueId); }\"");

WriteLiteral(" class=\"btn btn-success margin-left-small\"");

WriteLiteral(" title=\"Přijmout hovor\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-phone\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                <button");

WriteLiteral(" data-name=\"rejectCall\"");

WriteLiteral(" data-bind=\"visible: state() === callSummary.callStateEnum.RINGING, click: $root.rejectCall\"");

WriteLiteral(" class=\"btn btn-danger margin-left-small\"");

WriteLiteral(" title=\"Odmítnout hovor\"");

WriteLiteral("><i");

WriteLiteral(" style=\"transform: rotate(225deg);\"");

WriteLiteral(" class=\"fa fa-phone\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                <button");

WriteLiteral(" data-name=\"hangupCall\"");

WriteLiteral(" data-bind=\"visible: state() === callSummary.callStateEnum.ANSWERED, click: $root.hangupCall\"");

WriteLiteral(" class=\"btn btn-danger margin-left-small\"");

WriteLiteral(" title=\"Ukončit hovor\"");

WriteLiteral("><i");

WriteLiteral(" style=\"transform: rotate(225deg);\"");

WriteLiteral(" class=\"fa fa-phone\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i></button>\r\n                <!-- /ko -->\r\n                <a");

WriteLiteral(" data-bind=\"click: function () { callMainboard.openCallItem(uniqueId); }, visible: uni" +
"queId !== $root.selectedCallItemUniqueId() || !(\'callDashboard\' in window)\"");

WriteLiteral(" class=\"btn btn-default margin-left-small\"");

WriteLiteral(" title=\"Otevřít hovor\"");

WriteLiteral(" style=\"color:white; background-color: rgba(255, 147, 30, 1)\"");

WriteLiteral(">\r\n                    <i");

WriteLiteral(" class=\"fa fa-eye\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                </a>\r\n            </div>\r\n        </li>\r\n    </ul>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/html\"");

WriteLiteral(" id=\"callEventUserTemplate\"");

WriteLiteral(">\r\n    <div style=\"padding-top: 4px; padding-bottom: 4px;\">\r\n        <!-- ko if: $parent.st" +
"ate() === callSummary.callStateEnum.RINGING -->\r\n        <img src=\"");

            Write(Url.Content("~/Images/Call/ringing.gif"));

WriteLiteral("\" style=\"height: 26px; width: 26px;\" />\r\n        <!-- /ko -->\r\n        <!-- ko if: $parent.s" +
"tate() === callSummary.callStateEnum.ANSWERED -->\r\n        <img src=\"");

            Write(Url.Content("~/Images/Call/voice02.gif"));

WriteLiteral("\" style=\"height: 26px; width: 26px;\" />\r\n        <!-- /ko -->\r\n        <div style=\"display: inline-block;\">\r\n" +
"            <strong><span data-bind=\"text: FullName\" style=\"font-size: large; display: block; color: black;\"></span></strong>\r\n" +
"            <span data-bind=\"text: $parent.way === \'In\' ? $parent.from : $parent.to\" style=\"display: block;\" class=\"gray\"></span>\r\n" +
"        </div>\r\n    </div>\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
