/*
 * Renders the inventory custom-field management page and the jQuery script that drives it. Execute
 * writes the markup in document order: a New button, a #tableOfFields region filled from the
 * _TableOfFields partial, a delete confirmation dialog, a type-chooser dialog, two hidden inputs
 * and an empty properties dialog, then the script. On the client, picking a field type or clicking
 * an edit link stores New or Edit in #hiddenFieldAction and loads a form into the properties
 * dialog. That dialog's OK button posts the field as JSON to the controller action named by the
 * stored value. A successful post reloads the table from PartialTableOfFields, and the script also
 * does this once when the page is ready.
 */
namespace ASP {
    using RequestorWebMVC;
    using System;
    using System.Web.Mvc.Html;
    
    /// <summary>
    /// The model is a list of InventoryField. Execute never reads it directly; it reaches the page
    /// only through the _TableOfFields partial, which receives this view's model because
    /// Html.Partial is called without one.
    /// </summary>
    public class _Page_Areas_Inventory_Views_CustomFieldsManager_Index_cshtml : System.Web.Mvc.WebViewPage<System.Collections.Generic.IList<Requestor.Domain.Model.Entities.InventoryField>> {
        
        public _Page_Areas_Inventory_Views_CustomFieldsManager_Index_cshtml()  {
        }
        
        /// <summary>
        /// Casts the request's HttpApplication to global_asax. The cast throws InvalidCastException
        /// if the running application object is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public override void Execute() {
            
            #line 1 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
  
    // Set before any output, so that a layout page, which runs after this view if one is used, can
    // read the localized title from the shared ViewBag.
    ViewBag.Title = LocalResources.Inventory.CustomFieldsManager.Index.Title;

            
            #line default
            #line hidden
            string versionQueryString = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;
            // The href only keeps the link from navigating. The script's #aNewField click handler
            // opens the type-chooser dialog.
            WriteLiteral("\r\n<p>\r\n    <a");
            
            #line 6 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" id=\"aNewField\"");
            
            #line default
            #line hidden
            WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line 6 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                               WriteLiteral(" class=\"button-orange\"");
            
            #line default
            #line hidden
            WriteLiteral(">");
            
            #line 6 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                            // Write HTML-encodes the resource string, while
                                                                                                            // WriteLiteral emits its text unchanged. The same
                                                                                                            // split holds for every Write and WriteLiteral
                                                                                                            // below.
                                                                                                            Write(LocalResources.Inventory.CustomFieldsManager.Index.New);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n</p>\r\n<div>\r\n         <div");
            
            #line 8 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     // The script treats #tableOfFields as a replaceable region, because
                     // ReloadTableOfFields swaps its contents. For that reason the edit and delete
                     // handlers are delegated from this div instead of being bound to the links
                     // themselves.
                     WriteLiteral(" id=\"tableOfFields\"");
            
            #line default
            #line hidden
            WriteLiteral(">\r\n");
            WriteLiteral("            ");
            
            #line 9 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
       // The table rendered here on the server is shown first. Once the document is ready, the
       // script reloads it from PartialTableOfFields and replaces this markup.
       Write(Html.Partial("_TableOfFields"));
            
            #line default
            #line hidden
            WriteLiteral("\r\n        </div>\r\n</div>\r\n<div");
            
            #line 12 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                 // Holds the delete confirmation. It stays hidden because the script creates it as
                 // a dialog with autoOpen false, and its Yes/No buttons are set again on each
                 // delete click.
                 WriteLiteral(" id=\"dialog-confirm\"");
            
            #line default
            #line hidden
            // The integers are source offsets used only for instrumentation and don't change the
            // output. False marks the value as non-literal, so the localized title is HTML-encoded
            // into the attribute.
            WriteAttribute("title", Tuple.Create(" title=\"", 507), Tuple.Create("\"", 578)
, Tuple.Create(Tuple.Create("", 515), Tuple.Create<System.Object, System.Int32>(LocalResources.Inventory.CustomFieldsManager.Index.DeleteField
, 515), false)
);
            WriteLiteral(">\r\n    <p><span");
            
            #line 13 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"ui-icon ui-icon-alert\"");
            
            #line default
            #line hidden
            WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");
            WriteLiteral("></span>");
            
            #line 13 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                                                     Write(LocalResources.Inventory.CustomFieldsManager.Index.ThisFieldWillBeDeleted);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n</div>\r\n\r\n<div");
            
