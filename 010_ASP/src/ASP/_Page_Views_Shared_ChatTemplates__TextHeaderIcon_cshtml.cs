/*
 * Renders the chat header icon for a ChatModel: a wrapper div holding one icon drawn in
 * Model.FontColor, and a second icon that is rendered only when Model.OfflineFormEnabled is true.
 * The client shows the first icon while new guests can be received or the chat has been accepted,
 * and the second in the opposite state. Execute writes all the markup in one pass. The server does
 * not decide which icon is visible; client-side data-bind expressions do.
 */
#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model;
    using RequestorWebMVC;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Models;
    using Requestor.IoC;
    using System;
    using System.Data.Common;
    using System.IO;
    using System.IO.Compression;
    using System.Resources;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Security.Claims;
    using Microsoft.AspNet.Identity;
    
    #line 1 "..\..\Views\Shared\ChatTemplates\_TextHeaderIcon.cshtml"
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\ChatTemplates\_TextHeaderIcon.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\ChatTemplates\_TextHeaderIcon.cshtml"
    
    #line default
    #line hidden
    
    public class _Page_Views_Shared_ChatTemplates__TextHeaderIcon_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ChatModel>
    {
public _Page_Views_Shared_ChatTemplates__TextHeaderIcon_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's application object to global_asax, so the getter throws
        /// InvalidCastException if the running application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the markup strictly in document order: the opening div comes before both icons,
        /// and the closing div is written last whether or not the offline branch runs.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<div");

WriteLiteral(" class=\"chat-icon-container\"");

WriteLiteral(" style=\"width: 30px; height: 30px;\"");

WriteLiteral(">\r\n    <svg");

WriteLiteral(" width=\"30\"");

WriteLiteral(" height=\"30\"");

WriteLiteral(" viewBox=\"5 5 40 40\"");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" class=\"icon-online\"");

// Visible while new guests can be received or someone has accepted the chat. The offline icon
// binds to the exact negation of this expression, so when both icons are rendered only one is
// visible at a time.
WriteLiteral(" data-bind=\"visible: chatProfileOperatorsAvailability.canReceiveNewGuests() || isAc" +
"ceptedByAnybody()\"");

WriteLiteral(">\r\n        <g");

WriteLiteral(" fill=\"none\"");

WriteLiteral(" fill-rule=\"evenodd\"");

WriteLiteral(">\r\n            <path");

// Inserts Model.FontColor as the stroke colour, HTML-encoded because its flag is false; for
// example "#336699" yields style="stroke: #336699;".
WriteAttribute("style", Tuple.Create(" style=\"", 383), Tuple.Create("\"", 416)
            , Tuple.Create(Tuple.Create("", 391), Tuple.Create("stroke:", 391), true)
            , Tuple.Create(Tuple.Create(" ", 398), Tuple.Create<System.Object, System.Int32>(Model.FontColor
            , 399), false)
            , Tuple.Create(Tuple.Create("", 415), Tuple.Create(";", 415), true)
);

WriteLiteral(" d=\"M36.8 24.733c0 5.33-5.123 9.646-11.433 9.646-1.5 0-2.923-.243-4.237-.685" +
"-1.832.973-3.463 1.637-5.647 2.054-.653.13-.912.117-.968.038-.065-.092.15-.273.3" +
"4-.421 2.114-1.604 2.467-2.443 2.978-3.383-2.39-1.758-3.898-4.357-3.898-7.25 0-5" +
".33 5.114-9.651 11.432-9.651 6.31 0 11.433 4.322 11.433 9.652z\"");

WriteLiteral(" stroke-width=\"2\"");

WriteLiteral("></path>\r\n        </g>\r\n    </svg>\r\n\r\n");

            
            #line 11 "..\..\Views\Shared\ChatTemplates\_TextHeaderIcon.cshtml"
     // When the offline form is disabled, no offline icon is written at all, so the container
     // shows nothing while operators are unavailable and nobody has accepted the chat.
     if (Model.OfflineFormEnabled)
    {

            
            #line default
            #line hidden
WriteLiteral("    <svg");

WriteLiteral(" width=\"30\"");

WriteLiteral(" height=\"30\"");

WriteLiteral(" viewBox=\"0 0 64 64\"");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" class=\"icon-offline\"");

// Starts hidden so the offline icon does not appear before the binding is applied. The online icon
// has no such style and stays visible until bindings run.
WriteLiteral(" style=\"display: none;\"");

WriteLiteral(" data-bind=\"visible: !chatProfileOperatorsAvailability.canReceiveNewGuests() && " +
"!isAcceptedByAnybody()\"");

WriteLiteral(">\r\n        <g>\r\n            <path");

// Uses the same colour as the online icon but as a fill rather than a stroke, and without a
// trailing semicolon.
WriteAttribute("style", Tuple.Create(" style=\"", 1072), Tuple.Create("\"", 1102)
            , Tuple.Create(Tuple.Create("", 1080), Tuple.Create("fill:", 1080), true)
            , Tuple.Create(Tuple.Create(" ", 1085), Tuple.Create<System.Object, System.Int32>(Model.FontColor
            , 1086), false)
);

WriteLiteral(" d=\"M28.312,39.314c2.036,2.037,5.339,2.037,7.375,0l22.127-22.127c0.053-0.052,0.0" +
"88,0.137,0.137,0.082   C57.712,15.29,56.045,14,54,14H10c-2.045,0-3.712,1.29-3.951,3.2" +
"7c0.049,0.055,0.084-0.009,0.137,0.043L28.312,39.314z\"");

WriteLiteral("></path>\r\n            <path");

// Fills this second path with the same Model.FontColor, so both paths of the offline icon always
// share one colour.
WriteAttribute("style", Tuple.Create(" style=\"", 1348), Tuple.Create("\"", 1378)
            , Tuple.Create(Tuple.Create("", 1356), Tuple.Create("fill:", 1356), true)
            , Tuple.Create(Tuple.Create(" ", 1361), Tuple.Create<System.Object, System.Int32>(Model.FontColor
            , 1362), false)
);

WriteLiteral(" d=\"M55.048,23.955l-19.36,19.359c-2.036,2.037-5.339,2.037-7.375,0L8.952,23.955" +
"   C7.987,23.554,6.615,23.27,6,24.5v22c0,2.209,1.791,4.5,4,4.5h44c2.209,0,4-2.291,4-" +
"4.5v-22   C57.385,23.27,56.013,23.554,55.048,23.955z\"");

WriteLiteral("></path>\r\n        </g>\r\n    </svg>\r\n");

            
            #line 24 "..\..\Views\Shared\ChatTemplates\_TextHeaderIcon.cshtml"
    }

            
            #line default
            #line hidden
// Closes the container opened at the start, whether or not the offline branch ran.
WriteLiteral("</div>");

        }
    }
}
#pragma warning restore 1591
