/*
 * Renders an inventory product detail page for a ProductModel, with a version-stamped stylesheet
 * in the head section, a header holding the product name and an Edit link, two tabs for the
 * product fields and the vendor relationships, a hidden dialog form and an inline script. The
 * script ties these parts together in the browser. The add and edit handlers fill the vendor
 * select through setVendors and set up the dialog buttons through initializePopUp. The Yes button
 * posts to AddOrUpdate and the delete link posts to DeleteRelationship, and each is followed by
 * relaodRelationships reloading the list. The global script variables edit and element carry the
 * row being edited from its click handler into setVendors and the Yes handler.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using Trirand.Web.Mvc;
    using System.Web.UI;
    using System.IO;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Dependencies;
    using System.Web.Http.Filters;
    using System.Web.Http.Hosting;
    using System.Web.Http.Metadata;
    using System.Web.Http.Metadata.Providers;
    using System.Web.Http.ModelBinding;
    using System.Web.Http.Tracing;
    using System.Web.Http.Validation;
    using System.Web.Http.ValueProviders;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using System.Net.Http.Formatting;
    using System.Net.Http;
    
    
    #line 4 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 5 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    using LocalResources.Inventory;
    using ConfigurationItem = LocalResources.Inventory.ConfigurationItem;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 7 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 9 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 10 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 11 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 12 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 13 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 14 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 15 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 16 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    #line 17 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 18 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 19 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 20 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 21 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 22 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    #line 23 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// Strongly typed view page: Model is a ProductModel, and its Id, Name, CategoryName, Producer,
    /// Description and Vendors are read while Execute writes the page.
    /// </summary>
    public class _Page_Areas_Inventory_Views_Products_Detail_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Inventory.Models.ProductModel> {
        
        #line hidden
        public _Page_Areas_Inventory_Views_Products_Detail_cshtml() {
        }
        
        /// <summary>
        /// Casts the running HttpApplication to global_asax. The cast throws InvalidCastException
        /// if the application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the whole page top to bottom into the response. The order of Write and
        /// WriteLiteral calls is the order of the HTML, so moving a call moves its markup.
        /// </summary>
        public override void Execute() {
            
            #line 2 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
   
    // Sets ViewBag.Title, which stays readable by anything rendered later in the same request.
    ViewBag.Title = "Detail";
    // The version query string is appended to the stylesheet URL further down. A new version
    // therefore gives a new URL, and browsers fetch the stylesheet again instead of reusing a
    // cached copy.
    var ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
            WriteLiteral("\r\n");


            #line 7 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
// The lambda is registered as the "head" section rather than written here. Its link tag appears
// wherever the layout renders that section, and not at this point in the body.
DefineSection("head", () => {

            
            #line default
            #line hidden
WriteLiteral("\r\n    <link");

// Url.Content turns the leading ~ into the application root path, and the ver value is
// concatenated after "?ver=". With a root of "/" and a ver of "v=3", the href comes out as
// "/Content/Inventory/Inventory.css?ver=v=3".
WriteAttribute("href", Tuple.Create(" href=\"", 206)
, Tuple.Create("\"", 273)
            
            #line 8 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
, Tuple.Create(Tuple.Create("", 213), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/Inventory/Inventory.css?ver=" + ver)
            
            #line default
            #line hidden
, 213), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n");


            
            #line 9 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
});

            
            #line default
            #line hidden
WriteLiteral("\r\n<div");

WriteLiteral(" class=\"left\"");

WriteLiteral(">\r\n    <h1>\r\n");

WriteLiteral("        ");


            
            #line 12 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
   // Write HTML-encodes the value, so markup characters in the product name show as text inside
   // the h1.
   Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n    </h1>\r\n</div>\r\n<div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"btn-group knowledge-search-margin\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");


            
            #line 16 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
   // Builds a link to the Edit action of the current controller, with the product Id as the id
   // route value and the button-blue CSS class.
   Write(Html.ActionLink(Global.Edit, "Edit", new { id = Model.Id }, new { @class = "button-blue" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n<div");

WriteLiteral(" class=\"tabbable\"");

WriteLiteral(">\r\n    <ul");

WriteLiteral(" class=\"nav nav-tabs\"");

WriteLiteral(" role=\"tablist\"");

WriteLiteral(">\r\n        <li");

WriteLiteral(" class=\"active\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_a\"");

WriteLiteral(" data-toggle=\"tab\"");

// The two tab links point through data-toggle="tab" at the tab_a and tab_b panes defined below.
// Those ids must stay in step with the pane ids.
WriteLiteral(">Informace</a></li>\r\n        <li");

WriteLiteral(" class=\"\"");

WriteLiteral("><a");

WriteLiteral(" href=\"#tab_b\"");

WriteLiteral(" data-toggle=\"tab\"");

WriteLiteral(">Prodejci</a></li>\r\n    </ul>\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"tab-content tab-content-box\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"tab-pane active\"");

WriteLiteral(" id=\"tab_a\"");

WriteLiteral(">\r\n        <h2>");


            
            #line 38 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
       // ConfigurationItem here is the alias declared in the using directives, so these labels
       // come from the LocalResources.Inventory resources and not from Global.
       Write(ConfigurationItem.New.Information);

            
            #line default
            #line hidden
WriteLiteral("</h2>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");


                                   
            #line 40 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
                                    Write(ConfigurationItem.New.Item);

            
            #line default
            #line hidden
WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");


            
            #line 42 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
           Write(Model.Name);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>Kategorie :</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");


            
            #line 46 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
           Write(Model.CategoryName);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>Výrobce</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");


            
            #line 50 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
           Write(Model.Producer);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" class=\"fieldValue\"");

WriteLiteral(">\r\n            <div><strong>");


                                   
            #line 54 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
                                    Write(ConfigurationItem.New.Description);

            
            #line default
            #line hidden
WriteLiteral(" :</strong></div>\r\n            <span>\r\n");

WriteLiteral("                ");


            
            #line 56 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
           Write(Model.Description);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </span>\r\n        </div>\r\n\r\n        <div");

WriteLiteral(" style=\"clear:left;\"");

WriteLiteral("></div>\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"tab-pane\"");

WriteLiteral(" id=\"tab_b\"");

WriteLiteral(">\r\n        <button");

WriteLiteral(" class=\"button-blue\"");

WriteLiteral(" id=\"AddNewRelationship\"");

WriteLiteral(">Přidat prodejce</button>\r\n        <div");

WriteLiteral(" id=\"relationships\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");


            
            #line 67 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
       // The partial renders the initial relationships list with the same model.
       // relaodRelationships later replaces the content of this div with the output of the
       // Relationships action, so both should produce matching markup.
       Write(Html.Partial("_Relationships", Model));

            
            #line default
            #line hidden
WriteLiteral("\r\n        </div>\r\n\r\n    </div>\r\n\r\n    <div");

// This block holds the form that the script turns into a jQuery UI dialog with autoOpen set to
// false. The ids vendors, price, year, month, description, vendorsValidation and priceValidation
// are read and reset by the dialog handlers.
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

WriteLiteral("></textarea>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n\r\n\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        var id = ");


                    
            #line 138 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
            // The Id is written unquoted into the script, so the global id variable holds the
            // product Id as a literal. Both the AJAX calls and the reload URL use it.
            Write(Model.Id);

            
            #line default
            #line hidden
// The click handlers are bound through #relationships with a child selector. They keep working
// after relaodRelationships swaps that div's content. Each handler reads the vendor data from the
// data- attributes of the clicked link's grandparent row. Delete posts idProduct and idVendor as
// JSON, then reloads the list on success or alerts the response text on error. Edit sets edit and
// element before calling setVendors, which needs both to keep the edited vendor among the options.
WriteLiteral(";\r\n    var edit = false;\r\n    var element = null;\r\n    $(document).ready(function () {\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false,\r\n            width: \"650px\"\r\n        });\r\n\r\n        $(\"#vendors\").select2();\r\n\r\n        $(\"#relationships\").on(\"click\", \".deleteItem\", function () {\r\n            var vendorId = $(this).parent().parent().data(\"vendorid\");\r\n            $.ajax({\r\n                url: RQ_URL + \"/Inventory/Products/DeleteRelationship\",\r\n                type: \"POST\",\r\n                data: JSON.stringify({\r\n                    idProduct: id,\r\n                    idVendor: vendorId,\r\n                }),\r\n                dataType: \"json\",\r\n                contentType: \"application/json; charset=utf-8\",\r\n                success : function () { relaodRelationships(); },\r\n                error: function (error) { alert(error.responseText); },\r\n            });\r\n        });\r\n\r\n        $(\"#relationships\").on(\"click\", \".editItem\", function () {\r\n            edit = true;\r\n            element = $(this).parent().parent();\r\n            initializePopUp();\r\n            setVendors();\r\n            $(\'#vendors\').val($(this).parent().parent().data(\"vendorid\")).trigger(\"change\");\r\n            $(\"#price\").val($(this).parent().parent().data(\"price\"));\r\n            $(\"#year\").val($(this).parent().parent().data(\"year\"));\r\n            $(\"#month\").val($(this).parent().parent().data(\"month\"));\r\n            $(\"#description\").val($(this).parent().parent().data(\"description\"));\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#AddNewRelationship\").click(function (e) {\r\n            edit = false;\r\n            e.preventDefault();\r\n            setVendors();\r\n            initializePopUp();\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n    });\r\n\r\n    function relaodRelationships()\r\n    {\r\n        $(\"#relationships\").empty();\r\n        $(\"#relationships\").html(\'<div class=\"loading-32\"></div>\');\r\n        $(\"#relationships\").load(\'");


                                               
            #line 198 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
                                    // Together with the following writes, this builds the reload
                                    // URL as the Relationships action path plus "/" plus the
                                    // product Id. For example, "/Inventory/Products/Relationships"
                                    // and Id 12 give "/Inventory/Products/Relationships/12".
                                    Write(Url.Action("Relationships"));

            
            #line default
            #line hidden
WriteLiteral("\' + \"/\" + \'");


                                        
            #line 198 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
                                                             Write(Model.Id);

            
            #line default
            #line hidden
WriteLiteral("\');\r\n    }\r\n\r\n    function initializePopUp()\r\n    {\r\n        $(\"#dialog-confirm\").dialog({\r\n            buttons: {\r\n                \"");


                // The resource text becomes the key of the first entry in the buttons object, so
                // it is both the button label and the name of its handler. The dialog's buttons
                // are replaced on every initializePopUp call.
                Write(Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral(@""": function () {
                    $(""#vendorsValidation"").css(""display"", ""none"");
                    $(""#priceValidation"").css(""display"", ""none"");
                    if ($(""#price"").val() == """" || $(""#price"").val() == undefined) {
                        $(""#priceValidation"").css(""display"", """");
                    }
                    else {
                        if ($(""#vendors"").val() == """" || $(""#vendors"").val() == undefined) {
                            $(""#vendorsValidation"").css(""display"", """");
                        }
                        else {
                            var oldVendor;
                            if (edit)
                            {
                                oldVendor = $(element).data(""vendorid"");
                                $(element).remove();
                            }
                            
                            $(""#relationships"").empty();
                            $(""#relationships"").html('<div class=""loading-32""></div>');
                            $.ajax({
                                url: RQ_URL + ""/Inventory/Products/AddOrUpdate"",
                                type: ""POST"",
                                data: JSON.stringify({
                                    idProduct: id,
                                    idVendor: $('#vendors').val(),
                                    price: $(""#price"").val().replace(""."", "",""),
                                    year: $(""#year"").val(),
                                    month: $(""#month"").val(),
                                    description: $(""#description"").val(),
                                    oldVendor: oldVendor
                                }),
                                dataType: ""json"",
                                contentType: ""application/json; charset=utf-8"",
                                success : function () { relaodRelationships(); },
                                error: function (error) { alert(error.responseText); },
                            });

                            //$(""#vendorsTable > tbody:last"").append(""<tr data-vendorid='"" + $('#vendors').val() + ""' data-price='"" + $(""#price"").val().replace(""."", "","") + ""' data-year='"" + $(""#year"").val() + ""' data-month='"" + $(""#month"").val() + ""' data-description='"" + $(""#description"").val() + ""' ><td>"" + $('#vendors :selected').text() + ""</td><td>"" + $(""#price"").val().replace(""."", "","") + ""</td><td>"" + $(""#year"").val() + ""/"" + $(""#month"").val() + ""</td><td>"" + $(""#description"").val() + ""</td><td><a href='javascript:void(0)' class='editItem'>"" + '");


                               Write(Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("' + \"</a> <a href='javascript:void(0)' class='deleteItem'>\" + '");


                                                                                                                                                                                                                                                         Write(Global.Delete);

            
            #line default
            #line hidden
// Clearing the fields and closing the dialog happens right after the AJAX call starts, not in its
// success callback. The dialog therefore closes whether or not the save later succeeds, and a
// failure only shows up as the alert.
WriteLiteral(@"' + ""</a></td></tr>"");
                            $(""#price"").val("""");
                            $(""#year"").val("""");
                            $(""#month"").val("""");
                            $(""#description"").val("""");
                            $(this).dialog(""close"");
                        }
                    }
                },
                """);


                // The resource text becomes the label and key of the second dialog button.
                Write(Global.NoBig);

            
            #line default
            #line hidden
// Cancel hides both validation messages, clears the price, warranty and description fields, and
// closes the dialog without any request. The vendor select is left as it is until setVendors
// rebuilds it next time.
WriteLiteral(@""": function () {
                    $(""#vendorsValidation"").css(""display"", ""none"");
                    $(""#priceValidation"").css(""display"", ""none"");
                    $(""#price"").val("""");
                    $(""#year"").val("""");
                    $(""#month"").val("""");
                    $(""#description"").val("""");
                    $(this).dialog(""close"");
                }
            }
        });
    }


    function setVendors()
    {
        $(""#vendors"").empty();
        $(""#vendors"").select2();
        $('#vendors').val(""-1"");
");

            
            #line 307 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
 // The loop runs on the server. It writes one append statement per vendor into the body of
 // setVendors, so the option list is fixed when the page renders. If Vendors is empty, the select
 // gets no options, and the Yes handler's vendor check fails.
 foreach(var item in Model.Vendors)
{
    
            
            #line default
            #line hidden
            
            #line 309 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
// Value and Text are passed through JavaScriptStringEncode before being placed inside
// single-quoted script strings. A quote in a vendor name therefore ends up escaped and cannot end
// the string early. Html.Raw keeps Write from HTML-encoding the finished statement.
Write(Html.Raw("$('#vendors').append($('<option>', {value: '" + HttpUtility.JavaScriptStringEncode(item.Value) + "', text: '" + HttpUtility.JavaScriptStringEncode(item.Text) + "'}));"));

            
            #line default
            #line hidden
            
            #line 310 "..\..\Areas\Inventory\Views\Products\Detail.cshtml"
                                                                                                                    
}

            
            #line default
            #line hidden
// Runs after the options are appended. It removes every option whose value matches the
// data-vendorid of a row in #vendorsTable, so a vendor already linked is not offered twice. The
// exception is the row being edited, whose vendor stays selectable when edit is true. Setting the
// value to "-1" afterwards leaves no selection unless such an option exists. val() then returns
// null, which the Yes handler's == undefined test treats as a missing vendor.
WriteLiteral(@"        $(""#vendorsTable > tbody:last > tr"").each(function (index, el) {
            var val = $(el).data(""vendorid"");
            if (edit && element.data(""vendorid"") == val) {

            }
            else {
                $('#vendors option[value=""' + val + '""]').remove();
            }
        });
        $('#vendors').val(""-1"");
    }
    </script>
");
        }
    }
}
#pragma warning restore 1591