            #line 16 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                 // Type chooser. The script reads each link's data-field-type, copies it into
                 // #hiddenFieldType and sends it as the only data item, fieldType, when loading
                 // FieldTypeForm.
                 WriteLiteral(" id=\"dialogNewField\"");
            
            #line default
            #line hidden
            WriteLiteral(" class=\"field-type-holder\"");
            
            #line 16 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                        WriteAttribute("title", Tuple.Create(" title=\"", 813), Tuple.Create("\"", 894)
, Tuple.Create(Tuple.Create("", 821), Tuple.Create<System.Object, System.Int32>(LocalResources.Inventory.CustomFieldsManager.New.ChooseTheTypeOfTheField
, 821), false)
);
            WriteLiteral(">\r\n    <div");
            
            #line 17 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-dropdownlist\"");
            WriteLiteral(">\r\n        <a");
            
            #line 18 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            // jQuery's .data turns this numeric string into a number before it is sent. The link
            // text and the description beside it are only shown to the user.
            WriteLiteral(" data-field-type=\"5\"");
            WriteLiteral(">");
            
            #line 18 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                Write(LocalResources.Inventory.InventoryAdministration.NewInventoryCategory.Dropdown);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 19 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.DropDownList_description);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n    <div");
            
            #line 21 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-text\"");
            WriteLiteral(">\r\n        <a");
            
            #line 22 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            WriteLiteral(" data-field-type=\"1\"");
            WriteLiteral(">");
            
            #line 22 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                 Write(LocalResources.Inventory.InventoryAdministration.NewInventoryCategory.TextInput);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 23 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.Text_description);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n    <div");
            
            #line 25 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-multilinetext\"");
            WriteLiteral(">\r\n        <a");
            
            #line 26 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            WriteLiteral(" data-field-type=\"8\"");
            WriteLiteral(">");
            
            #line 26 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                 Write(GlobalResources.CustomFields.MultiLineText);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 27 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.MultiLineText_description);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n    <div");
            
            #line 29 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-numeric\"");
            WriteLiteral(">\r\n        <a");
            
            #line 30 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            WriteLiteral(" data-field-type=\"2\"");
            WriteLiteral(">");
            
            #line 30 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                 Write(LocalResources.Inventory.InventoryAdministration.NewInventoryCategory.NumberInput);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 31 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.Numeric_description);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n    <div");
            
            #line 33 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-decimal\"");
            WriteLiteral(">\r\n        <a");
            
            #line 34 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            WriteLiteral(" data-field-type=\"6\"");
            WriteLiteral(">");
            
            #line 34 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                 Write(GlobalResources.CustomFields.Decimal);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 35 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.Decimal_decsription);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n    <div");
            
            #line 37 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-checkbox\"");
            WriteLiteral(">\r\n        <a");
            
            #line 38 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            WriteLiteral(" data-field-type=\"3\"");
            WriteLiteral(">");
            
            #line 38 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                 Write(LocalResources.Inventory.InventoryAdministration.NewInventoryCategory.Checkbox);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 39 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.Checkbox_description);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n    <div");
            
            #line 41 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                     WriteLiteral(" class=\"field-checkboxlist\"");
            WriteLiteral(">\r\n        <a");
            
            #line 42 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                    WriteLiteral(" href=\"javascript:void(0);\"");
            
            #line default
            #line hidden
            WriteLiteral(" data-field-type=\"7\"");
            WriteLiteral(">");
            
            #line 42 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                                                                                 Write(GlobalResources.CustomFields.CheckboxList);
            
            #line default
            #line hidden
            WriteLiteral("</a>\r\n        <p>");
            
            #line 43 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      Write(LocalResources.CustomFields.Add.CheckboxList_description);
            
            #line default
            #line hidden
            WriteLiteral("</p>\r\n    </div>\r\n</div>\r\n\r\n\r\n<input");
            
            #line 47 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      // Holds 'New' or 'Edit', set by the script before the properties form is loaded. The OK
      // handler appends this value to the CustomFieldsManager URL, so it decides which action
      // receives the POST.
      WriteLiteral(" id=\"hiddenFieldAction\"");
            
            #line default
            #line hidden
            WriteLiteral(" type=\"hidden\"");
            WriteLiteral(" />\r\n<input");
            
