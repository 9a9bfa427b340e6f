/*
 * Renders the admin detail page for one user group as HTML with an embedded jQuery script. Execute
 * writes hidden fields, header, tabs, two dialog pairs and finally the script, and the script
 * finds that markup by fixed element ids, so ids in the markup and the script must change
 * together. The tab area is empty when rendered and is filled in the browser by LoadTab, which
 * loads a partial chosen by tab target and group id. Both dialogs post changes to the AdUserGroups
 * controller. On success each shows a confirmation whose Close button reloads the page, so the
 * header and hidden fields show the new state only after that reload.
 */
using System;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.WebPages;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Extensions;

namespace ASP
{
    /// <summary>
    /// Detail page of a user group with its members, nested groups, type setup and automatic role settings.
    /// </summary>
    public class _Page_Areas_Admin_Views_AdUserGroups_AdUserGroupDetail_cshtml : WebViewPage<AdUserGroupDetailModel>
    {
        /// <summary>
        /// The call order matters. The script must come last because its trailing dialog setups run
        /// as soon as the script is parsed, not on document ready, and they need the dialog divs to
        /// be in the DOM already.
        /// </summary>
        public override void Execute()
        {
            WriteLiteral("\r\n");
            // Registers the "head" section with only a line break, so a layout that renders that
            // section gets no extra content from this page.
            DefineSection("head", () =>
            {
                WriteLiteral("\r\n");
            });
            WriteLiteral("\r\n");

            // Sets the title in ViewBag before any markup is written, so it is in place when the
            // layout reads it.
            ViewBag.Title = LocalResources.Administration.AdUserGroups.AdUserGroupDetail.PageTitle;

            WriteLiteral("\r\n\r\n");
            WriteHiddenFields();
            WriteHeader();
            WriteTabs();
            WriteSetupTypeDialogs();
            WriteAutomaticRoleSettingsDialogs();
            WriteScript();
        }

        /// <summary>
        /// Writes the hidden fields read by the page scripts.
        /// </summary>
        private void WriteHiddenFields()
        {
            // These ids are the link from server state to the script. hiddenId supplies the id
            // posted by both dialogs, and the other fields give the starting values for the
            // dialogs each time they open.
            Write(Html.HiddenFor(m => m.Id, new { id = "hiddenId" }));
            WriteLiteral("\r\n");
            // intType is rendered as a number string. ShowSetupAdUserGroupType matches only '0',
            // '1' and '2' against it, so any other value leaves the radio selection as it was.
            Write(Html.HiddenFor(m => m.intType, new { id = "hiddenType" }));
            WriteLiteral("\r\n");
            // The script copies this value into ddlRoles only when it is non-empty. An empty
            // default role leaves the dropdown at the selection it was rendered with.
            Write(Html.HiddenFor(m => m.DefaultRole, new { id = "hiddenDefaultRole" }));
            WriteLiteral("\r\n");
            // HiddenFor writes booleans as "True" or "False". The click handler lowercases the
            // value and compares it with 'true', so "True" ticks the checkbox and "False" clears
            // it.
            Write(Html.HiddenFor(m => m.SetDefaultRoleForUsersWithoutRole, new { id = "hiddenSetDefaultRoleForUsersWithoutRole" }));
            WriteLiteral("\r\n");
            Write(Html.HiddenFor(m => m.RepairRoles, new { id = "hiddenRepairRoles" }));
        }

