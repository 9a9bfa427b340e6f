/*
 * Renders the inventory block of the new-ticket form: a heading, a link that opens a
 * configuration-item search dialog, an initially empty list, a hidden required flag, a hidden
 * error label and a hidden next-index counter. After the block it renders the
 * _ConfigurationItemsDialog partial and a script. When the dialog closes, the script appends each
 * newly selected item as a row carrying hidden inputs, so the selection is posted with the form as
 * SelectedConfigurationItemsIds. The server-side Model.Multiple flag decides whether a new
 * selection replaces the list or adds to it.
 */
using System;
using System.Web.Mvc;
using System.Web;
using RequestorWebMVC.Models.Extensions;

namespace ASP
{
    using RequestorWebMVC;
    public class _Page_Views_Tickets__NewTicketBaseSubject_Inventory_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.SelectConfigurationItemsModel>
    {
        public _Page_Views_Tickets__NewTicketBaseSubject_Inventory_cshtml()
        {
        }
        /// <summary>
        /// Casts the running HttpApplication to global_asax; the cast throws InvalidCastException
        /// if the application object is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes markup, model values and localized strings to the response in document order; the
        /// script at the end relies on the element ids written above it.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n<section");

WriteLiteral(" class=\"new-ticket-box\"");

WriteLiteral(">\r\n    <h2>");

            
            #line 3 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
    Write(GlobalResources.Global.Inventory);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n    <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n        <a");

WriteLiteral(" id=\"add-configuration-items\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 7 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
                                                                                    Write(LocalResources.Tickets._NewTicketBaseSubject.AddConfigurationItem);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n    </div>\r\n\r\n    <div");

WriteLiteral(" id=\"configuration-items-list\"");

WriteLiteral(" style=\"margin-top: 10px;\"");

WriteLiteral(">\r\n        ");

// The list is written empty; rows only appear through AddConfigurationItem in the browser, so
// nothing is preselected on first render.
WriteLiteral("\r\n    </div>\r\n\r\n    <input");

WriteLiteral(" id=\"hiddenInventoryIsRequired\"");

WriteLiteral(" type=\"hidden\"");

// Puts the string form of Model.Required into the value attribute of the hidden
// hiddenInventoryIsRequired input, which is how the required setting reaches the page.
WriteAttribute("value", Tuple.Create(" value=\"", 1426), Tuple.Create("\"", 1460)
            
            #line 14 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
, Tuple.Create(Tuple.Create("", 1434), Tuple.Create<System.Object, System.Int32>(Model.Required.ToString()
            
            #line default
            #line hidden
, 1434), false)
);

WriteLiteral(" />\r\n    <div");

WriteLiteral(" id=\"lbInventoryError\"");

WriteLiteral(" class=\"hidden valid-error\"");

WriteLiteral(">");

            
            #line 15 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
                                                                                                    Write(LocalResources.Tickets._NewTicketBaseSubject.ConfigurationItemRequired);

            
            #line default
            #line hidden
WriteLiteral("</div> \r\n        \r\n    <input");

WriteLiteral(" id=\"hiddenConfigurationItemNextIndex\"");

WriteLiteral(" type=\"hidden\"");

// The counter starts at 0, and AddConfigurationItem only ever increments it; removing a row does
// not lower it, so indices stay unique. For example, add A (0), add B (1), delete A, then add C
// (2): the posted indices are 1 and 2.
WriteLiteral(" value=\"0\"");

WriteLiteral(" />\r\n\r\n</section>\r\n\r\n\r\n");

            
            #line 20 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
// Renders the _ConfigurationItemsDialog partial with this same model, between the section and the
// script.
Html.RenderPartialFor(m => m, "_ConfigurationItemsDialog");

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n\r\n        $(\'#add-configuration-items" +
"\').click(function () {\r\n            OpenSearchConfigurationItemsDialog();\r\n        }" +
");\r\n\r\n        $(\'#dialog-selectConfigurationItems\').bind(\'dialogclose\', function (eve" +
"nt) {\r\n            var ciIds = GetSelectedConfigurationItems();\r\n\r\n");

            
            #line 35 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
             // Evaluated on the server: only when Model.Multiple is false is the list-clearing
             // block written into the script. A non-empty selection then replaces the current row,
             // while closing the dialog with nothing selected keeps it.
             if (!Model.Multiple)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                if (ciIds.length > 0) {\r\n                    $(\"#configurat" +
"ion-items-list\").empty();\r\n                }\r\n                ");

WriteLiteral("\r\n");

            
            #line 44 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
            }

            
            #line default
            #line hidden
// A selected item whose Id already has a row (matched on data-id) is skipped, so reselecting never
// duplicates it. The delete handler is delegated on the list container, so it also works for rows
// appended later. Category and name pass through jQuery text() then html(), which HTML-escapes
// them before they go into the markup.
WriteLiteral("\r\n            $(ciIds).each(function () {\r\n                if ($(\'#configurati" +
"on-items-list .configuration-item[data-id=\"\' + this.Id + \'\"]\').length == 0) {\r\n     " +
"               AddConfigurationItem(this.Id, this.Name, this.CategoryName);\r\n            " +
"    }\r\n            });\r\n        });\r\n\r\n        $(\"#configuration-items-list\")." +
"on(\'click\', \'a.delete\', function () {\r\n            $(this).parent().remove();\r\n        " +
"});\r\n\r\n    }); //end document ready\r\n\r\n    function AddConfigurationItem(id, name, cat" +
"egoryName)\r\n    {\r\n        var hiddenConfigurationItemNextIndex = $(\"#hiddenConfigur" +
"ationItemNextIndex\");\r\n        var i = parseInt(hiddenConfigurationItemNextIndex.va" +
"l());\r\n\r\n        $(\'#configuration-items-list\').append(\r\n            \'<div class=\"co" +
"nfiguration-item text-with-hiding-buttons\" data-id=\"\' + id + \'\">\' +\r\n               " +
" \'<em>\' + $(\'<div/>\').text(categoryName).html() + \'</em>: \' +\r\n                $(\'<div/>\').text(name).html() + \' <a href=\"javascript:vo" +
"id(0);\" class=\"hiddenButton delete\" title=\"");

            
            #line 75 "..\..\Views\Tickets\_NewTicketBaseSubject.Inventory.cshtml"
                                                                     Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
// Each row posts SelectedConfigurationItemsIds.Index = i beside SelectedConfigurationItemsIds[i] =
// id. The Index entries let the MVC default model binder collect indices with gaps left by deleted
// rows. Adding a row also hides the inventory error label.
WriteLiteral("\"><i class=\"fa fa-times\"></i></a>\' +\r\n                \'<input type=\"hidden\" na" +
"me=\"SelectedConfigurationItemsIds.Index\" value=\"\' + i + \'\" />\' +\r\n                \'" +
"<input name=\"SelectedConfigurationItemsIds[\' + i + \']\" value=\"\' + id + \'\" type=\"hidden" +
"\">\' +\r\n            \'</div>\');\r\n\r\n        hiddenConfigurationItemNextIndex.val(i + 1" +
");\r\n        $(\'#lbInventoryError\').hide();\r\n    }\r\n\r\n</script>\r\n");

        }
    }
}
