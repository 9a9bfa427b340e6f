/*
 * Renders the admin form for configuring a chat profile's bot. It writes a table with one row per
 * provider (Ixlebex and Renmenex), each with an on/off switch and a configure button. It also
 * writes a modal dialog holding each provider's fieldset plus settings shared by both, a second
 * dialog for picking the bot image, and the script that drives them. Execute writes the markup in
 * document order, calling WriteBotRow for each table row, and takes initial enabled states, field
 * values and the stored image from the ChatBotGetModel. In the browser, the form's submit handler
 * flattens nested field names and posts to a save endpoint chosen by which provider switch is on.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using RequestorWebMVC.Areas.Admin.Models;

namespace ASP
{
    /// <summary>
    /// Typed to ChatBotGetModel, but Model is also cast to ChatBotBasicModel to read ChatProfileId.
    /// The model must be convertible to that type, or the cast throws InvalidCastException while
    /// the page renders.
    /// </summary>
    public class _Page_Areas_Admin_Views_ChatProfiles__ChatProfileBot_cshtml : WebViewPage<ChatBotGetModel>
    {
        /// <summary>
        /// Attribute sets are built first because their disabled flags depend on each provider's
        /// Enabled value and must be in place before the text boxes render. Model,
        /// Model.IxlebexConfig and Model.RenmenexConfig are dereferenced without checks, so each
        /// must be non-null.
        /// </summary>
        public override void Execute()
        {
            // A dictionary rather than an anonymous object, so that the disabled attribute can be
            // added only when needed; TextBoxFor merges these entries into the input it renders.
            var ixlebexUrlAttributes = new Dictionary<string, object> { { "class", "form-control required url-required" } };
            // The Ixlebex URL box starts disabled when Ixlebex is off; the switch handler in the
            // script re-enables it only when that switch turns on.
            if (!Model.IxlebexConfig.Enabled)
            {
                ixlebexUrlAttributes.Add("disabled", "disabled");
            }

            // Kept separate from the required set so the URL input also carries url-required; both
            // Renmenex sets are switched together by the single Enabled check below.
            var renmenexUrlAttributes = new Dictionary<string, object> { { "class", "form-control required url-required" } };
            // One instance is shared by the credentials name, password, NluKB and QnAKbName boxes,
            // so adding disabled to it disables all four at once. Nothing changes it after that
            // check, so all four render with the same attributes.
            var renmenexRequiredAttributes = new Dictionary<string, object> { { "class", "form-control required" } };
            // The welcome text is never disabled here, but it sits inside the Renmenex fieldset,
            // and the script disables every fieldset input when any provider switch changes, so it
            // follows that fieldset's state after the first toggle.
            var welcomeTextAttributes = new Dictionary<string, object> { { "class", "form-control" } };
            if (!Model.RenmenexConfig.Enabled)
            {
                renmenexUrlAttributes.Add("disabled", "disabled");
                renmenexRequiredAttributes.Add("disabled", "disabled");
            }

            // Anonymous objects are enough here because these attribute sets never change;
            // labelAttributes puts every LabelFor in the dialog into the column beside the
            // col-md-9 value cells.
            var labelAttributes = new { @class = "col-md-3 control-label" };
            // Used for the two in-dialog toggles. Their js-bot-switch class lets the
            // bootstrapSwitch initialiser turn them into mini switches, but the provider-change
            // handler is bound only to switches under #table-bots-config, so toggling these never
            // hides or disables a fieldset.
            var switchAttributes = new { @class = "bootstrap-switch-mini js-bot-switch" };

            // Every script selector for the provider switches and configure buttons is scoped to
            // this table id.
            WriteLiteral("\r\n\r\n<table id=\"table-bots-config\" class=\"table table-bordered\">\r\n");
            // Each provider row passes its own switch id; the script tells the providers apart
            // only by ixlebex-config-switch and renmenex-config-switch, when titling the dialog
            // and when choosing the save endpoint.
            WriteBotRow(
                "~/Content/img/ixlebex-logo.png",
                LocalResources.Administration.ChatProfiles._ChatProfileBot.IxlebexConfiguration,
                "https://www.ixlebex.cz/",
                "www.ixlebex.cz",
                Html.CheckBoxFor(m => m.IxlebexConfig.Enabled, new { @class = "bootstrap-switch-mini js-bot-switch", id = "ixlebex-config-switch" }),
                Model.IxlebexConfig.Enabled);
            WriteBotRow(
                "~/Content/img/renmenex-logo.jpg",
                LocalResources.Administration.ChatProfiles._ChatProfileBot.RenmenexConfiguration,
                "https://www.renmenex.sk/",
                "www.renmenex.sk",
                Html.CheckBoxFor(m => m.RenmenexConfig.Enabled, new { @class = "bootstrap-switch-mini js-bot-switch", id = "renmenex-config-switch" }),
                Model.RenmenexConfig.Enabled);
            // The dialog starts hidden by class and is opened by the configure buttons; its title
            // is replaced in the dialog's open handler. The form has no action because its submit
            // handler cancels the default post and sends the data itself.
            WriteLiteral("</table>\r\n\r\n<div id=\"dialog-bot-config\" class=\"hidden\" title=\"original\">\r\n    <form class=\"form-horizontal\" style=\"width:700px\">\r\n");

            // Provider specific settings: Ixlebex
            WriteLiteral("        <fieldset id=\"ixlebex-specific-config\" style=\"margin:0; padding: 0; display: ");
            // Only an enabled provider's fieldset is shown at first. For example, Ixlebex on and
            // Renmenex off writes display: block here and display: none for Renmenex; with both
            // off, neither shows and the dialog holds only the common settings.
            Write(Model.IxlebexConfig.Enabled ? "block" : "none");
            WriteLiteral(";\">\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-3 control-label\" for=\"ixlebexBotURL\">URL</label>\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.IxlebexConfig.Url, ixlebexUrlAttributes));
            WriteLiteral("\r\n                    <div class=\"valid-error hidden js-chatProfileIxlebexBotUrlIsRequired\">\r\n                        ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.UrlRequired);
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                ");
            Write(Html.LabelFor(m => m.IxlebexConfig.UseWelcomeMessage, labelAttributes));
            WriteLiteral("\r\n                <div class=\"col-md-9\" style=\"padding-top: 6px;\">\r\n                    ");
            // CheckBoxFor writes a checkbox plus a hidden input of the same name carrying false,
            // both inside this fieldset, so both are disabled and left out of the post whenever
            // the fieldset's inputs are.
            Write(Html.CheckBoxFor(m => m.IxlebexConfig.UseWelcomeMessage, switchAttributes));
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </fieldset>\r\n");

            // Provider specific settings: Renmenex
            WriteLiteral("        <fieldset id=\"renmenex-specific-config\" style=\"margin: 0; padding: 0; display: ");
            Write(Model.RenmenexConfig.Enabled ? "block" : "none");
            WriteLiteral(";\">\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-3 control-label\" for=\"renmenexBotURL\">URL</label>\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.RenmenexConfig.Url, renmenexUrlAttributes));
            WriteLiteral("\r\n                    <div class=\"valid-error hidden js-chatProfileRenmenexBotUrlIsRequired\">\r\n                        ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.UrlRequired);
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                ");
            Write(Html.LabelFor(m => m.RenmenexConfig.CredentialsName, labelAttributes));
            WriteLiteral("\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.RenmenexConfig.CredentialsName, renmenexRequiredAttributes));
            WriteLiteral("\r\n                    <div class=\"valid-error hidden js-chatProfileRenmenexBotNameIsRequired\">\r\n                        ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.NameRequired);
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                ");
            Write(Html.LabelFor(m => m.RenmenexConfig.CredentialsPassword, labelAttributes));
            WriteLiteral("\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.RenmenexConfig.CredentialsPassword, renmenexRequiredAttributes));
            WriteLiteral("\r\n                    <div class=\"valid-error hidden js-chatProfileRenmenexBotPasswordIsRequired\">\r\n                        ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.PasswordRequired);
            WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                <label for=\"renmenexBotNluKB\" class=\"col-md-3 control-label\">NluKB</label>\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.RenmenexConfig.NluKB, renmenexRequiredAttributes));
            // Unlike the other required fields, the NluKB and QnAKbName error blocks show the
            // field name itself rather than a localized message.
            WriteLiteral("\r\n                    <div class=\"valid-error hidden js-chatProfileRenmenexBotNluKBIsRequired\">\r\n                        NluKB\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                <label for=\"renmenexBotQnAKbName\" class=\"col-md-3 control-label\">QnAKbName</label>\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.RenmenexConfig.QnAKbName, renmenexRequiredAttributes));
            WriteLiteral("\r\n                    <div class=\"valid-error hidden js-chatProfileRenmenexBotQnAKbNameIsRequired\">\r\n                        QnAKbName\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                ");
            Write(Html.LabelFor(m => m.RenmenexConfig.WelcomeText, labelAttributes));
            WriteLiteral("\r\n                <div class=\"col-md-9\">\r\n                    ");
            Write(Html.TextBoxFor(m => m.RenmenexConfig.WelcomeText, welcomeTextAttributes));
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </fieldset>\r\n");

            // Common bot settings
            WriteLiteral("        <div class=\"form-group\">\r\n            ");
            // BotName and the other common settings sit outside both fieldsets, so the switch
            // handlers never disable them and they are posted with every save under their own
            // undotted names.
            Write(Html.LabelFor(m => m.BotName, labelAttributes));
            WriteLiteral("\r\n            <div class=\"col-md-9\">\r\n                ");
            Write(Html.TextBoxFor(m => m.BotName, new { @class = "form-control" }));
            WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n            <label class=\"col-md-3 control-label\" style=\"padding-top: 15px;\">");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.BotImage);
            WriteLiteral("</label>\r\n            <div class=\"col-md-9\">\r\n                <div id=\"bot-image\" class=\"left cursor_pointer\" title=\"");
            Write(LocalResources.Account.User.ClickToChangeIcon);
            WriteLiteral("\">\r\n                    <div class=\"timeline-badge\" style='background-size:cover; background-color:");
            // With an image hash the badge's background colour is inherit and the stored image is
            // drawn; without one it stays grey and the robot icon shows instead. The style
            // attribute is single-quoted so the double quotes around the url() value can sit
            // inside it.
            Write(Model.ImageHash != null ? "inherit" : "grey");
            WriteLiteral("; ");
            if (Model.ImageHash != null)
            {
                WriteLiteral(" background-image: url(\"");
                // The image URL targets the root area, not Admin, and carries the profile id and
                // the hash. Write HTML-encodes the returned string, so an & in its query is
                // written as &amp; and restored by the browser when it reads the attribute.
                Write(Url.Action("GetBotImage", "ChatProfiles", new { area = "", chatProfileId = ((ChatBotBasicModel)Model).ChatProfileId, imageHash = Model.ImageHash }));
                WriteLiteral("\");");
            }
            WriteLiteral("'>\r\n                        <i class='fa fa-robot' aria-hidden='true' style=\"display: ");
            // Exactly one of the icon and the background image is visible, both driven by
            // ImageHash; the upload and reset handlers in the script flip the same two pieces.
            Write(Model.ImageHash == null ? "initial" : "none");
            WriteLiteral(";\"></i>\r\n                    </div>\r\n                    <input type=\"hidden\" />\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n            ");
            Write(Html.LabelFor(m => Model.MessageDelay, labelAttributes));
            WriteLiteral("\r\n            <div class=\"col-md-9\">\r\n                ");
            // The browser limits the delay to 0 to 30, but that is only a client-side bound; the
            // id keeps the Ixlebex prefix even though the field is shared by both providers.
            Write(Html.TextBoxFor(m => Model.MessageDelay, new { style = "width: 64px;", type = "number", max = "30", min = "0", maxlength = "2", @class = "form-control", id = "ixlebexBotMessageDelay" }));
            WriteLiteral("\r\n                <div class=\"valid-error hidden js-chatProfileIxlebexBotMessageDelayIsRequired\">\r\n                    ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.MessageDelayRequired);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n            ");
            Write(Html.LabelFor(m => m.UseChatBotFormFlow, labelAttributes));
            WriteLiteral("\r\n            <div class=\"col-md-9\" style=\"padding-top: 6px;\">\r\n                ");
            // Not nested, so the submit handler leaves its name alone and it posts as
            // UseChatBotFormFlow together with its hidden false companion.
            Write(Html.CheckBoxFor(m => m.UseChatBotFormFlow, switchAttributes));
            WriteLiteral("\r\n                <div class=\"help-block\">\r\n                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n                    ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.UseChatBotFormFlowHelp);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"form-group\">\r\n            ");
            Write(Html.LabelFor(m => m.FormWelcomeText, labelAttributes));
            WriteLiteral("\r\n            <div class=\"col-md-9\">\r\n                ");
            Write(Html.TextBoxFor(m => m.FormWelcomeText, new { @class = "form-control" }));
            WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </form>\r\n</div>\r\n\r\n");

            // Bot image upload dialog
            WriteLiteral("<div id=\"dialog-upload-icon\" title=\"");
            Write(LocalResources.Account.User.Image);
            WriteLiteral("\" class=\"hidden\">\r\n    <div class=\"margin-bottom-small\">\r\n        <div>\r\n            ");
            Write(LocalResources.Customer.Edit.SelectAPictureOnYourDisk);
            WriteLiteral("\r\n        </div>\r\n        <div>\r\n            <input type=\"file\" name=\"files\" id=\"botImageFile\" class=\"input-text radius\" accept=\"image/*\" />\r\n            <div id=\"dialogLoadingFiles\" class=\"loading-32 right hidden\">\r\n\r\n            </div>\r\n        </div>\r\n        <div id=\"userIconFileValidError\" class=\"valid-error hidden\">\r\n            ");
            Write(LocalResources.Customer.Edit.YouDidNotChooseAnyFile);
            WriteLiteral("\r\n        </div>\r\n        <div id=\"userIconFileValidSizeError\" class=\"valid-error hidden\">\r\n            ");
            Write(LocalResources.Customer.Edit.TheFileIsTooLarge);
            WriteLiteral("\r\n        </div>\r\n        <div id=\"userIconFileCustomValidError\" class=\"valid-error hidden\">\r\n        </div>\r\n    </div>\r\n    <div>\r\n        <button type=\"button\" id=\"btResetUserIcon\" class=\"btn btn-default ");
            // The reset button is hidden when no image is stored, since there is nothing to reset
            // to default; picking a file shows it in the browser.
            Write(Model.ImageHash == null ? "hidden" : string.Empty);
            WriteLiteral("\"><i class=\"fa fa-times\"></i> ");
            Write(GlobalResources.Global.Default);
            WriteLiteral("</button>\r\n        <button type=\"button\" id=\"btCloseIconDialog\" class=\"btn btn-default\"><i class=\"fa fa-times\"></i> ");
            Write(GlobalResources.Global.Close);
            WriteLiteral("</button>\r\n    </div>\r\n</div>\r\n\r\n");

            // Client side behaviour
            WriteLiteral(
                "<script>\r\n" +
                "    $(document).ready(function () {\r\n" +
                "        $(\"#dialog-bot-config\").dialog({\r\n" +
                "            autoOpen: false,\r\n" +
                "            modal: true,\r\n" +
                "            resizable: false,\r\n" +
                "            width: 'auto',\r\n" +
                "            height: 'auto',\r\n" +
                "            buttons: {\r\n" +
                "                \"");
            // Resource text goes into the script through Write, which HTML-encodes it; it becomes
            // the Save button's label as a key of the dialog's buttons object.
            Write(GlobalResources.Global.Save);
            // The submit handler rewrites nested field names to their last segment before posting,
            // so "IxlebexConfig.Url" is sent as "Url" and "RenmenexConfig.NluKB" as "NluKB". Only
            // the enabled fieldset's inputs are submitted, because disabled inputs are left out of
            // FormData; that keeps the two providers' same-named fields from both being sent.
            WriteLiteral(
                "\": function () {\r\n" +
                "                    validateAndSubmitBotConfig();\r\n" +
                "                },\r\n" +
                "                \"");
            Write(GlobalResources.Global.Cancel);
            // On every open, leftover validation errors are hidden and the title follows the
            // checked table switch, testing Ixlebex first. With neither switch on, no branch runs
            // and the title stays whatever it was; the configure buttons are disabled in that
            // state anyway.
            WriteLiteral(
                "\": function () {\r\n" +
                "                    $(\"#dialog-bot-config\").dialog(\"close\");\r\n" +
                "                }\r\n" +
                "            },\r\n" +
                "            open: function () {\r\n" +
                "                $(\"#dialog-bot-config .valid-error\").hide();\r\n" +
                "                if ($(\"#ixlebex-config-switch:checked\").length > 0)\r\n" +
                "                    $('#dialog-bot-config').dialog('option', 'title', htmlDecode('");
            // Write HTML-encodes the resource, so the browser wraps it in htmlDecode to turn any
            // entities back into characters before it becomes the dialog title.
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.IxlebexConfiguration);
            WriteLiteral(
                "'));\r\n" +
                "                else if ($(\"#renmenex-config-switch:checked\").length > 0)\r\n" +
                "                    $('#dialog-bot-config').dialog('option', 'title', htmlDecode('");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.RenmenexConfiguration);
            // The generic handler on the table switches is bound before the provider-specific
            // ones. On a toggle it first disables every fieldset input and hides both fieldsets,
            // then the specific handler re-shows and re-enables its own fieldset if it was turned
            // on. Turning one provider on disables the other row's button and turns the other
            // switch off with the third argument true, which skips that switch's change events, so
            // its handlers don't run. Each provider handler then calls validateAndSubmitBotConfig,
            // whether its switch went on or off.
            WriteLiteral(
                "'));\r\n" +
                "\r\n" +
                "            }\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $(\"body\").on(\"click\", \"#table-bots-config .js-config-button\", function (e) {\r\n" +
                "            e.preventDefault();\r\n" +
                "            $('#dialog-bot-config').dialog('open');\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $(\"#table-bots-config .js-bot-switch\").on('switchChange.bootstrapSwitch', function (event, state) {\r\n" +
                "            $(\"#dialog-bot-config fieldset input\").prop(\"disabled\", true);\r\n" +
                "            $(\"#dialog-bot-config fieldset\").hide();\r\n" +
                "\r\n" +
                "            var relatedConfigButtonEl = $(this).closest(\"tr\").find(\"button\");\r\n" +
                "            relatedConfigButtonEl.prop(\"disabled\", !state);\r\n" +
                "            if (state) {\r\n" +
                "                $(\"#table-bots-config button\").not(relatedConfigButtonEl).prop(\"disabled\", true);\r\n" +
                "                $(\"#table-bots-config .js-bot-switch\").not(this).bootstrapSwitch('state', false, true);\r\n" +
                "            }\r\n" +
                "        });\r\n" +
                "        $(\"#table-bots-config .js-bot-switch, #dialog-bot-config .js-bot-switch\").bootstrapSwitch({ size: \"mini\" });\r\n" +
                "        $(\"#ixlebex-config-switch\").on('switchChange.bootstrapSwitch', function (event, state) {\r\n" +
                "            if (state) {\r\n" +
                "                $(\"#dialog-bot-config fieldset#ixlebex-specific-config input\").prop(\"disabled\", false);\r\n" +
                "                $(\"#dialog-bot-config fieldset#ixlebex-specific-config\").css(\"display\", \"block\");\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            validateAndSubmitBotConfig();\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $(\"#renmenex-config-switch\").on('switchChange.bootstrapSwitch', function (event, state) {\r\n" +
                "            if (state) {\r\n" +
                "                $(\"#dialog-bot-config fieldset#renmenex-specific-config input\").prop(\"disabled\", false);\r\n" +
                "                $(\"#dialog-bot-config fieldset#renmenex-specific-config\").css(\"display\", \"block\");\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            validateAndSubmitBotConfig();\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $(\"#dialog-bot-config > form\").submit(async function (e) {\r\n" +
                "            function truncateNestedProp(prop) {\r\n" +
                "                var lastDotSeparator = prop.lastIndexOf(\".\");\r\n" +
                "                return lastDotSeparator >= 0 ? prop.substr(lastDotSeparator + 1) : null;\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            e.preventDefault();\r\n" +
                "            var formData = new FormData(this);\r\n" +
                "            formData.append(\"ChatProfileId\", \"");
            // The profile id isn't a form field, so it is appended explicitly. Enabled comes from
            // the table switches, which sit outside the form: it is true only when exactly one is
            // checked, so with both off the post carries Enabled=false.
            Write(((ChatBotBasicModel)Model).ChatProfileId);
            // Entries are copied out first because the loop deletes and appends on the same
            // FormData. Each dotted name is cut to its last segment, e.g.
            // RenmenexConfig.CredentialsName to CredentialsName; undotted names give null and stay
            // put. delete drops every value of a name, so a checked UseWelcomeMessage, posted as
            // true plus its hidden false, is deleted at the first entry and re-added as true, then
            // the second entry re-adds false, keeping both. After a reset the Image entry is an
            // empty text file, and with no switch checked the post goes to SaveBotConfiguration.
            WriteLiteral(
                "\");\r\n" +
                "\r\n" +
                "            var $checkedSwitchEl = $(\"#table-bots-config .js-bot-switch:checked\");\r\n" +
                "            formData.append(\"Enabled\", $checkedSwitchEl.length === 1);\r\n" +
                "\r\n" +
                "            var entries = [];\r\n" +
                "            for (var entry of formData.entries()) {\r\n" +
                "                entries.push(entry);\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            for (var entry of entries) {\r\n" +
                "                let truncatedNestedProp = truncateNestedProp(entry[0]);\r\n" +
                "                if (truncatedNestedProp) {\r\n" +
                "                    formData.delete(entry[0]);\r\n" +
                "                    formData.append(truncatedNestedProp, entry[1]);\r\n" +
                "                }\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            if (imageFileChanged) {\r\n" +
                "                formData.append(\"Image\", selectedImageFile ? selectedImageFile : new File([], \"empty.txt\", {\r\n" +
                "                    type: \"text/plain\",\r\n" +
                "                }));\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            var saveConfigEndpoint;\r\n" +
                "            switch ($checkedSwitchEl.attr(\"id\")) {\r\n" +
                "                case \"ixlebex-config-switch\":\r\n" +
                "                    saveConfigEndpoint = \"/Admin/ChatProfiles/SaveIxlebexConfiguration\";\r\n" +
                "                    break;\r\n" +
                "                case \"renmenex-config-switch\":\r\n" +
                "                    saveConfigEndpoint = \"/Admin/ChatProfiles/SaveRenmenexConfiguration\";\r\n" +
                "                    break;\r\n" +
                "                default:\r\n" +
                "                    saveConfigEndpoint = \"/Admin/ChatProfiles/SaveBotConfiguration\";\r\n" +
                "                    break;\r\n" +
                "            }\r\n" +
                "\r\n" +
                "            $.ajax({\r\n" +
                "                url: RQ_URL + saveConfigEndpoint,\r\n" +
                "                type: 'post',\r\n" +
                "                datatype: 'json',\r\n" +
                "                contentType: false,\r\n" +
                "                processData: false,\r\n" +
                "                data: formData,\r\n" +
                "                success: function (data) {\r\n" +
                "                    HideError();\r\n" +
                "                    if (data.Success) {\r\n" +
                "                        $(\"#dialog-bot-config\").dialog(\"close\");\r\n" +
                "                        ShowSuccess(\"");
            // The success text appears only when the JSON reports Success. Otherwise the dialog
            // stays open and the server's Reason is shown, while a failed request ends in an alert
            // with the raw response text.
            Write(GlobalResources.Global.SuccessfullySaved);
            // imageFileChanged and selectedImageFile are declared with var in the same ready
            // callback, so the submit handler, which runs later, reads their current values. A
            // picked file is rejected only when it has a non-empty type without "image" in it; a
            // file with no type passes. The preview, the stored file and the flag are all set in
            // the FileReader load callback. Picking a file sends nothing by itself, and reset sets
            // the flag but clears the file, so the next save sends the empty placeholder.
            WriteLiteral(
                "\");\r\n" +
                "                    }\r\n" +
                "                    else {\r\n" +
                "                        ShowError(data.Reason);\r\n" +
                "                    }\r\n" +
                "                },\r\n" +
                "                error: function (error) { alert(error.responseText); }\r\n" +
                "            });\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        //------- upload image --------\r\n" +
                "\r\n" +
                "        var imageFileChanged = false;\r\n" +
                "        var selectedImageFile = null;\r\n" +
                "        $(\"#dialog-upload-icon\").dialog({\r\n" +
                "            autoOpen: false,\r\n" +
                "            resizable: false,\r\n" +
                "            width: \"auto\",\r\n" +
                "            height: \"auto\",\r\n" +
                "            modal: true\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $('#bot-image').click(function () {\r\n" +
                "            if ($('#bot-image').hasClass('cursor_pointer')) {\r\n" +
                "                $(\"#dialog-upload-icon\").dialog(\"open\");\r\n" +
                "            }\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $(\"#botImageFile\").change(function () {\r\n" +
                "            $(\"#userIconFileValidError\").hide();\r\n" +
                "            $(\"#userIconFileCustomValidError\").hide();\r\n" +
                "            $(\"#userIconFileValidSizeError\").hide();\r\n" +
                "            var files = $(\"#botImageFile\").prop(\"files\");\r\n" +
                "\r\n" +
                "            if (files.length === 1) {\r\n" +
                "                if (window.FormData !== undefined) {\r\n" +
                "                    var file = files[0];\r\n" +
                "                    if (file.type && file.type.indexOf('image') === -1)\r\n" +
                "                        $(\"#userIconFileValidError\").show();\r\n" +
                "                    else {\r\n" +
                "                        var reader = new FileReader();\r\n" +
                "                        reader.addEventListener('load', (event) => {\r\n" +
                "                            $timelineBadge = $(\"#bot-image > .timeline-badge\")[0];\r\n" +
                "                            $timelineBadge.style.backgroundImage = 'url(' + event.target.result + ')';\r\n" +
                "                            $timelineBadge.style.backgroundColor = \"inherit\";\r\n" +
                "\r\n" +
                "                            $(\"#bot-image > .timeline-badge > i\").hide();\r\n" +
                "                            $(\"#btResetUserIcon\").show();\r\n" +
                "                            $(\"#dialog-upload-icon\").dialog(\"close\");\r\n" +
                "                            selectedImageFile = file;\r\n" +
                "                            imageFileChanged = true;\r\n" +
                "                        });\r\n" +
                "                        reader.readAsDataURL(file);\r\n" +
                "                    }\r\n" +
                "                } else {\r\n" +
                "                    alert(\"This browser doesn't support HTML5 file uploads!\");\r\n" +
                "                }\r\n" +
                "            }\r\n" +
                "            else {\r\n" +
                "                $(\"#userIconFileValidError\").show();\r\n" +
                "            }\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $('#btResetUserIcon').click(function () {\r\n" +
                "            $timelineBadge = $(\"#bot-image > .timeline-badge\")[0];\r\n" +
                "            $timelineBadge.style.backgroundImage = null;\r\n" +
                "            $timelineBadge.style.backgroundColor = \"grey\";\r\n" +
                "            $(\"#bot-image > .timeline-badge > i\").show();\r\n" +
                "            $(\"#btResetUserIcon\").hide();\r\n" +
                "            $(\"#botImageFile\").val(\"\");\r\n" +
                "            selectedImageFile = null;\r\n" +
                "            $(\"#dialog-upload-icon\").dialog(\"close\");\r\n" +
                "            imageFileChanged = true;\r\n" +
                "        });\r\n" +
                "\r\n" +
                "        $('#btCloseIconDialog').click(function () {\r\n" +
                "            $(\"#dialog-upload-icon\").dialog(\"close\");\r\n" +
                "        });\r\n" +
                "    });\r\n" +
                "</script>\r\n");
        }

        /// <summary>
        /// Writes one provider row: logo, name with homepage link, the pre-rendered switch and a
        /// configure button. The switch arrives as IHtmlString, so Write emits it unencoded,
        /// whereas configurationText is a plain string and gets HTML-encoded. The button carries
        /// js-config-button, which the body-delegated click handler uses to open the dialog.
        /// </summary>
        private void WriteBotRow(string logoPath, string configurationText, string homepageUrl, string homepageText, IHtmlString switchHtml, bool enabled)
        {
            WriteLiteral("    <tr>\r\n        <td style=\"vertical-align:middle\">\r\n            <img src=\"");
            // Url.Content resolves the ~ prefix against the application root, so the logo path
            // works under any virtual directory.
            Write(Url.Content(logoPath));
            WriteLiteral("\" style=\"height: 48px;\" />\r\n        </td>\r\n        <td style=\"vertical-align:middle\">\r\n            ");
            Write(configurationText);
            // The homepage URL and text are concatenated into the literal and written as they are,
            // without encoding, so they must already be valid markup; both calls here pass
            // constants.
            WriteLiteral("\r\n            <a href=\"" + homepageUrl + "\">" + homepageText + "</a>\r\n        </td>\r\n        <td style=\"vertical-align:middle\" class=\"center\">\r\n            ");
            Write(switchHtml);
            WriteLiteral("\r\n        </td>\r\n        <td style=\"vertical-align:middle\" class=\"center\">\r\n            <button type=\"button\" class=\"btn btn-default js-config-button\" ");
            // An empty string when enabled leaves the button active; later the table switch
            // handler changes its disabled property without re-rendering.
            Write(!enabled ? "disabled" : "");
            WriteLiteral("><i class=\"fa fa-cog\" aria-hidden=\"true\"></i> ");
            Write(LocalResources.Administration.ChatProfiles._ChatProfileBot.Configure);
            WriteLiteral("</button>\r\n        </td>\r\n    </tr>\r\n");
        }
    }
}
