#pragma warning disable 1591

namespace ASP
{
    using RequestorWebMVC;
    #line 2 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    using System.Linq;
    
    #line 3 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using RequestorWebMVC.Models;
    
    #line 1 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_TicketView_Categories.cshtml")]
    public class _Page_Views_Tickets__TicketView_Categories_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketCategoriesModel>
    {
        public string CreateOption(CategoryItemModel categoryItem, int depth, int? selectedValue)
        {
            string result = "";

            result +=
                String.Format("<option value='{0}' data-parentisfolder='{9}' data-parentcolor='{10}' data-parentname='{8}' parent='{6}' data-color='{4}' data-depth='{3}' {7} {5} data-isfolder='{1}'>{2}</option>",
                categoryItem.Id, categoryItem.IsFolder, HttpUtility.HtmlEncode(categoryItem.Name), depth, HttpUtility.HtmlEncode(categoryItem.Color),
                selectedValue == categoryItem.Id ? "selected" : "", categoryItem.ParentId, categoryItem.IsFolder ? "disabled" : "",
                HttpUtility.HtmlEncode(categoryItem.ParentName), categoryItem.ParentIsFolder, HttpUtility.HtmlEncode(categoryItem.ParentColor));


            if (categoryItem.Children != null)
            {
                foreach (var item in categoryItem.Children)
                {
                    result += CreateOption(item, depth + 1, selectedValue);
                }
            }

            return result;
        }
        public _Page_Views_Tickets__TicketView_Categories_cshtml()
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
            this.WriteLiteral("\r\n\r\n<aside");

            this.WriteLiteral(" class=\"block rolled-up\"");

            this.WriteLiteral(">\r\n    <h2");

            this.WriteLiteral(" class=\"block-header\"");

            this.WriteLiteral("><span");

            this.WriteLiteral(" class=\"opener right\"");

            this.WriteLiteral(">");

            
            #line 7 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                        Write((Model.AllTicketCategories.Any()) ? "▼" : "►");

            
            #line default
            #line hidden
            this.WriteLiteral("</span> <i");

            this.WriteLiteral(" class=\"fa fa-fw fa-flag\"");

            this.WriteLiteral("></i> ");

            
            #line 7 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                                                                                               Write(LocalResources.Tickets._TicketView_Categories.Categories);

            
            #line default
            #line hidden
            this.WriteLiteral("</h2>\r\n    <div");

            this.WriteLiteral(" class=\"block-body\"");

