/*
 * Renders the product edit form for a ProductModel. The form holds a hidden Id, name, category,
 * producer, a table of vendor relationships and a description, followed by two jQuery UI dialogs
 * and an inline script that edits the vendor table in the browser. Execute writes everything in
 * document order. Model.Relationships supplies the initial table rows, whose data-* attributes
 * carry each vendor's values. Model.Vendors is written out as JavaScript statements inside
 * setVendors. After every add, edit or delete, the script rebuilds hidden SelectedVendors[i]
 * inputs from the table rows, so those rows decide what the form posts.
 */
#pragma warning disable 1591

namespace ASP {
    using RequestorWebMVC;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    /// <summary>
    /// Strongly typed view page whose Model is a ProductModel. Its only work happens in Execute,
    /// which writes markup and script to the page output.
    /// </summary>
    public class _Page_Areas_Inventory_Views_Products__Product_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ProductModel> {
        public _Page_Areas_Inventory_Views_Products__Product_cshtml() {
        }
        
        /// <summary>
        /// Casts the running HTTP application to global_asax. If the application instance is of any
        /// other type, the cast throws InvalidCastException.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// The order of the Write and WriteLiteral calls is the order of the output. WriteLiteral
        /// emits text unchanged, while Write HTML-encodes strings unless they are an IHtmlString
        /// such as Html.Raw or helper output.
        /// </summary>
        public override void Execute() {
            
            #line 2 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
// Carries the product Id through the post; without this field the submitted form has no Id value.
Write(Html.HiddenFor(m => m.Id));

            
            #line default
            #line hidden
            WriteLiteral("\r\n\r\n<table");

WriteLiteral(" class=\"body-form fill-last-column\"");

WriteLiteral(">\r\n    <tr>\r\n        <th>Název</th>\r\n        <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 8 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
       // Name input; the anonymous object becomes the size and style attributes of the rendered
       // text box.
       Write(Html.TextBoxFor(m => m.Name, new { size = "50", style = "font-size: 18px;" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n            <strong>");

            
            #line 9 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
               // Shows any ModelState error recorded for Name, for example after a failed
               // server-side validation on post.
               Write(Html.ValidationMessageFor(m => m.Name));

            
            #line default
            #line hidden
            WriteLiteral("</strong>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <th>Kategorie</th>\r\n        <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

            
            #line 16 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
       // The `as` cast gives null when Categories is not an IEnumerable<SelectListItem>, and a
       // null select list makes DropDownListFor look up ViewData under the property name instead.
       // `@class` is needed because class is a C# keyword.
       Write(Html.DropDownListFor(m => m.SelectedCategory, Model.Categories as IEnumerable<SelectListItem>, new { @class = "searchable", style = "min-width: 170px;" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n            <strong>");

            
            #line 17 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
               Write(Html.ValidationMessageFor(m => m.SelectedCategory));

            
            #line default
            #line hidden
            WriteLiteral("</strong>\r\n        </td>\r\n    </tr>\r\n\r\n    <tr>\r\n        <th>Výrobce</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 24 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
       Write(Html.TextBoxFor(m => m.Producer, new { size = "50", style = "font-size: 18px;" }));

            
            #line default
            #line hidden
            // The add-vendor link does nothing by itself; its click handler in the script below
            // opens the vendor dialog in add mode.
            WriteLiteral("\r\n           \r\n        </td>\r\n    </tr>\r\n\r\n    <tr>\r\n        <th>Prodejce</th>\r\n        <td>\r\n            <a href =\"javascript:void(0);\" class=\"add-vendor\">Přidat prodejce</a>\r\n            <table");

WriteLiteral(" id=\"vendorsTable\"");

WriteLiteral(" ");

            
            #line 32 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
               // Hides the vendor table when there is nothing to show, for example when
               // Relationships is null or has Count 0. Html.Raw keeps the single quotes unencoded
               // so the style attribute stays valid. prepareDataForSend applies the same show/hide
               // rule whenever rows change in the browser.
               if (Model.Relationships == null || Model.Relationships.Count == 0) {
               Write(Html.Raw(" style='display:none;' "));
                }

            
            #line default
            #line hidden
            WriteLiteral(" class=\"table-generic\">\r\n                <thead>\r\n                    <tr>\r\n                        <th>Jméno prodejce</th>\r\n                        <th>Cena</th>\r\n                        <th>Záruka</th>\r\n                        <th>Popis</th>\r\n                        <th>");

            
            #line 39 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                       // Column header text comes from the shared resource class, so it follows
                       // the current UI culture.
                       Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
            WriteLiteral("</th>\r\n                    </tr>\r\n                </thead>\r\n                <tbody>\r\n");

            
            #line 42 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                     // This guard keeps foreach from running on a null list; an empty list writes
                     // no rows.
                     if (Model.Relationships != null && Model.Relationships.Count > 0) {
                        
            
            #line default
            #line hidden
            
            #line 43 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                         // Each relationship becomes one row. Its data-* attributes are the values
                         // the edit handler copies into the dialog and that prepareDataForSend
                         // turns into hidden inputs.
                         foreach (var r in Model.Relationships)
                        {
                            
            
            #line default
            #line hidden
            WriteLiteral("                            <tr");

WriteLiteral(" data-vendorid=\"");

            
            #line 45 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                   // setVendors compares data-vendorid with option
                                                   // values to drop vendors that already have a row.
                                                   Write(r.VendorId);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-price=\"");

            
            #line 45 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                     // Rows rendered here hold the server's string form
                                                                     // of Price. Rows added in the browser get the typed
                                                                     // price with its first dot replaced by a comma, for
                                                                     // example 12.5 becomes 12,5.
                                                                     Write(r.Price);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-year=\"");

            
            #line 45 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                        Write(r.Year);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-month=\"");

            
            #line 45 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                          Write(r.Month);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-description=\"");

            
            #line 45 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                                          // Write HTML-encodes the description, so quotes in
                                                                                                                          // it cannot end the attribute early.
                                                                                                                          Write(r.Description);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(">\r\n                                <td>");

            
            #line 46 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                               // Each relationship needs its Vendor loaded; a null Vendor throws
                               // NullReferenceException here.
                               Write(r.Vendor.Name);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                                <td>");

            
            #line 47 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                               Write(r.Price);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                                <td>");

            
            #line 48 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                               // Warranty is shown as years/months, for example Year 2 and Month 6
                               // display as 2/6.
                               Write(r.Year);

            
            #line default
            #line hidden
WriteLiteral("/");

            
            #line 48 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                       Write(r.Month);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                                <td>");

            
            #line 49 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                               Write(r.Description);

            
            #line default
            #line hidden
WriteLiteral("</td>\r\n                                <td><a");

// The editItem and deleteItem classes are matched by delegated handlers on #vendorsTable. Because
// of that, rows appended later by the script respond to clicks as well.
WriteLiteral(" href='javascript:void(0)'");

WriteLiteral(" class='editItem'");

WriteLiteral(">");

            
            #line 50 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                       Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("</a> <a");

WriteLiteral(" href='javascript:void(0)'");

WriteLiteral(" class='deleteItem'");

WriteLiteral(">");

            
            #line 50 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                                                                    Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("</a></td>\r\n                            </tr>\r\n");

            
            #line 52 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                        }
                    }

            
            #line default
            #line hidden
            WriteLiteral("                </tbody>\r\n            </table>\r\n        </td>\r\n    </tr>\r\n\r\n    <tr>\r\n        <th>Popis</th>\r\n        <td>\r\n");

WriteLiteral("            ");

            
            #line 61 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
       // Product description; rows and cols set the initial size of the text area.
       Write(Html.TextAreaFor(e => e.Description, new { rows = "5", cols = "67" }));

            
            #line default
            #line hidden
            WriteLiteral("\r\n        </td>\r\n    </tr>\r\n</table>\r\n<div");

// Empty on render; prepareDataForSend fills it with the hidden inputs that carry the vendor list
// on submit.
WriteLiteral(" id=\"vendorsForSend\"");

WriteLiteral(">\r\n\r\n</div>\r\n\r\n<div");

// Confirmation dialog for removing a vendor row; it starts closed because autoOpen is false.
WriteLiteral(" id=\"dialog-confirm-delete\"");

WriteLiteral(" title=\"Smazání prodejce\"");

WriteLiteral(">\r\n    <p>\r\n        Opravdu si přejete smazat prodejce?\r\n    </p>\r\n</div>\r\n\r\n<div");

// Shared add/edit dialog. Its inputs have ids but no name attributes, so the browser does not post
// them directly; their values reach the server only through the rebuilt hidden inputs.
WriteLiteral(" id=\"dialog-confirm\"");

WriteLiteral(" title=\"Přidání prodejce\"");

WriteLiteral(">\r\n    <table>\r\n        <tr>\r\n            <td style =\"text-align:right;\"> Prodejce</td>\r\n            <td>\r\n                <select");

// Emptied and refilled by setVendors each time the dialog opens.
WriteLiteral(" id=\"vendors\"");

WriteLiteral(" style=\"min-width:170px;width: 456px;\"");

WriteLiteral("></select>\r\n                <strong");

// Hidden at first; the dialog's confirm handler shows it when no vendor is selected.
WriteLiteral(" id=\"vendorsValidation\"");

WriteLiteral(" style=\"color:red;display:none;\"");

WriteLiteral(">Prodejce je povinný</strong>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral("> Cena</td>\r\n            <td>\r\n                <input");

WriteLiteral(" type=\"number\"");

WriteLiteral(" id=\"price\"");

WriteLiteral(" style=\"width: 453px;\"");

WriteLiteral(" />\r\n                <strong");

WriteLiteral(" id=\"priceValidation\"");

WriteLiteral(" style=\"color:red;display:none;\"");

WriteLiteral(">Cena je povinná</strong>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral("> Záruka</td>\r\n            <td>\r\n                <input");

WriteLiteral(" type=\"number\"");

WriteLiteral(" id=\"year\"");

WriteLiteral(" style=\"width:130px;\"");

WriteLiteral(" /><span");

WriteLiteral(" style=\"margin-left:10px;margin-right:10px;\"");

WriteLiteral(">(roky)</span>\r\n                <input");

WriteLiteral(" type=\"number\"");

WriteLiteral(" id=\"month\"");

WriteLiteral(" style=\"width:130px;\"");

WriteLiteral(" /><span");

WriteLiteral(" style=\"margin-left:10px;margin-right:10px;\"");

WriteLiteral(">(měsíce)</span>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral("> Popis</td>\r\n            <td>\r\n                <textarea");

WriteLiteral(" rows=\"5\"");

WriteLiteral(" cols=\"48\"");

WriteLiteral(" id=\"description\"");

WriteLiteral("></textarea>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

// The globals edit and element are shared by the edit handler, the dialog's confirm handler and
// setVendors. On ready, prepareDataForSend runs once so server-rendered rows get hidden inputs at
// once; otherwise saving without touching the table would post no vendors. Delete stores the
// clicked row in deleteItem before opening the confirmation.
WriteLiteral(">\r\n    var edit = false;\r\n    var element = null;\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n            width: \"650px\"\r\n        });\r\n\r\n        $(\"#dialog-confirm-delete\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n            width: \"400px\"\r\n        });\r\n\r\n        prepareDataForSend();\r\n        $(\"#vendors\").select2();\r\n\r\n        $(\"#vendorsTable\").on(\"click\", \".deleteItem\", function () {\r\n            deleteItem = $(this).parent().parent();\r\n            $(\"#dialog-confirm-delete\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#dialog-confirm-delete\").dialog({\r\n            buttons: {\r\n                \"");

            
            #line 189 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
           // Dialog button labels come from resources and become the button object's keys. The Yes
           // handler removes the stored row and then rebuilds the hidden inputs so indexes stay
           // contiguous.
           Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
            WriteLiteral("\": function () {\r\n                    $(deleteItem).remove();\r\n                    prepareDataForSend();\r\n                    $(this).dialog(\"close\");\r\n                },\r\n                \"");

            
            #line 193 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
           Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
            // Edit sets edit and element before calling setVendors, so the row's own vendor stays
            // selectable while the other listed vendors are removed. It then copies the row's
            // data-* values into the dialog. Add clears edit first, so every vendor already in the
            // table is filtered out.
            WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n                }\r\n            }\r\n        });\r\n\r\n        $(\"#vendorsTable\").on(\"click\", \".editItem\", function () {\r\n            edit = true;\r\n            element = $(this).parent().parent();\r\n            initializePopUp();\r\n            setVendors();\r\n            $(\'#vendors\').val($(this).parent().parent().data(\"vendorid\")).trigger(\"change\");\r\n            $(\"#price\").val($(this).parent().parent().data(\"price\"));\r\n            $(\"#year\").val($(this).parent().parent().data(\"year\"));\r\n            $(\"#month\").val($(this).parent().parent().data(\"month\"));\r\n            $(\"#description\").val($(this).parent().parent().data(\"description\"));\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\".add-vendor\").click(function (e) {\r\n            edit = false;\r\n            e.preventDefault();\r\n            setVendors();\r\n            initializePopUp();\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n    });\r\n\r\n    function initializePopUp()\r\n    {\r\n        $(\"#dialog-confirm\").dialog({\r\n            buttons: {\r\n                \"");

            #line default
            #line hidden
            
            #line 227 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
           // initializePopUp replaces the dialog buttons on each open, so the handlers always see
           // the current edit and element values.
           Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
            // Price is checked before vendor, so at most one message shows at a time. In edit mode
            // the old row is removed and a new one is appended at the end of tbody, so an edited
            // vendor moves to the last position. Description and vendor text go through encodeHtml
            // before being placed into markup.
            WriteLiteral("\": function () {\r\n                    $(\"#vendorsValidation\").css(\"display\", \"none\");\r\n                    $(\"#priceValidation\").css(\"display\", \"none\");\r\n                    if ($(\"#price\").val() == \"\" || $(\"#price\").val() == undefined) {\r\n                        $(\"#priceValidation\").css(\"display\", \"\");\r\n                    }\r\n                    else {\r\n                        if ($(\"#vendors\").val() == \"\" || $(\"#vendors\").val() == undefined) {\r\n                            $(\"#vendorsValidation\").css(\"display\", \"\");\r\n                        }\r\n                        else {\r\n                            if (edit) {\r\n                                $(element).remove();\r\n                            }\r\n                            $(\"#vendorsTable > tbody:last\").append(\"<tr data-vendorid=\'\" + $(\'#vendors\').val() + \"\' data-price=\'\" + $(\"#price\").val().replace(\".\", \",\") + \"\' data-year=\'\" + $(\"#year\").val() + \"\' data-month=\'\" + $(\"#month\").val() + \"\' data-description=\'\" + encodeHtml($(\"#description\").val()) + \"\' ><td>\" + encodeHtml($(\'#vendors :selected\').text()) + \"</td><td>\" + $(\"#price\").val().replace(\".\", \",\") + \"</td><td>\" + $(\"#year\").val() + \"/\" + $(\"#month\").val() + \"</td><td>\" + encodeHtml($(\"#description\").val()) + \"</td><td><a href=\'javascript:void(0)\' class=\'editItem\'>\" + \'");

            
            #line 236 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                    // The Edit and Delete labels land inside
                                                                                                                                                                                                                                                                                                                                                                                                    // single-quoted JavaScript strings in the appended
                                                                                                                                                                                                                                                                                                                                                                                                    // row markup.
                                                                                                                                                                                                                                                                                                                                                                                                    Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
            WriteLiteral("\' + \"</a> <a href=\'javascript:void(0)\' class=\'deleteItem\'>\" + \'");

            
            #line 236 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                    Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
            // After a valid save the fields are cleared, the dialog closes and the hidden inputs
            // are rebuilt. The vendor select is not cleared here; setVendors resets it on the next
            // open.
            WriteLiteral("\' + \"</a></td></tr>\");\r\n\r\n                            $(\"#price\").val(\"\");\r\n                            $(\"#year\").val(\"\");\r\n                            $(\"#month\").val(\"\");\r\n                            $(\"#description\").val(\"\");\r\n                            $(this).dialog(\"close\");\r\n                            prepareDataForSend();\r\n                        }\r\n                    }\r\n                },\r\n                \"");

            
            #line 245 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
           // The No handler hides both messages and clears the fields without touching the table.
           Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
            // prepareDataForSend toggles table visibility, then numbers rows from the zero-based
            // each() index. Indexes therefore stay contiguous after a delete, as MVC list binding
            // needs, since it stops at the first gap. For example, with three rows, deleting the
            // second leaves inputs for SelectedVendors[0] and [1] only. encodeHtml converts its
            // argument with String() and escapes the five HTML-special characters, so the
            // description cannot break the value attribute.
            WriteLiteral("\": function () {\r\n                    $(\"#vendorsValidation\").css(\"display\", \"none\");\r\n                    $(\"#priceValidation\").css(\"display\", \"none\");\r\n                    $(\"#price\").val(\"\");\r\n                    $(\"#year\").val(\"\");\r\n                    $(\"#month\").val(\"\");\r\n                    $(\"#description\").val(\"\");\r\n                    $(this).dialog(\"close\");\r\n                }\r\n            }\r\n        });\r\n    }\r\n\r\n    function prepareDataForSend() {\r\n        if ($(\"#vendorsTable > tbody:last > tr\").length == 0) {\r\n            $(\"#vendorsTable\").css(\"display\", \"none\");\r\n        }\r\n        else {\r\n            $(\"#vendorsTable\").css(\"display\", \"\");\r\n        }\r\n\r\n        $(\"#vendorsForSend\").empty();\r\n        $(\"#vendorsTable > tbody:last > tr\").each(function (index, element) {\r\n            $(\"#vendorsForSend\").append(\"<input type=\'hidden\' name=\'SelectedVendors[\" + index + \"].VendorId\' value=\'\" + $(element).data(\"vendorid\") + \"\' >\");\r\n            $(\"#vendorsForSend\").append(\"<input type=\'hidden\' name=\'SelectedVendors[\" + index + \"].Price\' value=\'\" + $(element).data(\"price\") + \"\' >\");\r\n            $(\"#vendorsForSend\").append(\"<input type=\'hidden\' name=\'SelectedVendors[\" + index + \"].Year\' value=\'\" + $(element).data(\"year\") + \"\' >\");\r\n            $(\"#vendorsForSend\").append(\"<input type=\'hidden\' name=\'SelectedVendors[\" + index + \"].Month\' value=\'\" + $(element).data(\"month\") + \"\' >\");\r\n            $(\"#vendorsForSend\").append(\"<input type=\'hidden\' name=\'SelectedVendors[\" + index + \"].Description\' value=\'\" + encodeHtml($(element).data(\"description\")) + \"\' >\");\r\n        });\r\n    }\r\n\r\n    function encodeHtml(value) {\r\n        return String(value).replace(/&/g, \'&amp;\').replace(/</g, \'&lt;\').replace(/>/g, \'&gt;\').replace(/\"/g, \'&quot;\').replace(/\'/g, \'&#39;\');\r\n    }\r\n\r\n    function setVendors() {\r\n        $(\"#vendors\").empty();\r\n        $(\"#vendors\").select2();\r\n        $(\'#vendors\').val(\"-1\");\r\n");

            
            #line 278 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
         // Server-side loop: each vendor becomes one JavaScript statement inside setVendors, so
         // the full list is rebuilt on every dialog open before filtering.
         foreach (var v in Model.Vendors)
        {
            
            #line default
            #line hidden
            
            #line 280 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
       // JavaScriptStringEncode escapes quotes and backslashes so Value and Text stay inside the
       // single-quoted literals. Html.Raw stops Write from HTML-encoding the script.
       Write(Html.Raw("$('#vendors').append($('<option>', {value: '" + HttpUtility.JavaScriptStringEncode(v.Value) + "', text: '" + HttpUtility.JavaScriptStringEncode(v.Text) + "'}));"));

            
            #line default
            #line hidden
            
            #line 280 "..\..\Areas/Inventory/Views/Products/_Product.cshtml"
                                                                                                                       
        }

            
            #line default
            #line hidden
            // Removes options whose value matches a vendor already in the table, except the edited
            // row's vendor when edit is true. Setting the value to -1 then leaves no real vendor
            // chosen unless the edit handler selects one afterwards.
            WriteLiteral("        $(\"#vendorsTable > tbody:last > tr\").each(function (index, el) {\r\n            var val = $(el).data(\"vendorid\");\r\n            if (edit && element.data(\"vendorid\") == val) {\r\n\r\n            }\r\n            else {\r\n                $(\'#vendors option[value=\"\' + val + \'\"]\').remove();\r\n            }\r\n        });\r\n        $(\'#vendors\').val(\"-1\");\r\n    }\r\n</script>");
        }
    }
}

#pragma warning restore 1591