        /// <summary>
        /// Writes the group type link, the type icon, the group name and the errors count.
        /// </summary>
        private void WriteHeader()
        {
            // The link calls SetupAdUserGroupType, a global function defined in the page script,
            // which opens the type dialog preset to the current type.
            WriteLiteral("\r\n\r\n<p>\r\n    <div class=\"right margin-bottom\">\r\n        <span><i class=\"fad fa-users-class\" aria-hidden='true'></i> <a data-toggle='tooltip' href='javascript:SetupAdUserGroupType();'> ");
            Write(Model.Type.GetDisplayName());
            WriteLiteral("</a></span>\r\n");

            // The settings button is rendered only for typed groups. For NotSpecified the script's
            // click binding on #aAutomaticRoleSettings matches no element, and the settings dialog
            // cannot be opened.
            if (Model.Type != AdUserGroupTypeEnum.NotSpecified)
            {
                WriteLiteral("            <a id=\"aAutomaticRoleSettings\" href=\"javascript:void(0);\" class=\"btn btn-default\"><i class=\"fa fa-cog\" aria-hidden=\"true\"></i></a>\r\n");
            }

            WriteLiteral("    </div>\r\n\r\n    <div style=\"display:inline;\" class=\"margin-bottom\">\r\n");

            // Writes exactly one icon for each of the three listed types. A type value outside
            // these cases writes no icon, and the name still follows.
            switch (Model.Type)
            {
                case AdUserGroupTypeEnum.OperatorGroup:
                    WriteTypeIcon(AdUserGroupTypeEnum.OperatorGroup, "fad fa-user-headset fa-2x");
                    break;
                case AdUserGroupTypeEnum.InternalGroup:
                    WriteTypeIcon(AdUserGroupTypeEnum.InternalGroup, "fa fa-user fa-2x");
                    break;
                case AdUserGroupTypeEnum.NotSpecified:
                    WriteTypeIcon(AdUserGroupTypeEnum.NotSpecified, "fa fa-question-circle fa-2x");
                    break;
            }

            WriteLiteral("\r\n        <h2 style=\"display:inline;margin-right:15px;\">");
            Write(Model.Name);
            WriteLiteral("</h2>\r\n\r\n");

            // The error summary appears only for typed groups. Its style depends on the count:
            // ErrorsCount 3 gives the warning span "… 3", and 0 gives the success span "… 0".
            if (Model.Type != AdUserGroupTypeEnum.NotSpecified)
            {
                if (Model.ErrorsCount > 0)
                {
                    // Each branch opens the span with its own style and icon. The shared label and
                    // count that follow are closed by the single </span> written after the count.
                    WriteLiteral("                <span class=\"valid-error\"><i class=\"fa fa-exclamation-triangle\" aria-hidden=\"true\"></i> ");
                }
                else
                {
                    WriteLiteral("                <span class=\"valid-success\"><i class=\"fa fa-check-square\" aria-hidden=\"true\"></i> ");
                }

                Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.ErrorsCountInfo);
                WriteLiteral(" ");
                Write(Model.ErrorsCount);
                WriteLiteral("</span>\r\n");
            }

            WriteLiteral("    </div>\r\n</p>\r\n\r\n<div class=\"clear\"></div>\r\n\r\n");
        }

        /// <summary>
        /// Writes the icon of the group type with its display name as title.
        /// </summary>
        private void WriteTypeIcon(AdUserGroupTypeEnum type, string iconClass)
        {
            // The type's display name goes through WriteTitleAttribute, so it is encoded into the
            // title attribute.
            WriteLiteral("                    <span");
            WriteTitleAttribute(type.GetDisplayName());
            // iconClass goes into the markup as given, not encoded, which is why the callers pass
            // fixed class strings.
            WriteLiteral("><i class=\"" + iconClass + "\" aria-hidden=\"true\"></i></span>\r\n");
        }

