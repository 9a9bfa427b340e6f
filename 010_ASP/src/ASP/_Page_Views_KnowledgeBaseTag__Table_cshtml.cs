/*
 * Renders the knowledge base tags as an HTML table. It writes a header row of five localized
 * column titles, then one body row per tag with its name, article count, background color, text
 * color and Edit/Delete links. When the list is null or empty it writes a footer row with a "does
 * not exist" message instead. Execute emits all markup in one pass, in document order: fixed
 * markup goes out unchanged through WriteLiteral, while model values and resource strings go
 * through Write, which HTML-encodes them. The links point to javascript:void(0), so they do
 * nothing on their own; any action comes from script that reads their classes and data-
 * attributes.
 */
#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    using Requestor.Domain.Model.Enumerations;
    
    #line 2 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using Requestor.Domain.Model;
    
    /// <summary>
    /// Typed view page whose Model is a List of KbArticleTag entities. The code treats a null Model
    /// the same as an empty list.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Views_KnowledgeBaseTag__Table_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.List<Requestor.Domain.Model.Entities.KbArticleTag>>
    {
        public _Page_Views_KnowledgeBaseTag__Table_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's application object to global_asax. An application of any other type
        /// makes this getter throw InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Called once per render and writes the whole table. Nothing is buffered or reordered, so
        /// the sequence of calls below is the sequence of the HTML.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("<table");

WriteLiteral(" class=\"table-generic\"");

// The header has five cells: name, article count, background color, text color and actions. The
// footer's colspan="5" further down depends on this count.
WriteLiteral(">\r\n    <thead>\r\n        <tr>\r\n            <th>");

            
            #line 7 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
           Write(LocalResources.KnowledgeBaseTag._Table.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 8 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
           Write(LocalResources.KnowledgeBaseTag._Table.NumberOfArticles);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 9 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
           Write(LocalResources.KnowledgeBaseTag._Table.BackgroundColor);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th>");

            
            #line 10 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
           Write(LocalResources.KnowledgeBaseTag._Table.TextColor);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n            <th");

WriteLiteral(" class=\"center\"");

WriteLiteral(">");

            
            #line 11 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                 // The Actions caption comes from the shared global resources, not
                                 // from the tag table's own resources like the other headers.
                                 Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n        </tr>\r\n    </thead>\r\n");

            
            #line 13 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
     // The null test comes first so that Count is never read on a null Model; the || in the footer
     // test below short-circuits the same way. A tbody is written only when there is at least one
     // tag.
     if (Model != null && Model.Count > 0)
    {

            
            #line default
            #line hidden
WriteLiteral("        <tbody>\r\n");

            
            #line 16 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
             // Rows appear in list order; this view does no sorting or filtering.
             foreach (var item in Model)
            {

            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <td>");

            
            #line 18 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                   Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    <td>");

            
            #line 19 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                   // Shows how many articles the tag has, counted from the tag's Articles
                   // collection at render time.
                   Write(item.Articles.Count);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    <td>");

            
            #line 20 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                   Write(item.BackgroundColor);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    <td>");

            
            #line 21 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                   Write(item.TextColor);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                    <td");

WriteLiteral(" class=\"actions\"");

WriteLiteral(">\r\n                        <a");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" class=\"edit-field\"");

// The edit link carries the same four values the row displays: id, name, background color and text
// color. Write encodes each value, so a name such as A"B is written as A&quot;B and does not end
// the attribute early.
WriteLiteral(" data-id=\"");

            
            #line 23 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                           Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-name=\"");

            
            #line 23 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                                          Write(item.Name);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-backgroundcolor=\"");

            
            #line 23 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                                                                               Write(item.BackgroundColor);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-textcolor=\"");

            
            #line 23 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                                                                                                                                    Write(item.TextColor);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 24 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                                                                                                                                                                                Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                        <a");

WriteLiteral(" href=\"javascript:void(0)\"");

// The delete link carries only the tag id. The deleteConfirm class is the hook that script can use
// to find it.
WriteLiteral(" class=\"deleteConfirm\"");

WriteLiteral(" data-id=\"");

            
            #line 25 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                          Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">");

            
            #line 25 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                                                                                                    Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 28 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </tbody>\r\n");

            
            #line 30 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
    }
            
            #line default
            #line hidden
WriteLiteral("    ");

            
            #line 31 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
     // This is the exact complement of the earlier test, so each render writes either a tbody or a
     // tfoot, never both. For example, an empty list skips the first block and writes only the
     // footer.
     if (Model == null || Model.Count == 0)
    {

            
            #line default
            #line hidden
WriteLiteral("        <tfoot>\r\n            <tr>\r\n                <td");

// Spans all five header columns so the empty-list message runs the full width of the table.
WriteLiteral(" colspan=\"5\"");

WriteLiteral(">");

            
            #line 34 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
                          Write(LocalResources.KnowledgeBaseTag._Table.FlagDoesNotExist);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n            </tr>\r\n        </tfoot>\r\n");

            
            #line 36 "..\..\Views\LocalResources_KnowledgeBaseTag\_Table.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("</table>\r\n");

        }
    }
}
#pragma warning restore 1591