            this.WriteLiteral(">\r\n");

            
            #line 9 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
         if (Model.AllTicketCategories.Any())
        {
            foreach (var category in Model.AllTicketCategories)
            {

            
            #line default
            #line hidden
            this.WriteLiteral("                <div");

            this.WriteAttribute("class", Tuple.Create(" class=\"", 607), Tuple.Create("\"", 667)
, Tuple.Create(Tuple.Create("", 615), Tuple.Create("js-category", 615), true)
, Tuple.Create(Tuple.Create(" ", 626), Tuple.Create<System.Object, System.Int32>(Model.ReadOnly ? "rq-categories" : ""
, 627), false)
);

            this.WriteLiteral(">\r\n                    <label");

            this.WriteLiteral(" class=\"control-label\"");

            this.WriteLiteral(">\r\n");

            this.WriteLiteral("                        ");

            
            #line 14 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                   Write(category.Name);

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                    </label>\r\n");

            
            #line 16 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                     if (Model.ReadOnly || !category.CanEdit)
                    {

            
            #line default
            #line hidden
            this.WriteLiteral("                        <div");

            this.WriteLiteral(" class=\"rq-category margin-left\"");

            this.WriteLiteral(">\r\n");

            
            #line 18 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                             if (category.SelectedValue.HasValue)
                            {
                                var selectedValue = category.CategoryItems.FirstOrDefault(x => x.Id == category.SelectedValue);
                                if (selectedValue != null)
                                {

            
            #line default
            #line hidden
            this.WriteLiteral("                                    <span><i");

            this.WriteLiteral(" class=\"fa fa-fw fa-flag\"");

            this.WriteAttribute("style", Tuple.Create(" style=\"", 1336), Tuple.Create("\"", 1369)
, Tuple.Create(Tuple.Create("", 1344), Tuple.Create("color:", 1344), true)
, Tuple.Create(Tuple.Create("", 1350), Tuple.Create<System.Object, System.Int32>(selectedValue.Color
, 1350), false)
);

            this.WriteLiteral("></i> ");

            
            #line 21 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                                                                     Write(selectedValue.Name);

            
            #line default
            #line hidden
            this.WriteLiteral("</span>\r\n");

            
            #line 22 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                }
                            }
                            else
                            {

            
            #line default
            #line hidden
            this.WriteLiteral("                                <span>&ndash;</span>\r\n");

            
            #line 27 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                            }

            
            #line default
            #line hidden
            this.WriteLiteral("                        </div>\r\n");

            
            #line 29 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                    }
                    else
                    {

            
            #line default
            #line hidden
            this.WriteLiteral("                        <select");

            this.WriteLiteral(" data-categoryid=\"");

            
            #line 31 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                                               Write(category.Id);

            
            #line default
            #line hidden
            this.WriteLiteral("\"");

            this.WriteLiteral(" data-selectionrequired=\"");

            
            #line 31 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                                                                          Write(category.SelectionRequired);

            
            #line default
            #line hidden
            this.WriteLiteral("\"");

            this.WriteLiteral(" class=\"form-control select2TreeCategories\"");

            this.WriteLiteral(">\r\n                            <option");

            this.WriteLiteral(" value=\"\"");

            this.WriteLiteral(" ");

            
            #line 32 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                         Write((category.SelectedValue == null ? "selected" : ""));

            
            #line default
            #line hidden
            this.WriteLiteral("></option>\r\n");

            
            #line 33 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                             foreach (var item in category.TreeCategoryItems)
                            {

            
            #line default
            #line hidden
            
            #line 35 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                           Write(Html.Raw(CreateOption(item, 0, category.SelectedValue)));

            
            #line default
            #line hidden
            
            #line 36 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                            }

            
            #line default
            #line hidden
            this.WriteLiteral("                        </select>\r\n");

            this.WriteLiteral("                        <div");

            this.WriteLiteral(" class=\"valid-error hidden category-validation\"");

            this.WriteAttribute("id", Tuple.Create(" id=\"", 2335), Tuple.Create("\"", 2367)
, Tuple.Create(Tuple.Create("", 2340), Tuple.Create("CategoryError", 2340), true)
, Tuple.Create(Tuple.Create("", 2353), Tuple.Create<System.Object, System.Int32>(category.Id
, 2353), false)
);

            this.WriteLiteral(">\r\n");

            this.WriteLiteral("                            ");

            
            #line 40 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                       Write(LocalResources.Tickets._NewTicketCategories.TheCategoryIsRequired);

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n                        </div>\r\n");

            
            #line 42 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                    }

            
            #line default
            #line hidden
            this.WriteLiteral("                </div>\r\n");

            
            #line 44 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
            }
        }

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

            
            #line 47 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
         if (!Model.ReadOnly && Model.AtLeastOneCategoryCanBeEdited)
        {

            
            #line default
            #line hidden
            this.WriteLiteral("            <div");

            this.WriteLiteral(" class=\"margin-top\"");

            this.WriteLiteral(">\r\n                <button");

            this.WriteLiteral(" type=\"button\"");

            this.WriteLiteral(" id=\"btnSaveCategories\"");

            this.WriteLiteral(" class=\"btn btn-default btn-xs\"");

            this.WriteLiteral(" onclick=\"SaveTicketCategories()\"");

            this.WriteLiteral("><i");

            this.WriteLiteral(" class=\"fa fa-fw fa-floppy-o\"");

            this.WriteLiteral("></i> <span>");

            
            #line 50 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
                                                                                                                                                            Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
            this.WriteLiteral("</span></button>\r\n            </div>\r\n");

            
            #line 52 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
        }

            
            #line default
            #line hidden
            this.WriteLiteral("    </div>\r\n</aside>\r\n\r\n");

            
            #line 56 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
 if (!Model.ReadOnly)
{

            
            #line default
            #line hidden
            this.WriteLiteral("    <script>\r\n        $(\"select.select2TreeCategories\").select2tree({\r\n            wid" +
"th: \'100%\',\r\n            placeholder: Localization_TicketIsNotPlacedInTheCateg" +
"ory\r\n        });\r\n    </script>\r\n");

            
            #line 63 "..\..\Views\Tickets\_TicketView_Categories.cshtml"
}

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n");

        }
    }
}
#pragma warning restore 1591
