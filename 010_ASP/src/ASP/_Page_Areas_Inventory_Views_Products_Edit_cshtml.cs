/*
 * Renders the product edit page: a form that posts to the Edit action of Products with the name,
 * category, producer and description fields, plus a vendors tab that lists each vendor
 * relationship as a table row holding its values in data attributes. A script written after the
 * form manages that table in the browser: an add/edit dialog writes rows, a confirm dialog removes
 * them, and after each change prepareDataForSend rebuilds a block of hidden SelectedVendors[i]
 * inputs from the rows, so the model binder gets the current list on submit. The visible rows are
 * the state that the dialogs and the hidden inputs share, and the globals edit, element and
 * deleteItem record which row a dialog acts on. Vendor options come from Model.Vendors, written
 * into the script when the page renders. The current culture's decimal separator is written in
 * too, so prices can move between the number input and the stored form.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.IO;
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
    /// The view is typed on ProductModel, and Model is read for Name, SelectedCategory, Categories,
    /// Producer, Description, Relationships and Vendors.
    /// </summary>
    public class _Page_Areas_Inventory_Views_Products_Edit_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ProductModel> {
        
        public _Page_Areas_Inventory_Views_Products_Edit_cshtml() {
        }
        
        /// <summary>
        /// Casts the request's application object to global_asax, so reading this property raises
        /// InvalidCastException when the application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the page in this order: title, head section, the form with both tabs and both
        /// dialogs, and then the script, which comes after the form has closed.
        /// </summary>
        public override void Execute() {
            
            #line 3 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
            ViewBag.Title = "Edit";
            
            #line default
            #line hidden
            
            #line 5 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
            // ver is used only in the stylesheet URL. Because it becomes part of the address, a
            // new value gives a new URL, so a browser cache keyed by URL loads the stylesheet
            // again.
            string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            
            #line 6 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
            // Registers the head block for the layout to render where it asks for that section.
            // The lambda runs at that point, not here, and reads the ver captured above.
            DefineSection("head", () => {
                WriteLiteral("\r\n    <link");
                WriteAttribute("href", Tuple.Create(" href=\"", 204), Tuple.Create("\"", 271)
                
                #line 7 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                , Tuple.Create(Tuple.Create("", 211), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/Inventory/Inventory.css?ver=" + ver)
                
                #line default
                #line hidden
                , 211), false)
                );
                WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n");
            }
            );
            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            
            #line 9 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
            // The using block writes the closing form tag when it ends, so the fields, the
            // vendorsForSend block and the dialog markup all sit inside the form, while the script
            // lies outside it. If vendorsForSend were moved out of this block, its hidden inputs
            // would no longer be posted.
            using (Html.BeginForm("Edit", "Products")) {
                WriteLiteral("    <div");
                WriteLiteral(" class=\"left\"");
                WriteLiteral(">\r\n        <h1>\r\n");
                WriteLiteral("            ");
                
                #line 13 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
       // Write HTML-encodes the name, so any markup in it shows as text in the heading.
       Write(Model.Name);
                
                #line default
                #line hidden
                WriteLiteral("\r\n        </h1>\r\n    </div>\r\n");
                WriteLiteral("    <div");
                WriteLiteral(" class=\"clear\"");
                WriteLiteral("></div>\r\n");
                WriteLiteral("    <div");
                WriteLiteral(" class=\"tabbable\"");
                WriteLiteral(">\r\n        <ul");
                WriteLiteral(" class=\"nav nav-tabs\"");
                WriteLiteral(" role=\"tablist\"");
                WriteLiteral(">\r\n            <li");
                WriteLiteral(" class=\"active\"");
                WriteLiteral("><a");
                WriteLiteral(" href=\"#tab_a\"");
                WriteLiteral(" data-toggle=\"tab\"");
                WriteLiteral(">Informace</a></li>\r\n            <li");
                WriteLiteral(" class=\"\"");
                WriteLiteral("><a");
                WriteLiteral(" href=\"#tab_b\"");
                WriteLiteral(" data-toggle=\"tab\"");
                WriteLiteral(">Prodejci</a></li>\r\n        </ul>\r\n    </div>\r\n");
                WriteLiteral("    <div");
                WriteLiteral(" class=\"tab-content tab-content-box\"");
                WriteLiteral(">\r\n        <div");
                WriteLiteral(" class=\"tab-pane active\"");
                WriteLiteral(" id=\"tab_a\"");
                WriteLiteral(">\r\n            <table");
                WriteLiteral(" class=\"body-form fill-last-column\"");
                WriteLiteral(">\r\n                <tr>\r\n                    <th>Název</th>\r\n                    <td");
                WriteLiteral(" class=\"form-required\"");
                WriteLiteral(">\r\n");
                WriteLiteral("                        ");
                
                #line 36 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                   // The input is named after the Name property, so its posted value binds back to
                   // Model.Name.
                   Write(Html.TextBoxFor(m => m.Name, new { size = "50", style="font-size: 18px;" }));
                
                #line default
                #line hidden
                WriteLiteral("\r\n                        <strong>");
                
                #line 37 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                           // Shows the model-state error for Name, if any, when the page is shown
                           // again after a post that failed validation.
                           Write(Html.ValidationMessageFor(m => m.Name));
                
                #line default
                #line hidden
                WriteLiteral("</strong>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <th>Kategorie</th>\r\n                    <td");
                WriteLiteral(" class=\"form-required\"");
                WriteLiteral(">\r\n");
                WriteLiteral("                        ");
                
                #line 43 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                   // Lists Model.Categories, preselects the entry whose value equals
                   // SelectedCategory, and posts the chosen value under that property's name.
                   Write(Html.DropDownListFor(m => m.SelectedCategory, Model.Categories, new { @class = "searchable", style="min-width: 170px;"}));
                
                #line default
                #line hidden
                WriteLiteral("\r\n                        <strong>");
                
                #line 44 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                           Write(Html.ValidationMessageFor(m => m.SelectedCategory));
                
                #line default
                #line hidden
                WriteLiteral("</strong>\r\n                    </td>\r\n                </tr>\r\n\r\n                <tr>\r\n                    <th>Výrobce</th>\r\n                    <td>\r\n");
                WriteLiteral("                        ");
                
                #line 50 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                   // Producer has no form-required class and no validation message, unlike Name
                   // and Category.
                   Write(Html.TextBoxFor(m => m.Producer,new { size = "50", style="font-size: 18px;"}));
                
                #line default
                #line hidden
                WriteLiteral("\r\n\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <th>Popis</th>\r\n                    <td>\r\n");
                WriteLiteral("                        ");
                
                #line 56 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                   Write(Html.TextAreaFor(e => e.Description, new { rows = "5", cols = "67"}));
                
                #line default
                #line hidden
                WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n        <div");
                WriteLiteral(" class=\"tab-pane\"");
                WriteLiteral(" id=\"tab_b\"");
                WriteLiteral(">\r\n            <table");
                WriteLiteral(" class=\"body-form fill-last-column\"");
                // The add-vendor link goes nowhere by itself. The click handler in the script
                // opens the dialog and also calls preventDefault.
                WriteLiteral(">\r\n                <tr>\r\n                    <th>Prodejci</th>\r\n                    <td>\r\n                        <a");
                WriteLiteral(" href=\"javascript:void(0);\"");
                WriteLiteral(" class=\"add-vendor\"");
                WriteLiteral(">Přidat prodejce</a>\r\n                        <table");
                WriteLiteral(" id=\"vendorsTable\"");
                WriteLiteral(" ");
                
                #line 68 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                       // Html.Raw keeps the quotes of the style attribute from being encoded. The
                       // table starts hidden when there are no relationships, and on load
                       // prepareDataForSend applies the same rule to the actual row count, so the
                       // two agree.
                       Write(Html.Raw(Model.Relationships == null || Model.Relationships.Count == 0 ? " style='display:none;' " : ""));
                
                #line default
                #line hidden
                WriteLiteral(" class=\"table-generic\">\r\n                            <thead>\r\n                                <tr>\r\n                                    <th>Jméno prodejce</th>\r\n                                    <th>Cena</th>\r\n                                    <th>Záruka</th>\r\n                                    <th>Popis</th>\r\n                                    <th>");
                
                #line 76 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                   Write(GlobalResources.Global.Actions);
                
                #line default
                #line hidden
                WriteLiteral("</th>\r\n                                </tr>\r\n                            </thead>\r\n                            <tbody>\r\n");
                
                #line 80 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                 // Same test as the style above. With null Relationships the tbody
                                 // is left empty rather than the loop throwing.
                                 if (Model.Relationships != null && Model.Relationships.Count > 0)
                                {
                                    foreach (var p in Model.Relationships)
                                    {
                
                #line default
                #line hidden
                // Each row keeps vendor id, price, year, month and description in data-*
                // attributes. The edit dialog and prepareDataForSend read these, not the cell
                // texts, so only the data attributes decide what is posted.
                WriteLiteral("                                        <tr");
                WriteLiteral(" data-vendorid=\"");
                
                #line 84 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                   Write(p.VendorId);
                
                #line default
                #line hidden
                WriteLiteral("\"");
                WriteLiteral(" data-price=\"");
                
                #line 84 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                       // The price is written here as the server formats
                                                                                       // it, with the culture's decimal separator, which
                                                                                       // the binder reads back. Rows added in the dialog
                                                                                       // store it the same way; the edit dialog turns the
                                                                                       // separator into a point for the number input.
                                                                                       Write(p.Price);
                
                #line default
                #line hidden
                WriteLiteral("\"");
                WriteLiteral(" data-year=\"");
                
                #line 84 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                                            Write(p.Year);
                
                #line default
                #line hidden
                WriteLiteral("\"");
                WriteLiteral(" data-month=\"");
                
                #line 84 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                                                               Write(p.Month);
                
                #line default
                #line hidden
                WriteLiteral("\"");
                WriteLiteral(" data-description=\"");
                
                #line 84 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                                                                                               // Write encodes the description, so a quote in it
                                                                                                                                                               // cannot end the attribute early.
                                                                                                                                                               Write(p.Description);
                
                #line default
                #line hidden
                WriteLiteral("\"");
                WriteLiteral(">\r\n                                            <td>");
                
                #line 85 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                           // p.Vendor is read without a check, so every
                                           // relationship must carry a vendor.
                                           Write(p.Vendor.Name);
                
                #line default
                #line hidden
                WriteLiteral("</td>\r\n                                            <td>");
                
                #line 86 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                           Write(p.Price);
                
                #line default
                #line hidden
                WriteLiteral("</td>\r\n                                            <td>");
                
                #line 87 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                           Write(p.Year);
                
                #line default
                #line hidden
                // Warranty is shown as years/months, e.g. Year 2 and Month 6 give "2/6", the same
                // format the dialog uses for new rows.
                WriteLiteral("/");
                
                #line 87 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                Write(p.Month);
                
                #line default
                #line hidden
                WriteLiteral("</td>\r\n                                            <td>");
                
                #line 88 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                           Write(p.Description);
                
                #line default
                #line hidden
                // The editItem and deleteItem classes are what the delegated handlers on
                // vendorsTable listen for. Rows appended by the dialog use the same classes, so
                // they respond too.
                WriteLiteral("</td>\r\n                                            <td><a");
                WriteLiteral(" href='javascript:void(0)'");
                WriteLiteral(" class='editItem'");
                WriteLiteral(">");
                
                #line 89 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                          Write(GlobalResources.Global.Edit);
                
                #line default
                #line hidden
                WriteLiteral("</a> <a");
                WriteLiteral(" href='javascript:void(0)'");
                WriteLiteral(" class='deleteItem'");
                WriteLiteral(">");
                
                #line 89 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                                  Write(GlobalResources.Global.Delete);
                
                #line default
                #line hidden
                WriteLiteral("</a></td>\r\n                                        </tr>\r\n");
                
                #line 90 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                    }
                                }
                
                #line default
                #line hidden
                WriteLiteral("                            </tbody>\r\n                        </table>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n    </div>\r\n");
                // Starts empty. prepareDataForSend fills it with hidden inputs on load and after
                // every change to the rows.
                WriteLiteral("<div");
                WriteLiteral(" id=\"vendorsForSend\"");
                WriteLiteral(">\r\n\r\n</div>\r\n");
                // Confirmation dialog for removing a vendor row. The deleteItem handler opens it,
                // and its buttons are set in the script.
                WriteLiteral("    <div");
                WriteLiteral(" id=\"dialog-confirm-delete\"");
                WriteLiteral(" title=\"Smazání prodejce\"");
                WriteLiteral(">\r\n        <p>\r\n            Opravdu si přejete smazat prodejce?\r\n        </p>\r\n    </div>\r\n");
                // Submitting posts the fields together with the hidden vendor inputs. Those are
                // rebuilt after every row change, so they match the table at the time of submit.
                WriteLiteral("    <input");
                WriteLiteral(" type=\"submit\"");
                WriteAttribute("value", Tuple.Create(" value=\"", 4788), Tuple.Create("\"", 4824)
                
                #line 114 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                      , Tuple.Create(Tuple.Create("", 4796), Tuple.Create<System.Object, System.Int32>(GlobalResources.Global.Save
                
                #line default
                #line hidden
                , 4796), false)
                );
                WriteLiteral(" class=\"button-orange\"");
                WriteLiteral(" />\r\n");
                
                #line 115 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
  // Links to the Index action of the current controller, leaving the page without posting.
  Write(Html.ActionLink(GlobalResources.Global.Back, "Index", null, new { @class = "button-blue" }));
                
                #line default
                #line hidden
                // The dialog's inputs have ids but no name attribute, so the browser never submits
                // them. Their values reach the server only by becoming a table row and then hidden
                // inputs.
                WriteLiteral("    <div");
                WriteLiteral(" id=\"dialog-confirm\"");
                WriteLiteral(" title=\"Přidání prodejce\"");
                WriteLiteral(">\r\n        <table>\r\n            <tr>\r\n                <td");
                WriteLiteral(" style=\"text-align:right;\"");
                WriteLiteral("> Prodejce</td>\r\n                <td>\r\n                    <select");
                WriteLiteral(" id=\"vendors\"");
                WriteLiteral(" style=\"min-width:170px;width: 456px;\"");
                WriteLiteral("></select>\r\n                    <strong");
                WriteLiteral(" id=\"vendorsValidation\"");
                WriteLiteral(" style=\"color:red;display:none;\"");
                WriteLiteral(">Prodejce je povinný</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td");
                WriteLiteral(" style=\"text-align:right;\"");
                WriteLiteral("> Cena</td>\r\n                <td>\r\n                    <input");
                // Number inputs take a point as decimal mark whatever the culture, which is why
                // the script converts between the point and the culture's separator.
                WriteLiteral(" type=\"number\"");
                WriteLiteral(" id=\"price\"");
                WriteLiteral(" style=\"width: 453px;\"");
                WriteLiteral(" />\r\n                    <strong");
                WriteLiteral(" id=\"priceValidation\"");
                WriteLiteral(" style=\"color:red;display:none;\"");
                WriteLiteral(">Cena je povinná</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td");
                WriteLiteral(" style=\"text-align:right;\"");
                WriteLiteral("> Záruka</td>\r\n                <td>\r\n                    <input");
                WriteLiteral(" type=\"number\"");
                WriteLiteral(" id=\"year\"");
                WriteLiteral(" style=\"width:130px;\"");
                WriteLiteral(" /><span");
                WriteLiteral(" style=\"margin-left:10px;margin-right:10px;\"");
                WriteLiteral(">(roky)</span>\r\n                    <input");
                WriteLiteral(" type=\"number\"");
                WriteLiteral(" id=\"month\"");
                WriteLiteral(" style=\"width:130px;\"");
                WriteLiteral(" /><span");
                WriteLiteral(" style=\"margin-left:10px;margin-right:10px;\"");
                WriteLiteral(">(měsíce)</span>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td");
                WriteLiteral(" style=\"text-align:right;\"");
                WriteLiteral("> Popis</td>\r\n                <td>\r\n                    <textarea");
                WriteLiteral(" rows=\"5\"");
                WriteLiteral(" cols=\"48\"");
                WriteLiteral(" id=\"description\"");
                WriteLiteral("></textarea>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");
            }
            
            #line default
            #line hidden
            // The script calls jQuery, jQuery UI's dialog and select2, and does its setup on
            // document ready.
            WriteLiteral("\r\n<script");
            WriteLiteral(" type=\"text/javascript\"");
            // edit says whether the open dialog replaces a row, element is that row, and
            // deleteItem is the row waiting for confirmation. On ready, both dialogs are created
            // closed and the hidden inputs are built from the server rows, so a post with no
            // changes still sends the existing vendors. The handlers are bound on vendorsTable
            // with delegation, so appended rows work as well. The second dialog call on
            // dialog-confirm-delete sets its buttons on the widget already created.
            WriteLiteral(">\r\n    var edit = false;\r\n    var element = null;\r\n    var deleteItem = null;\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n            width: \"650px\"\r\n        });\r\n\r\n        $(\"#dialog-confirm-delete\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n            width: \"400px\"\r\n        });\r\n\r\n        prepareDataForSend();\r\n        $(\"#vendors\").select2();\r\n\r\n        $(\"#vendorsTable\").on(\"click\", \".deleteItem\", function () {\r\n            deleteItem = $(this).parent().parent();\r\n            $(\"#dialog-confirm-delete\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#dialog-confirm-delete\").dialog({\r\n            buttons: {\r\n                \"");
            
            #line 177 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
              Write(GlobalResources.Global.YesBig);
            
            #line default
            #line hidden
            // Yes removes the pending row and then rebuilds the hidden inputs, so the indices
            // close the gap: with three rows, deleting the middle one leaves inputs indexed 0 and
            // 1.
            WriteLiteral("\": function () {\r\n                    $(deleteItem).remove();\r\n                    prepareDataForSend();\r\n                    $(this).dialog(\"close\");\r\n                },\r\n                \"");
            
            #line 181 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
              Write(GlobalResources.Global.NoBig);
            
            #line default
            #line hidden
            // On edit, edit and element are set before initializePopUp and setVendors, because
            // setVendors reads them to keep this row's vendor among the options. String() is
            // needed because jQuery's data() turns a numeric-looking attribute such as "12" into a
            // number, which has no replace. initializePopUp binds the Save and Cancel buttons
            // again on each opening. The add handler sets edit to false, so setVendors removes
            // every listed vendor.
            WriteLiteral("\": function () {\r\n                    $(this).dialog(\"close\");\r\n                }\r\n            }\r\n        });\r\n\r\n        $(\"#vendorsTable\").on(\"click\", \".editItem\", function () {\r\n            edit = true;\r\n            element = $(this).parent().parent();\r\n            initializePopUp();\r\n            setVendors();\r\n            $(\'#vendors\').val($(this).parent().parent().data(\"vendorid\")).trigger(\"change\");\r\n            $(\"#price\").val(String($(this).parent().parent().data(\"price\")).replace(\"");
            // The separator comes from the request's current culture at render time. A replace
            // with a string pattern changes only its first occurrence, e.g. "12,50" becomes
            // "12.50".
            Write(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            WriteLiteral("\", \".\"));\r\n            $(\"#year\").val($(this).parent().parent().data(\"year\"));\r\n            $(\"#month\").val($(this).parent().parent().data(\"month\"));\r\n            $(\"#description\").val($(this).parent().parent().data(\"description\"));\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\".add-vendor\").click(function (e) {\r\n            edit = false;\r\n            e.preventDefault();\r\n            setVendors();\r\n            initializePopUp();\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n    });\r\n\r\n    function initializePopUp() {\r\n        $(\"#dialog-confirm\").dialog({\r\n            buttons: {\r\n                \"");
            
            #line 220 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
              Write(GlobalResources.Global.YesBig);
            
            #line default
            #line hidden
            // Price is checked before vendor, so when both are missing only the price message
            // shows. Year, month and description are not checked, and empty values are stored as
            // they are. On edit, the old row is removed and the new one is appended at the end, so
            // an edited vendor moves to the bottom of the list. The point in the price becomes the
            // culture's decimal separator, e.g. "12.50" is stored and shown as "12,50" under a
            // comma culture, as the server writes and binds it. The cell texts go through
            // .text(), so typed input is not read as HTML. The action links are built as a markup
            // string.
            WriteLiteral("\": function () {\r\n                    $(\"#vendorsValidation\").css(\"display\", \"none\");\r\n                    $(\"#priceValidation\").css(\"display\", \"none\");\r\n                    if ($(\"#price\").val() == \"\" || $(\"#price\").val() == undefined) {\r\n                        $(\"#priceValidation\").css(\"display\", \"\");\r\n                    }\r\n                    else {\r\n                        if ($(\"#vendors\").val() == \"\" || $(\"#vendors\").val() == undefined) {\r\n                            $(\"#vendorsValidation\").css(\"display\", \"\");\r\n                        }\r\n                        else {\r\n                            if (edit) {\r\n                                $(element).remove();\r\n                            }\r\n                            $(\"#vendorsTable > tbody:last\").append($(\"<tr>\").attr({ \"data-vendorid\": $(\'#vendors\').val(), \"data-price\": $(\"#price\").val().replace(\".\", \"");
            Write(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            WriteLiteral("\"), \"data-year\": $(\"#year\").val(), \"data-month\": $(\"#month\").val(), \"data-description\": $(\"#description\").val() }).append($(\"<td>\").text($(\'#vendors :selected\').text()), $(\"<td>\").text($(\"#price\").val().replace(\".\", \"");
            Write(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            WriteLiteral("\")), $(\"<td>\").text($(\"#year\").val() + \"/\" + $(\"#month\").val()), $(\"<td>\").text($(\"#description\").val()), \"<td><a href=\'javascript:void(0)\' class=\'editItem\'>\" + \'");
            
            #line 240 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                                                                                                                                                                                                                                                                                                      Write(GlobalResources.Global.Edit);
            
            #line default
            #line hidden
            WriteLiteral("\' + \"</a> <a href=\'javascript:void(0)\' class=\'deleteItem\'>\" + \'");
            
            #line 240 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                              Write(GlobalResources.Global.Delete);
            
            #line default
            #line hidden
            // After a successful save, the fields are cleared so the next Add opens empty. The
            // vendor select is reset by setVendors on the next opening. Then the dialog closes and
            // the hidden inputs are rebuilt from the updated rows.
            WriteLiteral("\' + \"</a></td>\"));\r\n\r\n                            $(\"#price\").val(\"\");\r\n                            $(\"#year\").val(\"\");\r\n                            $(\"#month\").val(\"\");\r\n                            $(\"#description\").val(\"\");\r\n                            $(this).dialog(\"close\");\r\n                            prepareDataForSend();\r\n                        }\r\n                    }\r\n                },\r\n                \"");
            
            #line 247 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
              Write(GlobalResources.Global.NoBig);
            
            #line default
            #line hidden
            // Cancel hides the messages and clears the fields without touching the table, so an
            // edited row keeps its old values. prepareDataForSend hides the table when it has no
            // rows, empties vendorsForSend and writes five hidden inputs per row, indexed by row
            // order from 0. For example, two rows give ten inputs, SelectedVendors[0].VendorId up
            // to SelectedVendors[1].Description, a contiguous list the binder can read. setVendors
            // first empties the select and sets select2 up again.
            WriteLiteral("\": function () {\r\n                    $(\"#vendorsValidation\").css(\"display\", \"none\");\r\n                    $(\"#priceValidation\").css(\"display\", \"none\");\r\n                    $(\"#price\").val(\"\");\r\n                    $(\"#year\").val(\"\");\r\n                    $(\"#month\").val(\"\");\r\n                    $(\"#description\").val(\"\");\r\n                    $(this).dialog(\"close\");\r\n                }\r\n            }\r\n        });\r\n    }\r\n\r\n    function prepareDataForSend() {\r\n        if ($(\"#vendorsTable > tbody:last > tr\").length == 0) {\r\n            $(\"#vendorsTable\").css(\"display\", \"none\");\r\n        }\r\n        else {\r\n            $(\"#vendorsTable\").css(\"display\", \"\");\r\n        }\r\n\r\n        $(\"#vendorsForSend\").empty();\r\n        $(\"#vendorsTable > tbody:last > tr\").each(function (index, element) {\r\n            $(\"#vendorsForSend\").append($(\"<input>\", { type: \"hidden\", name: \"SelectedVendors[\" + index + \"].VendorId\", value: $(element).data(\"vendorid\") }));\r\n            $(\"#vendorsForSend\").append($(\"<input>\", { type: \"hidden\", name: \"SelectedVendors[\" + index + \"].Price\", value: $(element).data(\"price\") }));\r\n            $(\"#vendorsForSend\").append($(\"<input>\", { type: \"hidden\", name: \"SelectedVendors[\" + index + \"].Year\", value: $(element).data(\"year\") }));\r\n            $(\"#vendorsForSend\").append($(\"<input>\", { type: \"hidden\", name: \"SelectedVendors[\" + index + \"].Month\", value: $(element).data(\"month\") }));\r\n            $(\"#vendorsForSend\").append($(\"<input>\", { type: \"hidden\", name: \"SelectedVendors[\" + index + \"].Description\", value: $(element).data(\"description\") }));\r\n        });\r\n    }\r\n\r\n    function setVendors() {\r\n        $(\"#vendors\").empty();\r\n        $(\"#vendors\").select2();\r\n        $(\'#vendors\').val(\"-1\");\r\n");
            
            #line 329 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                 // The C# loop writes one append statement into setVendors for each entry of
                 // Model.Vendors. The vendor list is therefore fixed when the page renders, and
                 // Model.Vendors must not be null, as foreach over null throws.
                 foreach (var s in Model.Vendors)
                {
            
            #line default
            #line hidden
            
            #line 331 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
               // JavaScriptStringEncode escapes quotes, backslashes and control characters, so
               // each value stays inside its single-quoted literal. Html.Raw stops HTML encoding
               // from changing the script text.
               Write(Html.Raw("$('#vendors').append($('<option>', {value: '" + HttpUtility.JavaScriptStringEncode(s.Value) + "', text: '" + HttpUtility.JavaScriptStringEncode(s.Text) + "'}));"));
            
            #line default
            #line hidden
            
            #line 332 "..\..\Areas\Inventory\Views\Products\Edit.cshtml"
                }
            
            #line default
            #line hidden
            // Removes from the select every vendor already in the table, except the row's own
            // vendor while editing, so the dialog cannot add a vendor twice. For example, with
            // vendors A, B and C and rows for A and B, Add offers only C, while editing row B
            // offers B and C. The select is then set to "-1".
            WriteLiteral("        $(\"#vendorsTable > tbody:last > tr\").each(function (index, el) {\r\n            var val = $(el).data(\"vendorid\");\r\n            if (edit && element.data(\"vendorid\") == val) {\r\n\r\n            }\r\n            else {\r\n                $(\'#vendors option[value=\"\' + val + \'\"]\').remove();\r\n            }\r\n        });\r\n        $(\'#vendors\').val(\"-1\");\r\n    }\r\n</script>\r\n\r\n\r\n\r\n");
        }
    }
}
