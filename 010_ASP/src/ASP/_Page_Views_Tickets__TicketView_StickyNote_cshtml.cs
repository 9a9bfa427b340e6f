#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Web.Helpers;
    using System.Web;
    using System.Security;
    using System.Security.Principal;
    using System.Web.Security;
    using System.Web.Configuration;
    using System.Xml.XPath;
    using System.Web.Routing;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System.Web.Script.Serialization;
    using Microsoft.AspNet.Identity;
    using Microsoft.AspNet.Identity.EntityFramework;
    using Trirand.Web.Mvc;
    
    using System.ComponentModel.DataAnnotations;
    using System.Data.SqlTypes;
    using Requestor.Application.Security;
    
    
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;

    using RequestorWebMVC;

    #line 2 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using System.Drawing;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Application.Core.Emails;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Application.Core.Users;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Application.Core.Views;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Application.Security;
    
    #line default
    #line hidden
    
    #line 12 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    
    #line 14 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 15 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using RequestorWebMVC.Controllers.API;
    
    #line default
    #line hidden
    
    #line 16 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 17 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 18 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 19 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 20 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 21 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 22 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 23 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    #line 24 "..\..\Views\Tickets\_TicketView_StickyNote.cshtml"
    
    #line default
    #line hidden
    
    #line 1 "..\..\Views\Web.Web.Base.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Web.Web.Base.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Web.Web.Base.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Web.Web.Base.cshtml"
    
    #line default
    #line hidden
    using Requestor.Application.Core.Utils;
    using System;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_StickyNote.cshtml")]
    public class _Page_Views_Tickets__TicketView_StickyNote_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketStickyNoteModel>
    {
        public _Page_Views_Tickets__TicketView_StickyNote_cshtml()
        {
        }

        protected RequestorWebMVC.global_asax ApplicationInstance
        {
            get
            {
                return ((RequestorWebMVC.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {



WriteLiteral("\r\n");


WriteLiteral("\r\n");

 
    var defaultColor = Color.Black;
    var rnd = new Random();
    var ticketStickyNoteId = (Model != null ? Model.TicketStickyNote.Id : rnd.Next());
    var user = MembershipR.GetUser();


WriteLiteral("\r\n");

WriteLiteral("\r\n"); 

                            
    if (Model != null && Model.TicketStickyNote.Color != null && ColorUtils.TryParseHtmlColor(Model.TicketStickyNote.Color, out defaultColor))
    {
        var backgroundColor = Color.FromArgb(229, defaultColor);
        var textColor = ColorUtils.GetTextColor(defaultColor);

        var borderColor = Color.FromArgb(30, textColor);
        var actionsColor = Color.FromArgb(77, textColor);

        
WriteLiteral("    <style>\r\n        .ticket-sticky-note[data-id=\"");


                            Write(Model.TicketStickyNote.Id);

WriteLiteral("\"] {\r\n            background-color: ");


                        Write(backgroundColor.ToHtmlRgba());

WriteLiteral(";\r\n            color: ");


               Write(textColor.ToHtmlRgba());

WriteLiteral(";\r\n            border-color: ");


                     Write(borderColor.ToHtmlRgba());

WriteLiteral(";\r\n        }\r\n\r\n        .ticket-sticky-note[data-id=\"");


                            Write(Model.TicketStickyNote.Id);

WriteLiteral("\"] .ticket-sticky-note-actions a {\r\n            color: ");


                Write(actionsColor.ToHtmlRgba());

WriteLiteral(";\r\n        }\r\n\r\n        .ticket-sticky-note[data-id=\"");


                            Write(Model.TicketStickyNote.Id);

WriteLiteral("\"] .ticket-sticky-note-actions.ticket-sticky-note-actions-hover a:hover {\r\n            color: ");


                Write(textColor.ToHtmlRgb());

WriteLiteral(";\r\n        }\r\n\r\n        .ticket-sticky-note[data-id=\"");


                            Write(Model.TicketStickyNote.Id);

WriteLiteral("\"] textarea {\r\n            color: ");


                Write(textColor.ToHtmlRgba());

WriteLiteral(";\r\n            border-color: ");


                     Write(borderColor.ToHtmlRgba());

WriteLiteral(";\r\n        }\r\n\r\n        .ticket-sticky-note[data-id=\"");


                            Write(Model.TicketStickyNote.Id);

WriteLiteral("\"] .ticket-sticky-note-information {\r\n            color: ");


                Write(Color.FromArgb(170, textColor).ToHtmlRgba());

WriteLiteral(";\r\n        }\r\n\r\n        .ticket-sticky-note[data-id=\"");


                            Write(Model.TicketStickyNote.Id);

WriteLiteral("\"] .ticket-sticky-note-information a {\r\n            color: ");


                Write(Color.FromArgb(220, textColor).ToHtmlRgba());

WriteLiteral(";\r\n        }\r\n    </style>\r\n");


    }

WriteLiteral("\r\n<div");

WriteAttribute("class", Tuple.Create(" class=\"", 2004), Tuple.Create("\"", 2166), 
      Tuple.Create(Tuple.Create("", 2012), Tuple.Create("ticket-sticky-note", 2012), true), Tuple.Create(Tuple.Create(" ", 2030), Tuple.Create<System.Object, System.Int32>((Model != null && Model.TicketStickyNote.UserProviderKey == user.UserProviderKey && Model.TicketStickyNote.IsPrivate ? "private" : ""), 2031), false)
);

WriteLiteral(" ");


         Write(Model != null ? "data-id=" + Model.TicketStickyNote.Id : "");

WriteLiteral(">\r\n\r\n    <div");

WriteLiteral(" class=\"ticket-sticky-note-actions ticket-sticky-note-actions-hover\"");

WriteLiteral(">\r\n");


         if (Model == null || Model.TicketStickyNote.UserProviderKey == user.UserProviderKey)
        {

WriteLiteral("        <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"change-color\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2519), Tuple.Create("\"", 2556), 
            Tuple.Create(Tuple.Create("", 2527), Tuple.Create<System.Object, System.Int32>(global::GlobalResources.Global.Color, 2527), false)
);

WriteLiteral(" data-color-format=\"hex\"");

WriteLiteral(" data-color=\"");


                                                                                                                                        Write(Model != null && Model.TicketStickyNote.Color != null ? defaultColor.ToHtmlHex() : "#ffffcc");

WriteLiteral("\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-paint-brush\"");

WriteLiteral("></i><input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"desktop-box-color\"");

WriteLiteral(" data-format=\"hex\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2781), Tuple.Create("\"", 2874), 
            Tuple.Create(Tuple.Create("", 2789), Tuple.Create<System.Object, System.Int32>(Model != null && Model.TicketStickyNote.Color != null ? defaultColor.ToHtmlHex() : "#ffc", 2789), false)
);

WriteLiteral(" /></a>\r\n");


        }

WriteLiteral("        ");


         if (Model == null || Model.TicketStickyNote.UserProviderKey == user.UserProviderKey || Model.IsManager)
        {

WriteLiteral("        <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"remove-ticket-sticky-note\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteLiteral(" data-placement=\"top\"");

WriteAttribute("title", Tuple.Create(" title=\"", 3134), Tuple.Create("\"", 3172), 
            Tuple.Create(Tuple.Create("", 3142), Tuple.Create<System.Object, System.Int32>(global::GlobalResources.Global.Delete, 3142), false)
);

WriteLiteral(">\r\n            <i");

WriteLiteral(" class=\"fa fa-trash-o\"");

WriteLiteral("></i>\r\n        </a>\r\n");


        }

WriteLiteral("        ");


         if (Model == null || Model.TicketStickyNote.UserProviderKey == user.UserProviderKey)
        {

WriteLiteral("            <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" class=\"ticket-sticky-note-radio-value\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3421), Tuple.Create("\"", 3504), 
            Tuple.Create(Tuple.Create("", 3429), Tuple.Create<System.Object, System.Int32>((Model == null || Model.TicketStickyNote.IsPrivate).ToString().ToLower(), 3429), false)
);

WriteLiteral(" />\r\n");


        }

WriteLiteral("    </div>\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(">\r\n    </div>\r\n\r\n    <div");

WriteAttribute("class", Tuple.Create(" class=\"", 3580), Tuple.Create("\"", 3731), 
      Tuple.Create(Tuple.Create("", 3588), Tuple.Create("ticket-sticky-note-text", 3588), true), Tuple.Create(Tuple.Create(" ", 3611), Tuple.Create<System.Object, System.Int32>((Model == null || Model.TicketStickyNote.UserProviderKey == user.UserProviderKey ? "ticket-sticky-note-can-edit" : ""), 3612), false)
);

WriteLiteral(">");



             Write(Model != null ? Model.TicketStickyNote.Text : "");

WriteLiteral("</div>\r\n    <div");

WriteLiteral(" class=\"ticket-sticky-note-information\"");

WriteLiteral(">\r\n");


         if (Model != null)
        {
            if (Model.TicketStickyNote.IsPrivate)
            {

WriteLiteral("                <i");

WriteLiteral(" class=\"fa fa-lock cursor_pointer\"");

WriteLiteral(" data-toggle=\"tooltip\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4022), Tuple.Create("\"", 4088), 
                Tuple.Create(Tuple.Create("", 4030), Tuple.Create<System.Object, System.Int32>(global::LocalResources.Tickets._TicketView_StickyNote.PrivateNote, 4030), false)
);

WriteLiteral("></i>\r\n");


            }

            var user2 = MembershipR.GetUserByUserProviderKey(Model.TicketStickyNote.UserProviderKey);
            if (user2 != null)
            {

WriteLiteral("                <span>\r\n                    <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"user-info\"");

WriteLiteral(" data-userproviderkey=\"");


                                                                               Write(user2.UserProviderKey);

WriteLiteral("\"");

WriteAttribute("title", Tuple.Create(" title=\"", 4414), Tuple.Create("\"", 4459), 
                    Tuple.Create(Tuple.Create("", 4422), Tuple.Create<System.Object, System.Int32>(user2.FullName_PreferDisplayName, 4422), false)
);

WriteLiteral(">");



                                                                                   Write(user2.FullName_PreferDisplayName);

WriteLiteral("</a>,\r\n                </span>\r\n");


            }

WriteLiteral("            <span>\r\n");

WriteLiteral("                ");


               Write(string.Format("{0:d} {0:t}", TimeZoneInfo.ConvertTimeFromUtc(Model.TicketStickyNote.CreatedUtc, user.TimeZone)));

WriteLiteral("\r\n            </span>\r\n");


        }

WriteLiteral("    </div>\r\n    <div");

WriteLiteral(" class=\"ticket-sticky-note-edit hidden\"");

WriteLiteral(">\r\n        <textarea>");


             Write(Model != null ? Model.TicketStickyNote.Text : "");

WriteLiteral("</textarea>\r\n        <div");

WriteLiteral(" class=\"ticket-sticky-note-buttons\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"btn-group right\"");

WriteLiteral(">\r\n                <button");

WriteLiteral(" class=\"btn btn-default btn-xs btn-ticket-sticky-note-save\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-floppy-o\"");

WriteLiteral("></i> ");


                                                                                                                       Write(GlobalResources.Global.Save);

WriteLiteral("</button>\r\n                <button");

WriteLiteral(" class=\"btn btn-default btn-xs btn-ticket-sticky-note-cancel\"");

WriteLiteral(" type=\"button\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");


                                                                                                                         Write(GlobalResources.Global.Cancel);

WriteLiteral("</button>\r\n            </div>\r\n            <div");

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n                <strong>");


                   Write(_TicketView_StickyNote.Visibility);

WriteLiteral("</strong>\r\n                <label>\r\n                    <input");

WriteLiteral(" type=\"radio\"");

WriteAttribute("name", Tuple.Create(" name=\"", 5524), Tuple.Create("\"", 5569), 
            Tuple.Create(Tuple.Create("", 5531), Tuple.Create("TicketStickyNoteVisibility", 5531), true), Tuple.Create(Tuple.Create("", 5557), Tuple.Create<System.Object, System.Int32>(ticketStickyNoteId, 5557), false)
);

WriteLiteral(" class=\"is-private\"");

WriteLiteral(" ");


                                                                                                                                                                                                                                               Write(Model == null || Model.TicketStickyNote.IsPrivate ? "checked" : "");

WriteLiteral(" />");



                                                                                                                                                                                                                                                                                   Write(_TicketView_StickyNote.me);

WriteLiteral("\r\n                </label>\r\n                <label>\r\n                    <input");

WriteLiteral(" type=\"radio\"");

WriteAttribute("name", Tuple.Create(" name=\"", 5803), Tuple.Create("\"", 5848), 
            Tuple.Create(Tuple.Create("", 5810), Tuple.Create("TicketStickyNoteVisibility", 5810), true), Tuple.Create(Tuple.Create("", 5836), Tuple.Create<System.Object, System.Int32>(ticketStickyNoteId, 5836), false)
);

WriteLiteral(" class=\"is-for-operators\"");

WriteLiteral(" ");


                                                                                                                                                                                                                                                Write(Model != null && Model.TicketStickyNote.IsPrivate == false ? "checked" : "");

WriteLiteral(" />");



                                                                                                                                                                                                                                                                                     Write(_TicketView_StickyNote.operators);

WriteLiteral("\r\n                </label>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");


        }
    }
}
#pragma warning restore 1591