            #line 48 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
      // Receives the chosen data-field-type when a new field is started. The OK handler's JSON
      // takes Type from the #Type element of the loaded form, not from this input.
      WriteLiteral(" id=\"hiddenFieldType\"");
            
            #line default
            #line hidden
            WriteLiteral(" type=\"hidden\"");
            WriteLiteral(" />\r\n\r\n<div");
            
            #line 50 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
 // Starts empty and is filled by .load for both New and Edit, so every handler for its inner
 // controls (#aItemAdd, #listboxItems and the rest) is delegated from this div. Options added on
 // the client get value 0, the trimmed text in data-title and the checkbox state in data-checked.
 // Checked options display ' [X]', so 'Red' checked shows 'Red [X]'. Update writes through .data,
 // which the OK handler also reads, so edited titles are posted even though the attributes stay
 // unchanged.
 WriteLiteral(" id=\"dialogFieldProperties\"");
            
            #line default
            #line hidden
            WriteAttribute("title", Tuple.Create(" title=\"", 2753), Tuple.Create("\"", 2826)
, Tuple.Create(Tuple.Create("", 2761), Tuple.Create<System.Object, System.Int32>(LocalResources.Inventory.CustomFieldsManager.New.FieldProperties
, 2761), false)
);
            WriteLiteral(">\r\n</div>\r\n\r\n<script");
            
            #line 53 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
          WriteLiteral(" type=\"text/javascript\"");
            // The chooser and confirm dialogs are created with autoOpen false, so they stay hidden
            // until a click. An edit link passes its data-field-index to
            // PartialEditFieldProperties, and because .load is given a data object, jQuery sends
            // it as a POST. A loading spinner is shown first. Closing and reopening the dialog
            // after the load recenters it for the new content size.
            WriteLiteral(">\r\n    $(document).ready(function () {\r\n        $(\"#dialogNewField\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n        });\r\n\r\n        $(\'#aNewField\').click(function () {\r\n            $(\"#dialogNewField\").dialog(\'open\');\r\n        });\r\n\r\n        $(\"#dialog-confirm\").dialog({\r\n            autoOpen: false,\r\n            modal: true,\r\n            resizable: false\r\n        });\r\n\r\n        $(\"#tableOfFields\").on(\'click\', \'a.edit-field\', function () { //dynamically created elements - needs .on instead of .click event\r\n\r\n            $(\"#dialogFieldProperties\").html(\'<div class=\"loading-32\"></div>\');\r\n            $(\"#dialogFieldProperties\").dialog(\'open\');\r\n\r\n            $(\"#hiddenFieldAction\").val(\'Edit\');\r\n            $(\"#dialogFieldProperties\").load(RQ_URL + \"/Inventory/CustomFieldsManager/PartialEditFieldProperties\", { index: $(this).data(\"field-index\") }, function () {\r\n                $(\"#dialogFieldProperties\").dialog(\'close\');\r\n                $(\"#dialogFieldProperties\").dialog(\'open\'); //recenter\r\n            });\r\n        });\r\n\r\n        $(\"#dialogNewField a\").click(function () {\r\n            $(\"#dialogNewField\").dialog(\'close\');\r\n            $(\"#dialogFieldProperties\").html(\'<div class=\"loading-32\"></div>\');\r\n            $(\"#dialogFieldProperties\").dialog(\'open\');\r\n\r\n            var fieldType = $(this).data(\'field-type\');\r\n            $(\"#hiddenFieldAction\").val(\'New\');\r\n            $(\"#hiddenFieldType\").val(fieldType);\r\n            $(\"#dialogFieldProperties\").load(\'");
            
            #line 98 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                                       // Url.Action with only an action name resolves against the
                                       // current controller and route. The resulting path is
                                       // written into a single-quoted script string.
                                       Write(Url.Action("FieldTypeForm"));
            
            #line default
            #line hidden
            // The .deleteLink click is delegated through #tableOfFields, so links from a reloaded
            // table are handled too. The
            // confirm dialog's buttons are replaced on every click, so Yes always goes to the link
            // just clicked. Navigation, not AJAX, performs the delete.
            WriteLiteral("\', { fieldType: fieldType }, function () {\r\n                $(\"#dialogFieldProperties\").dialog(\'close\');\r\n                $(\"#dialogFieldProperties\").dialog(\'open\'); //recenter\r\n            });\r\n        });\r\n\r\n        $(\"#tableOfFields\").on(\'click\', \'.deleteLink\', function (e) {\r\n            e.preventDefault();\r\n            var targetUrl = $(this).attr(\"href\");\r\n\r\n            $(\"#dialog-confirm\").dialog({\r\n                buttons: {\r\n                    \"");
            
