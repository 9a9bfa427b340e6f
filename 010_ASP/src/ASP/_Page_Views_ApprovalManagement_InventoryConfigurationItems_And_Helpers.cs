/*
 * Renders an approval-management picker for inventory configuration items, and supplies shared
 * markup helpers, an application class and three localized-string lookup classes. The picker page
 * writes one select element from the model's items, followed by a script that turns it into a
 * select2 control set for multiple selection. With 20 items or fewer, the control filters the
 * preloaded options in the browser; with more than 20, it fetches pages of matches from the server
 * as the user types. The helper class builds attachment links and true/false icons as HTML strings
 * that are written unencoded, so each helper encodes user text itself. The page's
 * ApplicationInstance casts to global_asax, the application class below, and each resource class
 * keeps a static ResourceManager, created on first use, and a static Culture that every string
 * property of that class reads.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    
    #line 11 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
    using EntityFramework.Utilities;


    #line default
    #line hidden
    using LocalResources;
    using Microsoft.Practices.ServiceLocation;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Collections;
    using MvcSiteMapProvider.Loader;
    using MvcSiteMapProvider.Reflection;
    using MvcSiteMapProvider.Rendering;
    using MvcSiteMapProvider.Security;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Controls.UI.WebControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Helpers;
    using MvcSiteMapProvider.Web.UrlResolver;
    using MvcSiteMapProvider.Web.WebApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Application.Interfaces.Services.Logging;
    using Requestor.Application.Interfaces.Services.Telephony;
    using Requestor.Application.Interfaces.Services.Ticketing;
    using Requestor.Application.Interfaces.Services.Ticketing.DataProcessing;
    using Requestor.Common.Utility;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Database;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Entities.Automation;
    using Requestor.Domain.Model.Entities.Extended;
    using Requestor.Domain.Model.Entities.Tickets;
    using Requestor.Domain.Model.Entities.Users;
    using Requestor.Domain.Model.Entities.WebApi;
    using Requestor.Domain.Model.Entities.WebApi.Outgoing;
    using Requestor.Domain.Model.Query;
    using Requestor.Domain.Repository.UnitOfWork;
    using Requestor.Extractor.Tickets;
    using Requestor.IoC;
    using Requestor.Logic.Authorization;
    using RequestorLicense;
    using RequestorWebMVC.Classes;
    using RequestorWebMVC.Classes.Extensions;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Logic;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Rendering;
    using RequestorWebMVC.Security;
    using Resources;
    using TreeGrid.Net;
    using Trirand.Web.Mvc;
    
    /// <summary>
    /// Strongly typed to ApprovalInventoryConfigurationModel, but Execute reads only Model.Count
    /// and Model.Items. The rendered select has the name SelectedInventoryConfigurationItems in
    /// both branches, so the posted field name is the same whichever mode is chosen.
    /// </summary>
    public class _Page_Views_ApprovalManagement__InventoryConfigurationItems_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.ApprovalInventoryConfigurationModel>
    {
        /// <summary>
        /// Takes no arguments and sets nothing; the model and the Html helper are supplied by the
        /// view base class before Execute runs.
        /// </summary>
        public _Page_Views_ApprovalManagement__InventoryConfigurationItems_cshtml()
        {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax; if the application instance were of
        /// some other type, the cast would throw InvalidCastException instead of returning null.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes its output in a fixed order: the select element, a line break, then an inline
        /// script block. The script can come after the select because it waits for document ready
        /// and then finds the element by its CSS class.
        /// </summary>
        public override void Execute()
        {
            
            #line 2 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
  

            
            #line default
            #line hidden
            
            #line 4 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
            // Chooses the mode by item count. At 20 items, the select gets the class
            // searchable100ConfigurationItem and is filtered in the browser; at 21 or more, it
            // gets searchable100ConfigurationItemAjax, which the script wires to server paging.
            // Model.Items is passed in both cases, so the AJAX variant still starts with whatever
            // options the model holds.
            if (Model.Count > 20)
            {
				
            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
// Writes the select with the AJAX marker class; the element's name and id both come from the first
// argument. The anonymous object adds the class attribute, and the @ prefix lets the reserved word
// class be used as a property name.
Write(Html.DropDownList("SelectedInventoryConfigurationItems", Model.Items, new { @class = "searchable100ConfigurationItemAjax" }));

            
            #line default
            #line hidden
            
            #line 5 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
                                                                                                                                            
            }
            else
            {
				
            
            #line default
            #line hidden
            
            #line 8 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
// Same field name and item list as the other branch; only the class differs, and that class is
// what the script uses to decide how the control is set up.
Write(Html.DropDownList("SelectedInventoryConfigurationItems", Model.Items, new { @class = "searchable100ConfigurationItem" }));

            
            #line default
            #line hidden
            
            #line 8 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
                                                                                                                                      
            }

            
            #line default
            #line hidden
            // Line break between the select and the script block; it changes only the layout of
            // the HTML source, not the page.
            WriteLiteral("\r\n");

            // Opens the inline script element, written in three literal pieces: the tag name, the
            // type attribute, and the closing bracket together with the script body.
            WriteLiteral("<script");

            WriteLiteral(" type=\"text/javascript\"");

            // Script body: on document ready, select2 is applied to every select with the non-AJAX
            // class, at full width and allowing several selections, with a placeholder that is
            // inserted next. Both initializations run on every render, but this page's own output
            // contains only one of the two classes, so one of the two jQuery selections matches
            // nothing here.
            WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\'select.searchable100Configu" +
"rationItem\').select2({ width: \'100%\', multiple: true, placeholder: \"");

            
            #line 16 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
                                                                    // Written with Html.Raw, so the localized text is
                                                                    // emitted as stored in the resource, without HTML
                                                                    // encoding, between the double quotes of the
                                                                    // placeholder option.
                                                                    Write(Html.Raw(LocalResources.ApprovalManagement._Approval.AllItems));

            
            #line default
            #line hidden
            // AJAX variant: select2 sends no request until at least 2 characters are typed, and
            // the control allows several selections at full width.
            WriteLiteral("\", });\r\n\r\n        $(\"select.searchable100ConfigurationItemAjax\").select2({" +
"\r\n            minimumInputLength: 2,\r\n            multiple: true,\r\n            width: \'1" +
"00%\',\r\n            placeholder: \"");

            
            #line 21 "..\..\Views\ApprovalManagement\_InventoryConfigurationItems.cshtml"
                                    // Same localized placeholder, written the same unencoded way,
                                    // for the AJAX control.
                                    Write(Html.Raw(LocalResources.ApprovalManagement._Approval.AllItems));

            
            #line default
            #line hidden
            // Each search is a POST to the RQ_URL prefix plus the ConfigurationItemsForSelect2Ajax
            // path, sent 250 ms after typing pauses. It carries the current value of
            // #SelectedInventoryCategory, which is read at request time so a category change
            // affects the next search, plus page size 10, the page number (1 when select2 gives
            // none) and the term. The reply must carry Results, PageNum, PageSize and Total. More
            // pages load while PageNum times PageSize is below Total: with Total 25, page 2 gives
            // 20 < 25 and continues, while page 3 gives 30 and stops.
            WriteLiteral("\",\r\n            ajax: {\r\n                url: RQ_URL + \'/Inventory/Configur" +
"ationItem/ConfigurationItemsForSelect2Ajax\',\r\n                type: \"POST\",\r\n    " +
"            dataType: \'json\',\r\n                delay: 250,\r\n                data: fun" +
"ction (params) {\r\n                    return {\r\n                        category: " +
"$(\"#SelectedInventoryCategory\").val(),\r\n                        pageSize: 10,\r\n    " +
"                    pageNum: params.page || 1,\r\n                        term: par" +
"ams.term,\r\n                    };\r\n                },\r\n                processR" +
"esults: function (data, params) {\r\n                    params.page = data.PageNu" +
"m;\r\n\r\n                    return {\r\n                        results: data.Res" +
"ults,\r\n                        pagination: {\r\n                            more" +
": (data.PageNum * data.PageSize) < data.Total\r\n                        }\r\n       " +
"             };\r\n                },\r\n                cache: true,\r\n          " +
"  },\r\n        });\r\n    });\r\n</script>\r\n");

        }
    }
}
namespace ASP
{
    #line 1 "..\..\Views\ApprovalManagement\Helpers.cshtml"
using GlobalResources;

#line default
#line hidden
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    
    #line 2 "..\..\Views\ApprovalManagement\Helpers.cshtml"
using EntityFramework.Utilities;


#line default
#line hidden
    using LocalResources;
    using Microsoft.Practices.ServiceLocation;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Collections;
    using MvcSiteMapProvider.Loader;
    using MvcSiteMapProvider.Reflection;
    using MvcSiteMapProvider.Rendering;
    using MvcSiteMapProvider.Security;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Controls.UI.WebControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Helpers;
    using MvcSiteMapProvider.Web.UrlResolver;
    using MvcSiteMapProvider.Web.WebApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Application.Interfaces.Services.Logging;
    using Requestor.Application.Interfaces.Services.Telephony;
    using Requestor.Application.Interfaces.Services.Ticketing;
    using Requestor.Application.Interfaces.Services.Ticketing.DataProcessing;
    using Requestor.Common.Utility;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Database;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Entities.Automation;
    using Requestor.Domain.Model.Entities.Extended;
    using Requestor.Domain.Model.Entities.Tickets;
    using Requestor.Domain.Model.Entities.Users;
    using Requestor.Domain.Model.Entities.WebApi;
    using Requestor.Domain.Model.Entities.WebApi.Outgoing;
    using Requestor.Domain.Model.Query;
    using Requestor.Domain.Repository.UnitOfWork;
    using Requestor.Extractor.Tickets;
    using Requestor.IoC;
    using Requestor.Logic.Authorization;
    using RequestorLicense;
    using RequestorWebMVC.Classes;
    using RequestorWebMVC.Classes.Extensions;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Logic;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Rendering;
    using RequestorWebMVC.Security;
    using Resources;
    using TreeGrid.Net;
    using Trirand.Web.Mvc;
    
    /// <summary>
    /// Static helper routines for views. Each one returns a HelperResult whose lambda writes to the
    /// output writer only when that result is rendered, not when the method is called.
    /// </summary>
    public class Helpers : System.Web.WebPages.HelperPage
    {
  /// <summary>
  /// Ticket attachment hyperlink/box element
  /// </summary>
  /// <param name="url">Url Helper</param>
  /// <param name="att">Ticket User Message Attachment</param>
  /// <param name="showDeleteButton">Show delete button if possible</param>
  /// <param name="boxContext">If True, current context is of type Box. Default context is Ticket</param>
  public static System.Web.WebPages.HelperResult MakeTicketUserAttachmentHyperlink(System.Web.Mvc.HtmlHelper html, System.Web.Mvc.UrlHelper url, Requestor.Domain.Model.Entities.TicketUserMessageAttachment att, bool showDeleteButton = false, bool boxContext = false)
  {
    // Nothing below runs until the returned HelperResult is written to a page. At that time
    // att.TicketUserMessage and its Ticket are dereferenced, so a null at either point throws
    // NullReferenceException during rendering, not at the call site.
    return new  System.Web.WebPages.HelperResult(__razor_helper_writer => {
      
      #line 18 "..\..\Views\ApprovalManagement\Helpers.cshtml"
  // The box-context arrow keeps the format slots {7} and {8}. Because the text is joined into the
  // format string before String.Format runs, those slots receive the arrow direction and tooltip.
  // Outside box context the text is empty, and arguments 7 and 8 are passed but left unused.
  string boxContextSymbol = boxContext ? "<i class=\"fas fa-arrow-{7}\" title=\"{8}\"></i>&nbsp;" : String.Empty;
  // The box-context checkbox holds slots {6} and {2}, which the same String.Format call fills with
  // the file GUID and the exact byte count as data attributes; outside box context nothing is
  // added.
  string boxContextCheckbox = boxContext ? "<input type=\"checkbox\" data-fileguid=\"{6}\" data-filesize=\"{2}\" style=\"position: relative; top: 2px;\"/>&nbsp;" : String.Empty;
  // Human-readable size uses integer division, so values are truncated, not rounded. For example,
  // 1536 bytes gives "(1&nbsp;kB)", 1023 gives "(1023&nbsp;B)", and 5,500,000 gives "(5&nbsp;MB)".
  // The exact byte count still goes into the link tooltip as argument {2}.
  string bitesnice = "(" + 
			(att.ContentLength < 1024 ? att.ContentLength + "&nbsp;B" :
				(att.ContentLength < 1024 * 1024 ? att.ContentLength / 1024 + "&nbsp;kB" :
				att.ContentLength / (1024 * 1024) + "&nbsp;MB")) + ")";

  // Collects the link markup and, when requested, the delete button, so that both are written as
  // one raw string at the end.
  StringBuilder sb = new StringBuilder();
  // Slots: {0} download URL, {1} HTML-encoded file name for the link text and tooltip, {2} byte
  // count, {3} bitesnice, {4} extra span class private or nothing, {5} icon tooltip, {6} file
  // GUID, {7} arrow direction, {8} arrow tooltip, {9} icon class. If the message's UserProviderKey
  // equals the ticket's SubmitterKey, the arrow points right with the submitter text; otherwise it
  // points left with the solver text. Only Embedded equal to true adds the embedded prefix and the
  // file-alt icon; any other value gives the paperclip.
  sb.Append(String.Format(
      "<span class=\"file {4}\">" +
      boxContextCheckbox +
			"<i class=\"{9}\" title=\"{5}\"></i>&nbsp;" +
      boxContextSymbol +
      "<a href=\"{0}\" title=\"{1} ({2} B)\">{1}</a>&nbsp;" +
      "<span class=\"size\">{3}</span>" +
      "</span>", 
      url.Action("GetAttachment", new { id = att.FileNameGuid }), 
      HttpUtility.HtmlEncode(att.FileName), 
      att.ContentLength, 
      bitesnice, 
      att.TicketUserMessage.Private ? "private" : "",
	  (att.Embedded == true ? GlobalResources.Helpers.embedded + " " : "") + 
      (att.TicketUserMessage.Private ? GlobalResources.Helpers.privateAttachment : GlobalResources.Helpers.publicAttachment),
      att.FileNameGuid,
      att.TicketUserMessage.UserProviderKey == att.TicketUserMessage.Ticket.SubmitterKey ? "right" : "left",
      att.TicketUserMessage.UserProviderKey == att.TicketUserMessage.Ticket.SubmitterKey ? GlobalResources.Helpers.SubmitterAttachment : GlobalResources.Helpers.SolverAttachment,
      att.Embedded == true ? "far fa-file-alt" : "fas fa-paperclip"
  ));

  

  // The button depends solely on the showDeleteButton argument; no permission or state check is
  // made in this method.
  if (showDeleteButton)
  {
    
    // The file name ends up inside a single-quoted JavaScript string inside an onclick attribute.
    // It is therefore JavaScript-encoded first and attribute-encoded second: the browser undoes
    // the attribute encoding while parsing the HTML and then sees correctly escaped JavaScript.
    // Reversing the order would leave quotes or backslashes unescaped in the script. The GUID goes
    // in as its string form as the second argument of DeleteAttachment.
    sb.Append(String.Format(
      "&nbsp;<button type=\"button\" class=\"btn btn-secondary btn-xs\" onclick=\"DeleteAttachment(\'{0}\', \'{1}\' )\" title=\""+ GlobalResources.Global.Delete + "\"><i class=\"fa fa-trash-o\"></i></button>",
      HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(att.FileName)),
      att.FileNameGuid.ToString()
      ));
  }

  
      
      #line default
      #line hidden
// html.Raw prevents a second round of HTML encoding. The values taken from the attachment were
// already encoded above, and the tags themselves must stay literal to render as elements.
WriteTo(__razor_helper_writer, html.Raw(sb.ToString()));

      
      #line 64 "..\..\Views\ApprovalManagement\Helpers.cshtml"
                    
    });

  }

  /// <summary>
  /// Font Awesome icon element based on bool value 
  /// </summary>
  /// <param name="value">Some true or false value</param>
  /// <param name="positiveText">Tooltip in case of positive (true) value</param>
  /// <param name="negativeText">Tooltip in case of negative (false) value</param>
  public static System.Web.WebPages.HelperResult BoolFontAwesome(System.Web.Mvc.HtmlHelper html, bool value, string positiveText, string negativeText)
  {
    // Writes a single icon: a check mark with positiveText as its tooltip when value is true,
    // otherwise a ban symbol with negativeText. The data-toggle attribute is only markup here;
    // nothing in this method activates a tooltip widget.
    return new  System.Web.WebPages.HelperResult(__razor_helper_writer => {
      
      #line 74 "..\..\Views\ApprovalManagement\Helpers.cshtml"
  // The bool selects exactly one of two icon elements; aria-hidden keeps screen readers from
  // announcing the icon glyph itself.
  if (value)
  { 
    
      
      #line default
      #line hidden
      // The leading spaces are part of the literal and appear in the output as written.
      WriteLiteralTo(__razor_helper_writer, "            <i");

      WriteLiteralTo(__razor_helper_writer, " class=\"fa fa-check\"");

      WriteLiteralTo(__razor_helper_writer, " aria-hidden=\"true\"");

      WriteLiteralTo(__razor_helper_writer, " data-toggle=\"tooltip\"");

      // The title value is passed as a non-literal, so positiveText is HTML-encoded; if
      // positiveText is null, the whole title attribute is left out instead of being written
      // empty.
      WriteAttributeTo(__razor_helper_writer, "title", Tuple.Create(" title=\"", 2578), Tuple.Create("\"", 2599)
      
      #line 75 "..\..\Views\ApprovalManagement\Helpers.cshtml"
, Tuple.Create(Tuple.Create("", 2586), Tuple.Create<System.Object, System.Int32>(positiveText
      
      #line default
      #line hidden
, 2586), false)
);

      // Closes the element and adds a line break, ending the output for a true value.
      WriteLiteralTo(__razor_helper_writer, "></i>\r\n");

      
      #line 76 "..\..\Views\ApprovalManagement\Helpers.cshtml"
  }
  else
  { 

      
      #line default
      #line hidden
      WriteLiteralTo(__razor_helper_writer, "            <i");

      // Ban symbol for a false value, built the same way as the check mark.
      WriteLiteralTo(__razor_helper_writer, " class=\"fa fa-ban\"");

      WriteLiteralTo(__razor_helper_writer, " aria-hidden=\"true\"");

      WriteLiteralTo(__razor_helper_writer, " data-toggle=\"tooltip\"");

      // negativeText gets the same handling: it is encoded when present, and a null value drops
      // the title attribute.
      WriteAttributeTo(__razor_helper_writer, "title", Tuple.Create(" title=\"", 2704), Tuple.Create("\"", 2725)
      
      #line 79 "..\..\Views\ApprovalManagement\Helpers.cshtml"
, Tuple.Create(Tuple.Create("", 2712), Tuple.Create<System.Object, System.Int32>(negativeText
      
      #line default
      #line hidden
, 2712), false)
);

      WriteLiteralTo(__razor_helper_writer, "></i>\r\n");

      
      #line 80 "..\..\Views\ApprovalManagement\Helpers.cshtml"
  }

      
      #line default
      #line hidden
      
      #line 81 "..\..\Views\ApprovalManagement\Helpers.cshtml"
       
    });
  }

  /// <summary>
  /// Static, like all HelperPage members. It reads the application from the static Context of the
  /// current request, so it returns a useful value only while a request is being handled. Unlike
  /// the page's property, it returns the base HttpApplication without casting.
  /// </summary>
  protected static System.Web.HttpApplication ApplicationInstance {
        get {
            return Context.ApplicationInstance;
        }
    }
}
}
namespace ASP
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    
    #line 11 "..\..\Global.asax.cs"
    using System.Web.Profile;
    
    #line default
    #line hidden
    using LocalResources;
    using Microsoft.Practices.ServiceLocation;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Collections;
    using MvcSiteMapProvider.Loader;
    using MvcSiteMapProvider.Reflection;
    using MvcSiteMapProvider.Rendering;
    using MvcSiteMapProvider.Security;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Controls.UI.WebControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Helpers;
    using MvcSiteMapProvider.Web.UrlResolver;
    using MvcSiteMapProvider.Web.WebApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Application.Interfaces.Services.Logging;
    using Requestor.Application.Interfaces.Services.Telephony;
    using Requestor.Application.Interfaces.Services.Ticketing;
    using Requestor.Application.Interfaces.Services.Ticketing.DataProcessing;
    using Requestor.Common.Utility;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Database;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Entities.Automation;
    using Requestor.Domain.Model.Entities.Extended;
    using Requestor.Domain.Model.Entities.Tickets;
    using Requestor.Domain.Model.Entities.Users;
    using Requestor.Domain.Model.Entities.WebApi;
    using Requestor.Domain.Model.Entities.WebApi.Outgoing;
    using Requestor.Domain.Model.Query;
    using Requestor.Domain.Repository.UnitOfWork;
    using Requestor.Extractor.Tickets;
    using Requestor.IoC;
    using Requestor.Logic.Authorization;
    using RequestorLicense;
    using RequestorWebMVC.Classes;
    using RequestorWebMVC.Classes.Extensions;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Logic;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Rendering;
    using RequestorWebMVC.Security;
    using Resources;
    using TreeGrid.Net;
    using Trirand.Web.Mvc;
    
    
    #line 7 "..\..\Global.asax.cs"
    /// <summary>
    /// Application class derived from MvcApplication; the picker page's ApplicationInstance casts
    /// to this type. It adds only a construction flag and a typed Profile accessor.
    /// </summary>
    public class global_asax : RequestorWebMVC.MvcApplication
    {
        /// <summary>
        /// Static, so one value is shared by every instance in the application domain; it starts
        /// false and is set to true by the first construction.
        /// </summary>
        private static bool @__initialized;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global_asax()
        {
            // Only the first instance to be constructed sees false; later instances find the flag
            // already set and skip the block, which does nothing beyond setting it.
            if ((global_asax.@__initialized == false))
            {
                global_asax.@__initialized = true;
            }
        }
        /// <summary>
        /// Casts the request's profile to DefaultProfile; the cast throws if the profile is of
        /// another type, while a null profile simply comes back as null.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
namespace Resources
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    using LocalResources;
    using Microsoft.Practices.ServiceLocation;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Collections;
    using MvcSiteMapProvider.Loader;
    using MvcSiteMapProvider.Reflection;
    using MvcSiteMapProvider.Rendering;
    using MvcSiteMapProvider.Security;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Controls.UI.WebControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Helpers;
    using MvcSiteMapProvider.Web.UrlResolver;
    using MvcSiteMapProvider.Web.WebApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Application.Interfaces.Services.Logging;
    using Requestor.Application.Interfaces.Services.Telephony;
    using Requestor.Application.Interfaces.Services.Ticketing;
    using Requestor.Application.Interfaces.Services.Ticketing.DataProcessing;
    using Requestor.Common.Utility;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Database;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Entities.Automation;
    using Requestor.Domain.Model.Entities.Extended;
    using Requestor.Domain.Model.Entities.Tickets;
    using Requestor.Domain.Model.Entities.Users;
    using Requestor.Domain.Model.Entities.WebApi;
    using Requestor.Domain.Model.Entities.WebApi.Outgoing;
    using Requestor.Domain.Model.Query;
    using Requestor.Domain.Repository.UnitOfWork;
    using Requestor.Extractor.Tickets;
    using Requestor.IoC;
    using Requestor.Logic.Authorization;
    using RequestorLicense;
    using RequestorWebMVC.Classes;
    using RequestorWebMVC.Classes.Extensions;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Logic;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Rendering;
    using RequestorWebMVC.Security;
    using Resources;
    using TreeGrid.Net;
    using Trirand.Web.Mvc;
    
    
    #line 10 "..\..\Resources\AutomationEventAction.Designer.cs"
    /// <summary>
    /// Localized strings read from the Resources.AutomationEventActionEnum resource set in this
    /// assembly, one read-only static property per key. Every member is static, so the class is
    /// used without instances.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AutomationEventActionEnum
    {
        /// <summary>
        /// Shared by all properties of this class; it stays null until ResourceManager is first
        /// read, and is then reused for the life of the application domain.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is assigned; while null, each lookup uses the current thread's UI
        /// culture, so different requests can get different languages.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// Internal and empty: code outside the assembly cannot call it, and no instance is needed
        /// because every member is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AutomationEventActionEnum()
        {
        }
        /// <summary>
        /// Gives access to the underlying manager for lookups that have no dedicated property, such
        /// as a key that is chosen at run time.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The null check delays creation until first access instead of type load, so the
                // manager is built only once it is actually needed.
                if ((AutomationEventActionEnum.resourceMan == null))
                {
                    // The base name must match the embedded resource name. If no resources are
                    // found for the neutral culture, GetString throws
                    // MissingManifestResourceException rather than returning null.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.AutomationEventActionEnum", typeof(AutomationEventActionEnum).Assembly);
                    AutomationEventActionEnum.resourceMan = temp;
                }
                return AutomationEventActionEnum.resourceMan;
            }
        }
        /// <summary>
        /// Static, so assigning a culture changes the language of every later read from this class,
        /// for all requests and not only the current one. Assigning null goes back to the thread's
        /// UI culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return AutomationEventActionEnum.resourceCulture;
            }
            set
            {
                AutomationEventActionEnum.resourceCulture = value;
            }
        }
        /// <summary>
        /// Each property looks its key up again on every read, so a change to Culture takes effect
        /// at the next access. The key is the property name, here AddNote.
        /// </summary>
        public static string AddNote
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("AddNote", AutomationEventActionEnum.resourceCulture);
            }
        }
        /// <summary>
        /// A key missing from every culture in the fallback chain makes GetString return null
        /// instead of throwing, so callers would receive null for AddPrefixToSubject.
        /// </summary>
        public static string AddPrefixToSubject
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("AddPrefixToSubject", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string AddTicketTag
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("AddTicketTag", AutomationEventActionEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Lookup follows the usual resource fallback: the specific culture first, then its neutral
        /// parent, then the neutral resources built into this assembly.
        /// </summary>
        public static string CancelPostponementInParentTicket
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("CancelPostponementInParentTicket", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string CloseTicket
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("CloseTicket", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string CreateInvitation
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("CreateInvitation", AutomationEventActionEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key DeleteTicket; as with every property here, the text returned is whatever the
        /// resolved culture's resource file holds for that key.
        /// </summary>
        public static string DeleteTicket
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("DeleteTicket", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string DeleteTicketTag
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("DeleteTicketTag", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SendEmail
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SendEmail", AutomationEventActionEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key SendWebhook; keys are matched case-sensitively because IgnoreCase is left at its
        /// default of false.
        /// </summary>
        public static string SendWebhook
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SendWebhook", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetCategory
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetCategory", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetForm
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetForm", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetPriority
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetPriority", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetService
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetService", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetSolver
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetSolver", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetSpam
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetSpam", AutomationEventActionEnum.resourceCulture);
            }
        }
        public static string SetSubject
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetSubject", AutomationEventActionEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key SetTicketType, the last property of this class; it reads through the same shared
        /// manager and culture as the others.
        /// </summary>
        public static string SetTicketType
        {
            get
            {
                return AutomationEventActionEnum.ResourceManager.GetString("SetTicketType", AutomationEventActionEnum.resourceCulture);
            }
        }
    }
}
namespace Resources
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    using LocalResources;
    using Microsoft.Practices.ServiceLocation;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Collections;
    using MvcSiteMapProvider.Loader;
    using MvcSiteMapProvider.Reflection;
    using MvcSiteMapProvider.Rendering;
    using MvcSiteMapProvider.Security;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Controls.UI.WebControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Helpers;
    using MvcSiteMapProvider.Web.UrlResolver;
    using MvcSiteMapProvider.Web.WebApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Application.Interfaces.Services.Logging;
    using Requestor.Application.Interfaces.Services.Telephony;
    using Requestor.Application.Interfaces.Services.Ticketing;
    using Requestor.Application.Interfaces.Services.Ticketing.DataProcessing;
    using Requestor.Common.Utility;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Database;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Entities.Automation;
    using Requestor.Domain.Model.Entities.Extended;
    using Requestor.Domain.Model.Entities.Tickets;
    using Requestor.Domain.Model.Entities.Users;
    using Requestor.Domain.Model.Entities.WebApi;
    using Requestor.Domain.Model.Entities.WebApi.Outgoing;
    using Requestor.Domain.Model.Query;
    using Requestor.Domain.Repository.UnitOfWork;
    using Requestor.Extractor.Tickets;
    using Requestor.IoC;
    using Requestor.Logic.Authorization;
    using RequestorLicense;
    using RequestorWebMVC.Classes;
    using RequestorWebMVC.Classes.Extensions;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Logic;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Rendering;
    using RequestorWebMVC.Security;
    using Resources;
    using TreeGrid.Net;
    using Trirand.Web.Mvc;
    
    
    #line 10 "..\..\Resources\SchedulerLogType.Designer.cs"
    /// <summary>
    /// Localized strings read from the Resources.SchedulerLogTypeEnum resource set, with the same
    /// lazy manager and shared Culture arrangement as the class above but a separate pair of static
    /// fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SchedulerLogTypeEnum
    {
        /// <summary>
        /// Separate from the manager of the other resource classes; each class loads only its own
        /// resource set.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Independent of the other classes' Culture values: setting this one changes only the
        /// strings read through SchedulerLogTypeEnum.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SchedulerLogTypeEnum()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on the first read of ResourceManager or of any string property, since
                // every property goes through this getter.
                if ((SchedulerLogTypeEnum.resourceMan == null))
                {
                    // The manager is bound to this class's assembly and to the base name
                    // Resources.SchedulerLogTypeEnum; satellite assemblies for other cultures are
                    // located from that same assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.SchedulerLogTypeEnum", typeof(SchedulerLogTypeEnum).Assembly);
                    SchedulerLogTypeEnum.resourceMan = temp;
                }
                return SchedulerLogTypeEnum.resourceMan;
            }
        }
        /// <summary>
        /// Setting this affects every later lookup of this class across all threads; leaving it
        /// null lets each request use its own UI culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return SchedulerLogTypeEnum.resourceCulture;
            }
            set
            {
                SchedulerLogTypeEnum.resourceCulture = value;
            }
        }
        /// <summary>
        /// Key Archiving; the string is fetched on each access rather than stored in a field, so no
        /// value is cached per property.
        /// </summary>
        public static string Archiving
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("Archiving", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string AutomaticTicketAssignments
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("AutomaticTicketAssignments", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string Automations
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("Automations", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string CalendarSchedulerReminders
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("CalendarSchedulerReminders", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string ClearingSpam
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("ClearingSpam", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string LuceneKnowledgeBaseIndexer
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("LuceneKnowledgeBaseIndexer", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key LuceneSearchForIndexer, looked up exactly as spelled; a resource entry with a
        /// differing name would produce null.
        /// </summary>
        public static string LuceneSearchForIndexer
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("LuceneSearchForIndexer", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string MakeDeadlineWarningNotifications
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("MakeDeadlineWarningNotifications", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string PushNotifications
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("PushNotifications", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string ReceiveFromMailboxes
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("ReceiveFromMailboxes", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string Satisfaction
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("Satisfaction", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string SendEmailQueue
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("SendEmailQueue", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string SendWebhookQueue
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("SendWebhookQueue", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string SlaEscalations
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("SlaEscalations", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string Survey
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("Survey", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string TaskReminders
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("TaskReminders", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key TicketPosponementCancel, matched exactly as written here; the resource file entry
        /// must use the same spelling.
        /// </summary>
        public static string TicketPosponementCancel
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("TicketPosponementCancel", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string TicketReminder
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("TicketReminder", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        public static string TicketSchedulerLog
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("TicketSchedulerLog", SchedulerLogTypeEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key FENROMEX, in the same upper case as the property name; because matching is
        /// case-sensitive, an entry in another case would not be found.
        /// </summary>
        public static string FENROMEX
        {
            get
            {
                return SchedulerLogTypeEnum.ResourceManager.GetString("FENROMEX", SchedulerLogTypeEnum.resourceCulture);
            }
        }
    }
}
namespace Resources
{
    using System;
    using System.Data;
    using System.Data.Linq;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.ServiceModel.Syndication;
    using System.Text;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Helpers;
    using System.Web.Http;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Web.WebPages.Instrumentation;
    using System.Xml.Serialization;
    using LocalResources;
    using Microsoft.Practices.ServiceLocation;
    using MvcSiteMapProvider;
    using MvcSiteMapProvider.Collections;
    using MvcSiteMapProvider.Loader;
    using MvcSiteMapProvider.Reflection;
    using MvcSiteMapProvider.Rendering;
    using MvcSiteMapProvider.Security;
    using MvcSiteMapProvider.Web;
    using MvcSiteMapProvider.Web.Controls.UI.WebControls;
    using MvcSiteMapProvider.Web.Html;
    using MvcSiteMapProvider.Web.Html.Models;
    using MvcSiteMapProvider.Web.Mvc;
    using MvcSiteMapProvider.Web.Helpers;
    using MvcSiteMapProvider.Web.UrlResolver;
    using MvcSiteMapProvider.Web.WebApi;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Linq;
    using Requestor.Application.Interfaces.Services.Logging;
    using Requestor.Application.Interfaces.Services.Telephony;
    using Requestor.Application.Interfaces.Services.Ticketing;
    using Requestor.Application.Interfaces.Services.Ticketing.DataProcessing;
    using Requestor.Common.Utility;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Database;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Entities.Automation;
    using Requestor.Domain.Model.Entities.Extended;
    using Requestor.Domain.Model.Entities.Tickets;
    using Requestor.Domain.Model.Entities.Users;
    using Requestor.Domain.Model.Entities.WebApi;
    using Requestor.Domain.Model.Entities.WebApi.Outgoing;
    using Requestor.Domain.Model.Query;
    using Requestor.Domain.Repository.UnitOfWork;
    using Requestor.Extractor.Tickets;
    using Requestor.IoC;
    using Requestor.Logic.Authorization;
    using RequestorLicense;
    using RequestorWebMVC.Classes;
    using RequestorWebMVC.Classes.Extensions;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Logic;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Rendering;
    using RequestorWebMVC.Security;
    using Resources;
    using TreeGrid.Net;
    using Trirand.Web.Mvc;
    
    
    #line 10 "..\..\Resources\AutomationEventFields.Designer.cs"
    /// <summary>
    /// Localized strings read from the Resources.AutomationFieldEnum resource set. This class
    /// follows the same pattern of a lazily created manager and a static Culture, with its own
    /// fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AutomationFieldEnum
    {
        /// <summary>
        /// Holds the manager for this class only; it is null until the first read and is then kept
        /// for reuse.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Starts null, so the thread's UI culture applies until a value is assigned through
        /// Culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AutomationFieldEnum()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The first caller builds the manager, and later callers find it already stored
                // and reuse it.
                if ((AutomationFieldEnum.resourceMan == null))
                {
                    // The base name Resources.AutomationFieldEnum and this class's assembly
                    // together identify the resources; a mismatch makes lookups fail with
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Resources.AutomationFieldEnum", typeof(AutomationFieldEnum).Assembly);
                    AutomationFieldEnum.resourceMan = temp;
                }
                return AutomationFieldEnum.resourceMan;
            }
        }
        /// <summary>
        /// A static setter: a value assigned here applies to all later reads of this class's
        /// properties, whichever request makes them.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return AutomationFieldEnum.resourceCulture;
            }
            set
            {
                AutomationFieldEnum.resourceCulture = value;
            }
        }
        /// <summary>
        /// Key Customer; each read passes resourceCulture directly, so a null culture defers to the
        /// thread's UI culture at that moment.
        /// </summary>
        public static string Customer
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("Customer", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string DepartmentIndirectParent
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("DepartmentIndirectParent", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string DepartmentParent
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("DepartmentParent", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string Invited
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("Invited", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string OperatorGroup
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("OperatorGroup", AutomationFieldEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key Priority; the value comes back as a plain string, or null if no culture in the
        /// fallback chain defines it.
        /// </summary>
        public static string Priority
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("Priority", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string Source
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("Source", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TicketClient
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TicketClient", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TicketOperator
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TicketOperator", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TicketService
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TicketService", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TicketSummaryState
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TicketSummaryState", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TicketType
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TicketType", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TimeSpanSinceSolved
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TimeSpanSinceSolved", AutomationFieldEnum.resourceCulture);
            }
        }
        public static string TimeSpanSinceUpdate
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TimeSpanSinceUpdate", AutomationFieldEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key TimeSpanTillDeadLine, matched with the capital L exactly as written, since matching
        /// is case-sensitive.
        /// </summary>
        public static string TimeSpanTillDeadLine
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TimeSpanTillDeadLine", AutomationFieldEnum.resourceCulture);
            }
        }
        /// <summary>
        /// Key TimeSpanWithoutSolver, the last property of this class; it is read through the same
        /// shared manager and culture as the others.
        /// </summary>
        public static string TimeSpanWithoutSolver
        {
            get
            {
                return AutomationFieldEnum.ResourceManager.GetString("TimeSpanWithoutSolver", AutomationFieldEnum.resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
