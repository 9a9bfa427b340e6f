/*
 * Renders the mobile application settings page as one POST form backed by RequestorMobileModel.
 * Execute sets the title, opens a form that posts to the RequestorMobile action of the
 * Administration controller, and writes two blocks. The first shows the registered device count
 * with app store badges, and the second shows the count of notifications ready to send with a
 * checkbox bound to EnablePushNotifications. A Save submit button and a Back link to Index end the
 * form. Of the model's values, only the checkbox becomes a form field; the two counts are shown as
 * text.
 */
namespace ASP
{
    using GlobalResources;
    using LocalResources.Administration;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models.Administration;
    using System;
    using System.Data.Entity;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    /// <summary>
    /// The view is strongly typed to RequestorMobileModel, and Execute reads Model for both counts,
    /// so a null model throws when the first count is written.
    /// </summary>
    public class _Page_Views_Administration_RequestorMobile_cshtml : System.Web.Mvc.WebViewPage<RequestorMobileModel>
    {
        
#line hidden
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {
            
            #line 4 "..\..\Views\Administration\RequestorMobile.cshtml"
  
    ViewBag.Title = RequestorMobile.Title;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");



            
            #line 6 "..\..\Views\Administration\RequestorMobile.cshtml"
// The using block disposes the MvcForm at its closing brace, which writes the closing form tag, so
// everything up to that brace, including the buttons, lies inside the form.
using (Html.BeginForm("RequestorMobile", "Administration", FormMethod.Post))
{

            
            #line default
            #line hidden
WriteLiteral("    <section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n\t    <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\r\n\t    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\r\n            <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 13 "..\..\Views\Administration\RequestorMobile.cshtml"
           Write(RequestorMobile.NumberOfRegisteredMobileDevices);

            
            #line default
            #line hidden
WriteLiteral(": ");

            
            #line 13 "..\..\Views\Administration\RequestorMobile.cshtml"
                                                              // Write turns the count into text and HTML-encodes
                                                              // it, with no number formatting applied.
                                                              Write(Model.RegisteredClientInstancesCount);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n\r\n\t\t    <h2>");

            
            #line 16 "..\..\Views\Administration\RequestorMobile.cshtml"
           Write(RequestorMobile.MobileApplication);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n            <a");

WriteLiteral(" title=\"Android\"");

// The store link is a fixed literal and is not built from the model or any setting.
WriteLiteral(" href=\"https://play.google.com/store/apps/details?id=ANDROID_APP_ID\"");

WriteLiteral("><img");

// Href resolves the ~ path against the application root, so the badge image loads correctly when
// the site runs under a virtual directory.
WriteAttribute("src", Tuple.Create(" src=\"", 725), Tuple.Create("\"", 765)
, Tuple.Create(Tuple.Create("", 731), Tuple.Create<System.Object, System.Int32>(Href("~/Images/Get_it_on_Google_play.png")
, 731), false)
);

WriteLiteral(" /></a>\r\n            <a");

WriteLiteral(" title=\"IOS\"");

WriteLiteral(" href=\"https://geo.itunes.apple.com/cz/app/requestor/idIOS_APP_ID\"");

WriteLiteral(" class=\"margin-left\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 892), Tuple.Create("\"", 929)
, Tuple.Create(Tuple.Create("", 898), Tuple.Create<System.Object, System.Int32>(Href("~/Images/badge_appstore-lrg.png")
, 898), false)
);

WriteLiteral(" /></a>\r\n\t    </div>\r\n        <br />         \r\n    </section>\r\n");

WriteLiteral("    <section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\r\n        <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\r\n            <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

            
            #line 41 "..\..\Views\Administration\RequestorMobile.cshtml"
           Write(RequestorMobile.NumberOfNotificationsReadyToSend);

            
            #line default
            #line hidden
WriteLiteral(": ");

            
            #line 41 "..\..\Views\Administration\RequestorMobile.cshtml"
                                                            Write(Model.PushNotificationsCount);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </div>\r\n\r\n            <h2>");

            
            #line 44 "..\..\Views\Administration\RequestorMobile.cshtml"
           Write(RequestorMobile.MobileNotifications);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n\r\n            <div><label>");

            
            #line 46 "..\..\Views\Administration\RequestorMobile.cshtml"
                   // CheckBoxFor writes the checkbox together with a hidden input of value false,
                   // so an unchecked box still posts EnablePushNotifications as false instead of
                   // leaving it out.
                   Write(Html.CheckBoxFor(m => m.EnablePushNotifications));

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 46 "..\..\Views\Administration\RequestorMobile.cshtml"
                                                                   Write(RequestorMobile.AllowSendingNotifications);

            
            #line default
            #line hidden
WriteLiteral("</label></div>\r\n        </div>\r\n        <br />\r\n    </section>\r\n");

WriteLiteral("    <div>\r\n        <input");

WriteLiteral(" type=\"submit\"");

// The button caption comes from Global.Save and is written as an encoded attribute value.
WriteAttribute("value", Tuple.Create(" value=\"", 1639), Tuple.Create("\"", 1675)
            
            #line 51 "..\..\Views\Administration\RequestorMobile.cshtml"
, Tuple.Create(Tuple.Create("", 1647), Tuple.Create<System.Object, System.Int32>(Global.Save
            
            #line default
            #line hidden
, 1647), false)
);

WriteLiteral(" class=\"button-orange\"");

WriteLiteral(" />\r\n");

WriteLiteral("        ");

            
            #line 53 "..\..\Views\Administration\RequestorMobile.cshtml"
   // With null route values, the link targets Index on the current controller; @class is used
   // because class is a C# keyword, and the anonymous object supplies HTML attributes.
   Write(Html.ActionLink(Global.Back, "Index", null, new { @class = "button-blue" }));

            
            #line default
            #line hidden
// Closes the button row, which is the last markup before the form's closing brace ends the form.
WriteLiteral("    \r\n    </div>\r\n");

            
            #line 55 "..\..\Views\Administration\RequestorMobile.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