            #line 109 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                 // The localized text becomes the property name in jQuery UI's buttons object, so
                 // it is the caption of the button that navigates to the delete link.
                 Write(GlobalResources.Global.YesBig);
            
            #line default
            #line hidden
            WriteLiteral("\": function () {\r\n                        window.location.href = targetUrl;\r\n                    },\r\n                    \"");
            
            #line 112 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                // Caption for the button that only closes the dialog. The link's navigation stays
                // cancelled by preventDefault.
                Write(GlobalResources.Global.NoBig);
            
            #line default
            #line hidden
            // The OK handler hides earlier errors, then requires a title and, when #hiddenType is
            // RegularExpression, an expression. Otherwise it builds Values from the listbox
            // options in their current order: Index counts from 0, Id is parseInt of the value (0
            // for options added here), and DefaultValueBoolean comes from data-checked. For
            // example, options A, B after moving B up are posted as B with Index 0 and A with
            // Index 1. The dialog closes at once without waiting for the reply; success reloads
            // the table, and failure alerts the server's responseText.
            WriteLiteral("\": function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            });\r\n\r\n            $(\"#dialog-confirm\").dialog(\"open\");\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").dialog({\r\n            autoOpen: false,\r\n            resizable: false,\r\n            width: \"auto\",\r\n            height: \"auto\",\r\n            modal: true,\r\n            buttons: [\r\n                {\r\n                    text: Localization_Ok,\r\n                    click: function () {\r\n\r\n                        $(\"#dialogFieldProperties #tbTitle\").next(\'.valid-error\').hide();\r\n                        $(\"#dialogFieldProperties #tbRegularExpression\").next(\'.valid-error\').hide();\r\n\r\n                        if ($(\"#dialogFieldProperties #tbTitle\").val() == \"\") {\r\n                            $(\"#dialogFieldProperties #tbTitle\").next(\'.valid-error\').show();\r\n                        }\r\n                        else if ($(\"#dialogFieldProperties #hiddenType\").val() == \'RegularExpression\' && $(\"#dialogFieldProperties #tbRegularExpression\").val() == \"\") {\r\n                            $(\"#dialogFieldProperties #tbRegularExpression\").next(\'.valid-error\').show();\r\n                        }\r\n                        else {\r\n                            var arr = new Array;\r\n                            var i = 0;\r\n                            $(\"#dialogFieldProperties #listboxItems option\").each(function () {\r\n                                arr.push({ Id: parseInt($(this).val()), Title: $(this).data(\'title\'), DefaultValueBoolean: $(this).data(\'checked\'), Index: i++ });\r\n                            })\r\n\r\n                            $.ajax({\r\n                                url: RQ_URL + \"/Inventory/CustomFieldsManager/\" + $(\"#hiddenFieldAction\").val(),\r\n                                type: \"POST\",\r\n                                data: JSON.stringify({\r\n                                    Type: $(\"#dialogFieldProperties #Type\").val(),\r\n                                    Id:$(\"#dialogFieldProperties #Id\").val(),\r\n                                    Name: $(\"#dialogFieldProperties #Name\").val(),\r\n                                    Description: $(\"#dialogFieldProperties #Description\").val(),\r\n                                    //RequiredWhenFinished: $(\"#dialogFieldProperties #cbRequiredWhenFinished\").is(\':checked\'),\r\n                                    //PlaceHolderText: $(\"#dialogFieldProperties #tbPlaceHolderText\").val(),\r\n                                    //RegularExpression: $(\"#dialogFieldProperties #tbRegularExpression\").val(),\r\n                                    //AddPleaseSelect: $(\"#dialogFieldProperties #cbAddPleaseSelect\").is(\':checked\'),\r\n                                    Values: arr,\r\n                                }),\r\n                                dataType: \"json\",\r\n                                contentType: \"application/json; charset=utf-8\",\r\n                                success: function () { ReloadTableOfFields(); },\r\n                                error: function (error) { alert(error.responseText); },\r\n                            });\r\n\r\n                            $(this).dialog(\"close\");\r\n                        }\r\n                    }\r\n                },\r\n                {\r\n                    text: Localization_Cancel,\r\n                    click: function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            ]\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'click\', \'#aItemAdd\', function () {\r\n            var title = $(\"#tbItemText\").val().trim();\r\n            var checked = $(\"#cbItemChecked\").is(\":checked\");\r\n\r\n            if (title != \'\') {\r\n                var text = title;\r\n\r\n                if (checked) {\r\n                    text += \" [X]\";\r\n                }\r\n\r\n                $(\"#listboxItems\").append($(\"<option/>\", { value: 0, text: text, \"data-title\": title, \"data-checked\": checked }));\r\n                $(\"#tbItemText\").val(\'\');\r\n                $(\"#cbItemChecked\").prop(\"checked\", false);\r\n            }\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'click\', \'#aItemDelete\', function () {\r\n            $(\"#listboxItems option:selected\").remove();\r\n            $(\"#aItemUpdate\").attr(\"disabled\", \"disabled\");\r\n            $(\"#aItemMoveUp\").attr(\"disabled\", \"disabled\");\r\n            $(\"#aItemMoveDown\").attr(\"disabled\", \"disabled\");\r\n            $(\"#aItemDelete\").attr(\"disabled\", \"disabled\");\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'click\', \'#aItemMoveUp\', function () {\r\n            $(\"#listboxItems option:selected\").each(function () {\r\n                var listItem = $(this);\r\n                var listItemIndex = $(\"#listboxItems option\").index(listItem);\r\n                if (listItemIndex > 0) {\r\n                    listItem.insertBefore(listItem.prev());\r\n                }\r\n            });\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'click\', \'#aItemMoveDown\', function () {\r\n            var itemsCount = $(\"#listboxItems option\").length;\r\n            $($(\"#listboxItems option:selected\").get().reverse()).each(function () {\r\n                var listItem = $(this);\r\n                var listItemIndex = $(\"#listboxItems option\").index(listItem);\r\n                if (listItemIndex < itemsCount) {\r\n                    listItem.insertAfter(listItem.next());\r\n                }\r\n            });\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'click\', \'#aItemUpdate\', function () {\r\n            var title = $(\"#tbItemText\").val().trim();\r\n            var checked = $(\"#cbItemChecked\").is(\":checked\");\r\n\r\n            if (title != \'\') {\r\n                var text = title;\r\n\r\n                if (checked) {\r\n                    text += \" [X]\";\r\n                }\r\n\r\n                var item = $(\"#listboxItems :selected\");\r\n                item.text(text);\r\n                item.data(\'title\', title);\r\n                item.data(\'checked\', checked);\r\n\r\n                $(\"#tbItemText\").val(title); //if trimmed\r\n            }\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'change\', \'#listboxItems\', function () {\r\n            var item = $(\"#listboxItems :selected\");\r\n            var title = item.data(\'title\');\r\n            var checked = item.data(\'checked\');\r\n\r\n            $(\"#tbItemText\").val(title);\r\n            $(\"#cbItemChecked\").prop(\"checked\", checked);\r\n\r\n            $(\"#aItemUpdate\").removeAttr(\"disabled\", \"disabled\");\r\n            $(\"#aItemMoveUp\").removeAttr(\"disabled\", \"disabled\");\r\n            $(\"#aItemMoveDown\").removeAttr(\"disabled\", \"disabled\");\r\n            $(\"#aItemDelete\").removeAttr(\"disabled\", \"disabled\");\r\n        });\r\n\r\n        $(\"#dialogFieldProperties\").on(\'input\', \'#tbItemText\', function () {\r\n            if ($(this).val() == \'\') {\r\n                $(\"#aItemAdd\").attr(\"disabled\", \"disabled\");\r\n            }\r\n            else {\r\n                $(\"#aItemAdd\").removeAttr(\"disabled\");\r\n            }\r\n        });\r\n        ReloadTableOfFields();\r\n    });\r\n\r\n    function ReloadTableOfFields() {\r\n        $(\"#tableOfFields\").load(\'");
            
            #line 256 "..\..\Areas\Inventory\Views\CustomFieldsManager\Index.cshtml"
                            // Without a data argument, .load issues a GET and replaces the inner
                            // HTML of #tableOfFields with the partial's response. The function is
                            // declared at script top level, so both the ready handler and the OK
                            // handler's success callback can call it.
                            Write(Url.Action("PartialTableOfFields"));
            
            #line default
            #line hidden
            WriteLiteral("\');\r\n    }\r\n        </script>");
        }
    }
}