        /// <summary>
        /// Writes the users and nested groups tabs.
        /// </summary>
        private void WriteTabs()
        {
            // The tab strip is rendered only when nested groups exist. Otherwise only the content
            // container is written, and the script loads the users partial into it directly.
            WriteLiteral("<!-- Nav tabs -->\r\n<div id=\"group-tabs\">\r\n");

            if (Model.NestedGroupsCount > 0)
            {
                // Each data-target value becomes a path segment in LoadTab's URL,
                // /Admin/AdUserGroups/{target}/{Id}. The users tab is marked active so the
                // script's initial load picks it unless the query string selects the other tab.
                WriteLiteral("        <ul class=\"nav nav-tabs\" role=\"tablist\">\r\n"
                    + "            <li role=\"presentation\" class=\"active\"><a href=\"javascript:void(0);\" role=\"tab\" data-toggle=\"tab\" data-target=\"PartialUsers\"><i class=\"fa fa-user\" aria-hidden=\"true\"></i> ");
                Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.UsersTab);
                WriteLiteral("</a></li>\r\n"
                    + "            <li role=\"presentation\"><a href=\"javascript:void(0);\" role=\"tab\" data-toggle=\"tab\" data-target=\"PartialNestedGroups\"><i class=\"fas fa-folders\" aria-hidden=\"true\"></i> ");
                Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.NestedGroupsTab);
                WriteLiteral(" <span id=\"eventscount\" class=\"badge badge-user\">");
                Write(Model.NestedGroupsCount);
                WriteLiteral("</span></a></li>\r\n        </ul>\r\n");
            }

            // The container is empty when the page is rendered. LoadTab replaces its content with
            // a loading spinner and then with the loaded partial.
            WriteLiteral("    <div id=\"group-tab-content\" class=\"tab-content margin-top-big\">\r\n    </div>\r\n</div>\r\n\r\n");
        }

        /// <summary>
        /// Writes the dialog for setting the group type and its success dialog.
        /// </summary>
        private void WriteSetupTypeDialogs()
        {
            // The hidden class keeps the markup out of view until the script turns it into a
            // jQuery UI dialog.
            WriteLiteral("<div id=\"dialogSetupAdUserGroupType\" class=\"hidden\"");
            WriteTitleAttribute(LocalResources.Administration.AdUserGroups.Index.DialogSetupAdUserGroupTypeTitle);
            WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n");

            // All three radios share the name AdUserGrouType, and the script reads the checked one
            // by that name. The value "0", "1" or "2" is posted as the new type, and "0" is
            // rendered checked.
            WriteTypeOption(Html.RadioButton("AdUserGrouType", "0", true, new { id = "RbTypeNotSpecified" }),
                LocalResources.Administration.AdUserGroups.Index.TypeNotSpecified,
                LocalResources.Administration.AdUserGroups.Index.TypeNotSpecifiedInfo);
            WriteTypeOption(Html.RadioButton("AdUserGrouType", "1", new { id = "RbTypeOperator" }),
                LocalResources.Administration.AdUserGroups.Index.TypeOperatorGroup,
                LocalResources.Administration.AdUserGroups.Index.TypeOperatorGroupInfo);
            WriteTypeOption(Html.RadioButton("AdUserGrouType", "2", new { id = "RbTypeInternal" }),
                LocalResources.Administration.AdUserGroups.Index.TypeInternalGroup,
                LocalResources.Administration.AdUserGroups.Index.TypeInternalGroupInfo);

            // The success dialog holds placeholders (lbType, divErrors, spanErrors, spanOk,
            // lbErrorsCount) that ShowAdUserGroupTypeSetupSuccess fills or toggles from the post
            // result before opening it.
            WriteLiteral("    </form>\r\n</div>\r\n\r\n<div id=\"dialogSetupAdUserGroupTypeSuccess\" class=\"hidden\"");
            WriteTitleAttribute(LocalResources.Administration.AdUserGroups.Index.DialogSetupAdUserGroupTypeTitle);
            WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n");
            WriteSuccessRow(LocalResources.Administration.AdUserGroups.Index.TypeChangedSuccess);
            WriteLiteral("        <div class=\"form-group\">\r\n"
                + "            <div class=\"col-md-offset-1 col-sm-11 form-control-static\">\r\n"
                + "                <i class='fad fa-users-class' aria-hidden='true'></i> <span id=\"lbType\"></span>\r\n"
                + "            </div>\r\n"
                + "        </div>\r\n"
                + "        <div id=\"divErrors\" class=\"form-group\">\r\n"
                + "            <div class=\"col-md-offset-1 col-sm-11 form-control-static\">\r\n"
                + "                <span id=\"spanErrors\" class=\"valid-error\"><i class=\"fa fa-exclamation-triangle\" aria-hidden=\"true\"></i> ");
            Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.ErrorsCountInfo);
            WriteLiteral(" <span id=\"lbErrorsCount\"></span></span>\r\n"
                + "                <span id=\"spanOk\" class=\"valid-success\"><i class=\"fa fa-check-square\" aria-hidden=\"true\"></i> ");
            Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.ErrorsCountInfo);
            // spanOk carries a fixed 0 because the script shows it only when the returned
            // errorsCount is 0. In every other case spanErrors is shown with the real count.
            WriteLiteral(" 0</span>\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n");
        }

        /// <summary>
        /// Writes one option of the group type dialog.
        /// </summary>
        private void WriteTypeOption(MvcHtmlString radioButton, string text, string info)
        {
            WriteLiteral("        <div class=\"form-group\">\r\n"
                + "            <div class=\"col-md-offset-1 col-sm-11 radio\">\r\n"
                + "                <label>");
            // The radio is an MvcHtmlString, so Write outputs it as markup. The plain text and
            // info strings are HTML-encoded by Write.
            Write(radioButton);
            WriteLiteral(" ");
            Write(text);
            WriteLiteral("</label>\r\n"
                + "                <div class=\"help-block\">\r\n"
                + "                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i> ");
            Write(info);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
        }

        /// <summary>
        /// Writes the row with the success icon and message.
        /// </summary>
        private void WriteSuccessRow(string message)
        {
            // The message is written through Write and therefore encoded. Both success dialogs use
            // this row above their own detail line.
            WriteLiteral("        <div class=\"form-group\">\r\n"
                + "            <label class=\"col-md-1 control-label\">\r\n"
                + "                <span class=\"valid-success\"><i class=\"fa fa-check-circle-o fa-2x\" aria-hidden=\"true\"></i></span>\r\n"
                + "            </label>\r\n"
                + "            <div class=\"col-md-11\">\r\n"
                + "                <p class=\"form-control-static\"><span class=\"valid-success\">");
            Write(message);
            WriteLiteral("</span></p>\r\n            </div>\r\n        </div>\r\n");
        }

        /// <summary>
        /// Writes the dialog for the automatic role settings and its success dialog.
        /// </summary>
        private void WriteAutomaticRoleSettingsDialogs()
        {
            WriteLiteral("<div id=\"dialogAutomaticRoleSettings\" class=\"hidden\"");
            WriteTitleAttribute(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.DialogAdUserGroupSettingsTitle);
            WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n");

            // CheckBoxFor also renders a hidden false input. The ids
            // cbSetDefaultRoleForUsersWithoutRole and cbRepairRoles are what the script reads on
            // save and resets on open, so the rendered checked state matters only until the first
            // open.
            WriteSettingsOption(Html.CheckBoxFor(m => m.SetDefaultRoleForUsersWithoutRole, new { id = "cbSetDefaultRoleForUsersWithoutRole" }),
                LocalResources.Administration.AdUserGroups.AdUserGroupDetail.SetRoleAutomatically,
                LocalResources.Administration.AdUserGroups.AdUserGroupDetail.SetRoleAutomaticallyInfo);
            WriteSettingsOption(Html.CheckBoxFor(m => m.RepairRoles, new { id = "cbRepairRoles" }),
                LocalResources.Administration.AdUserGroups.AdUserGroupDetail.RepairRoles,
                LocalResources.Administration.AdUserGroups.AdUserGroupDetail.RepairRolesInfo);

            WriteLiteral("        <div class=\"form-group\">\r\n"
                + "            <label class=\"col-md-2 control-label\">\r\n"
                + "                <span>");
            Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.DefaultRole);
            WriteLiteral("</span>\r\n            </label>\r\n            <div class=\"col-sm-10\">\r\n                ");
            // Binds the dropdown to DefaultRole with Model.Roles as its options. The id ddlRoles
            // lets the script set the value on open and read it on save.
            Write(DropDownListSelect2HtmlHelper.DropDownListSelect2For(Html, m => m.DefaultRole, Model.Roles,
                new { id = "ddlRoles", @class = "form-control", style = "width:100%;" },
                true, false, false, false, null, null));
            WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n");

            WriteLiteral("<div id=\"dialogAutomaticRoleSettingsSuccess\" class=\"hidden\"");
            WriteTitleAttribute(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.DialogAdUserGroupSettingsTitle);
            WriteLiteral(">\r\n    <form class=\"form-horizontal\">\r\n");
            // The detail line holds lbCount, which ShowAutomaticRoleSettingsSuccess fills with
            // CountOfSetAndRepairedUsers from the save response.
            WriteSuccessRow(GlobalResources.Global.SuccessfullySaved);
            WriteLiteral("        <div class=\"form-group\">\r\n"
                + "            <div class=\"col-md-offset-1 col-sm-11 form-control-static\">\r\n"
                + "                ");
            Write(LocalResources.Administration.AdUserGroups.AdUserGroupDetail.CountOfSetAndRepairedUsers);
            WriteLiteral(" <span id=\"lbCount\"></span>\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n\r\n");
        }

        /// <summary>
        /// Writes one checkbox option of the automatic role settings dialog.
        /// </summary>
        private void WriteSettingsOption(MvcHtmlString checkBox, string text, string info)
        {
            WriteLiteral("        <div class=\"form-group\">\r\n"
                + "            <div class=\"col-md-offset-2 col-sm-10 checkbox\">\r\n"
                + "                <label>");
            // As with the radio option, the checkbox is written as markup while text and info are
            // encoded.
            Write(checkBox);
            WriteLiteral(" ");
            Write(text);
            WriteLiteral("</label>\r\n"
                + "                <div class=\"help-block\">\r\n"
                + "                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i> ");
            Write(info);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
        }

        /// <summary>
        /// Writes the page script loading the tabs and driving the dialogs.
        /// </summary>
        private void WriteScript()
        {
            // Only the tab loading and the automatic role dialog are set up inside the ready
            // handler. The type dialogs are set up by statements at the end of the script.
            WriteLiteral("<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n\r\n");

            // This condition must match the one in WriteTabs. With tabs, a truthy nestedGroups
            // query parameter (for example ?nestedGroups=1) shows the nested tab first, and the
            // initial LoadTab then reads the now-active tab and loads PartialNestedGroups.
            if (Model.NestedGroupsCount > 0)
            {
                WriteLiteral("            \r\n"
                    + "            // tabs\r\n"
                    + "            $('#group-tabs .nav-tabs a[role=\"tab\"]').click(function () {\r\n"
                    + "                LoadTab($(this).data('target'));\r\n"
                    + "            });\r\n"
                    + "\r\n"
                    + "            if (urlUtils.getQueryParameters().nestedGroups) {\r\n"
                    + "                $('li > a[data-target=\"PartialNestedGroups\"]').tab('show');\r\n"
                    + "            }\r\n"
                    + "\r\n"
                    + "            LoadTab($('#group-tabs .nav-tabs li.active > a').data('target')); //init\r\n"
                    + "            \r\n");
            }
            else
            {
                // Without nested groups there is no tab strip to read, so the users partial is
                // loaded by its fixed target name.
                WriteLiteral("            \r\n"
                    + "            LoadTab('PartialUsers'); //init\r\n"
                    + "            \r\n");
            }

            // On save, the dialog closes and the current control values are posted. The empty
            // success callback does nothing: done opens the confirmation with the returned count,
            // fail alerts the response text, and always ends the saving indicator in both cases.
            WriteLiteral("\r\n\r\n"
                + "        // dialogs\r\n"
                + "        $(\"#dialogAutomaticRoleSettings\").dialog({\r\n"
                + "        autoOpen: false,\r\n"
                + "            width: \"auto\",\r\n"
                + "            modal: true,\r\n"
                + "            resizable: false,\r\n"
                + "            buttons: {\r\n"
                + "                \"");
            // The localized label becomes the button's key in the jQuery UI buttons object, so the
            // key changes with the language.
            Write(GlobalResources.Global.SaveAndApply);
            WriteLiteral("\": function () {\r\n"
                + "                    $(this).dialog(\"close\");\r\n"
                + "\r\n"
                + "                    var id = $(\"#hiddenId\").val();\r\n"
                + "                    var role = $('#ddlRoles').val();\r\n"
                + "                    var setDefaultRoleForUsersWithoutRole = $('#cbSetDefaultRoleForUsersWithoutRole').is(\":checked\");\r\n"
                + "                    var repairRoles = $('#cbRepairRoles').is(\":checked\");\r\n"
                + "\r\n"
                + "                    OnAjaxBegin(Localization_Saving);\r\n"
                + "\r\n"
                + "                    $.post(\r\n"
                + "                        RQ_URL + '/Admin/AdUserGroups/SetupAutomaticRoleSettings',\r\n"
                + "                            {\r\n"
                + "                                id: id,\r\n"
                + "                                role: role,\r\n"
                + "                                setDefaultRoleForUsersWithoutRole: setDefaultRoleForUsersWithoutRole,\r\n"
                + "                                repairRoles: repairRoles\r\n"
                + "                            },  \r\n"
                + "                            function (data) {\r\n"
                + "                            },\r\n"
                + "                            \"json\"\r\n"
                + "                        )\r\n"
                + "                        .fail(function (error) { alert(error.responseText); })\r\n"
                + "                        .done(function (result) {\r\n"
                + "                            ShowAutomaticRoleSettingsSuccess(result.CountOfSetAndRepairedUsers);\r\n"
                + "                        })\r\n"
                + "                        .always(function () {\r\n"
                + "                            OnAjaxComplete();\r\n"
                + "                        });\r\n"
                + "                },\r\n"
                + "                \"");
            Write(GlobalResources.Global.Cancel);
            // Each time the dialog opens, its controls are reset from the hidden fields, which
            // hold the values as they were at render. Edits from a cancelled open are therefore
            // discarded, and after a save the reload refreshes those fields.
            WriteLiteral("\": function () {\r\n"
                + "                    $(this).dialog(\"close\");\r\n"
                + "                }\r\n"
                + "            }\r\n"
                + "        });\r\n"
                + "\r\n"
                + "        $(\"#aAutomaticRoleSettings\").click(function (e) {\r\n"
                + "            var setDefaultRoleForUsersWithoutRole = $(\"#hiddenSetDefaultRoleForUsersWithoutRole\").val().toLowerCase() == 'true';\r\n"
                + "            var repairRoles = $(\"#hiddenRepairRoles\").val().toLowerCase() == 'true';\r\n"
                + "            if ($(\"#hiddenDefaultRole\").val().length > 0) $('#ddlRoles').val($(\"#hiddenDefaultRole\").val()).change();\r\n"
                + "            $('#cbSetDefaultRoleForUsersWithoutRole').prop('checked', setDefaultRoleForUsersWithoutRole);\r\n"
                + "            $('#cbRepairRoles').prop('checked', repairRoles);\r\n"
                + "            $(\"#dialogAutomaticRoleSettings\").dialog(\"open\");\r\n"
                + "        });\r\n"
                + "    });\r\n"
                + "\r\n"
                + "    function LoadTab(target) {\r\n"
                + "        $(\"#group-tab-content\").html('<div class=\"loading-32\">');\r\n"
                + "        $(\"#group-tab-content\").load(RQ_URL + '/Admin/AdUserGroups/' + target + '/");
            // The group id is written into the partial URL at render time. LoadTab therefore needs
            // only the target, for example PartialUsers, to build
            // /Admin/AdUserGroups/PartialUsers/{Id}.
            Write(Model.Id);
            // LoadTab shows the spinner before starting the load and alerts the response text on
            // error. The confirmation dialog is set up at the end of the script with closeOnEscape
            // off and the no-close class, so its Close button is the way out, and that button
            // reloads the page.
            WriteLiteral("', function (responseText, textStatus, req) {\r\n"
                + "            if (textStatus == \"error\") {\r\n"
                + "                alert(responseText);\r\n"
                + "            }\r\n"
                + "        });\r\n"
                + "    }\r\n"
                + "\r\n"
                + "    function ShowAutomaticRoleSettingsSuccess(count) {\r\n"
                + "        $('#lbCount').text(count);\r\n"
                + "\r\n"
                + "        $(\"#dialogAutomaticRoleSettingsSuccess\").dialog({\r\n"
                + "                buttons: [\r\n"
                + "                    {\r\n"
                + "                        text: \"");
            // Html.Raw writes the label unencoded inside the JavaScript string.
            Write(Html.Raw(GlobalResources.Global.Close));
            WriteLiteral("\",\r\n"
                + "                        click: function () {\r\n"
                + "                            location.reload();\r\n"
                + "                        }\r\n"
                + "                    }\r\n"
                + "                ]\r\n"
                + "            });\r\n"
                + "\r\n"
                + "        $(\"#dialogAutomaticRoleSettingsSuccess\").dialog(\"open\");\r\n"
                + "    }\r\n"
                + "\r\n"
                + "    function SetupAdUserGroupType() {\r\n"
                + "        var id = $(\"#hiddenId\").val();\r\n"
                + "        var type = $(\"#hiddenType\").val();\r\n"
                + "        ShowSetupAdUserGroupType(id, type);\r\n"
                + "    }\r\n"
                + "\r\n"
                + "    function ShowSetupAdUserGroupType(id, type) {\r\n"
                + "        switch (type) {\r\n"
                + "            case '0':\r\n"
                + "                $('#RbTypeNotSpecified').prop('checked', true);\r\n"
                + "                break;\r\n"
                + "            case '1':\r\n"
                + "                $('#RbTypeOperator').prop('checked', true);\r\n"
                + "                break;\r\n"
                + "            case '2':\r\n"
                + "                $('#RbTypeInternal').prop('checked', true);\r\n"
                + "                break;\r\n"
                + "        }\r\n"
                + "\r\n"
                + "        $(\"#dialogSetupAdUserGroupType\").dialog({\r\n"
                + "            buttons: [\r\n"
                + "                {\r\n"
                + "                    text: \"");
            Write(Html.Raw(LocalResources.Administration.AdUserGroups.Index.Setup));
            // The type dialog's buttons are rebuilt on every open so the Setup handler captures
            // that call's id. The checked radio's value is posted as type.
            WriteLiteral("\",\r\n"
                + "                    click: function () {\r\n"
                + "                        var selectedType = $(\"input[name='AdUserGrouType']:checked\").val();\r\n"
                + "\r\n"
                + "                        $.post(\r\n"
                + "                            RQ_URL + '/Admin/AdUserGroups/SetupAdUserGroupType',\r\n"
                + "                            {\r\n"
                + "                                id: id,\r\n"
                + "                                type: selectedType\r\n"
                + "                            },                            \r\n"
                + "                            function (data) {\r\n"
                + "                            },\r\n"
                + "                            \"json\"\r\n"
                + "                        )\r\n"
                + "                            .fail(function (error) { alert(error.responseText); })\r\n"
                + "                            .done(function (result) {\r\n"
                + "                                if (!result.success) {\r\n"
                + "                                    alert(\"");
            Write(Html.Raw(LocalResources.Administration.AdUserGroups.Index.SetTypeError));
            // A response with success false shows the error alert and leaves the dialog open for
            // another choice. Otherwise the dialog closes and the confirmation is filled from
            // groupType, groupTypeName and errorsCount.
            WriteLiteral("\");\r\n"
                + "                                }\r\n"
                + "                                else {\r\n"
                + "                                    $(\"#dialogSetupAdUserGroupType\").dialog(\"close\");\r\n"
                + "                                    ShowAdUserGroupTypeSetupSuccess(result.groupType, result.groupTypeName, result.errorsCount);\r\n"
                + "                                }\r\n"
                + "                            });\r\n"
                + "                    }\r\n"
                + "                },\r\n"
                + "                {\r\n"
                + "                    text: \"");
            Write(GlobalResources.Global.Cancel);
            // In ShowAdUserGroupTypeSetupSuccess, groupType 0 hides the whole error block. For
            // other types, errorsCount 0 shows spanOk, and for example 2 shows spanErrors with
            // lbErrorsCount set to 2.
            WriteLiteral("\",\r\n"
                + "                    click: function () {\r\n"
                + "                        $(this).dialog(\"close\");\r\n"
                + "                    }\r\n"
                + "                }\r\n"
                + "            ]\r\n"
                + "        });\r\n"
                + "\r\n"
                + "        $(\"#dialogSetupAdUserGroupType\").dialog(\"open\");\r\n"
                + "    }\r\n"
                + "\r\n"
                + "    function ShowAdUserGroupTypeSetupSuccess(groupType, groupTypeName, errorsCount) {\r\n"
                + "        $('#lbType').text(groupTypeName);\r\n"
                + "        if (groupType == 0) $('#divErrors').hide();\r\n"
                + "        else {\r\n"
                + "            $('#divErrors').show();\r\n"
                + "            if (errorsCount == 0) {\r\n"
                + "                $('#spanErrors').hide();\r\n"
                + "                $('#spanOk').show();\r\n"
                + "            }\r\n"
                + "            else {\r\n"
                + "                $('#spanErrors').show();\r\n"
                + "                $('#spanOk').hide();\r\n"
                + "                $('#lbErrorsCount').text(errorsCount);\r\n"
                + "            }\r\n"
                + "        }\r\n"
                + "\r\n"
                + "        $(\"#dialogSetupAdUserGroupTypeSuccess\").dialog({\r\n"
                + "                buttons: [\r\n"
                + "                    {\r\n"
                + "                        text: \"");
            Write(Html.Raw(GlobalResources.Global.Close));
            // These setups run while the script is being parsed. They depend on the dialog divs
            // written before the script, and they create the dialogs closed (autoOpen false) so
            // the later dialog calls only add buttons and open them.
            WriteLiteral("\",\r\n"
                + "                        click: function () {\r\n"
                + "                            location.reload();\r\n"
                + "                        }\r\n"
                + "                    }\r\n"
                + "                ]\r\n"
                + "            });\r\n"
                + "\r\n"
                + "        $(\"#dialogSetupAdUserGroupTypeSuccess\").dialog(\"open\");\r\n"
                + "    }\r\n"
                + "\r\n"
                + "    $(\"#dialogSetupAdUserGroupType\").dialog({\r\n"
                + "        autoOpen: false,\r\n"
                + "        modal: true,\r\n"
                + "        resizable: false,\r\n"
                + "        width: 600,\r\n"
                + "    });\r\n"
                + "\r\n"
                + "    $(\"#dialogSetupAdUserGroupTypeSuccess\").dialog({\r\n"
                + "        autoOpen: false,\r\n"
                + "        modal: true,\r\n"
                + "        resizable: false,\r\n"
                + "        closeOnEscape: false,\r\n"
                + "        dialogClass: 'no-close',\r\n"
                + "        width: 500,\r\n"
                + "    });\r\n"
                + "\r\n"
                + "    $(\"#dialogAutomaticRoleSettingsSuccess\").dialog({\r\n"
                + "        autoOpen: false,\r\n"
                + "        modal: true,\r\n"
                + "        resizable: false,\r\n"
                + "        closeOnEscape: false,\r\n"
                + "        dialogClass: 'no-close',\r\n"
                + "        width: 500,\r\n"
                + "    });\r\n"
                + "</script>\r\n");
        }

        /// <summary>
        /// Writes an encoded title attribute with the given value.
        /// </summary>
        private void WriteTitleAttribute(object value)
        {
            // Passing false as the literal flag makes WriteAttribute HTML-encode the value inside
            // title="…". The zero positions only label the pieces.
            WriteAttribute("title",
                Tuple.Create(" title=\"", 0),
                Tuple.Create("\"", 0),
                new AttributeValue(Tuple.Create(string.Empty, 0), Tuple.Create(value, 0), false));
        }
    }
}
