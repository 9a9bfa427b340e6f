namespace ASP
{
    using RequestorWebMVC;
    #line 8 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    
    #line 11 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Ajax;
    
    #line 12 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web.Routing;
    
    #line default
    #line hidden
    
    #line 7 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web.WebPages;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    using LocalResources.Tickets;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Entities;
    using TicketSubType = Requestor.Domain.Model.Enumerations.TicketSubTypeEnum;
    using RequestorWebMVC.Models;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_NewTicketBaseMessage.cshtml")]
    public class _Page_Views_Tickets__NewTicketBaseMessage_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketModel>
    {
        
        #line 159 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
public System.Web.WebPages.HelperResult MakePredefinedReplyMenuItem(PredefinedReply reply) {
			return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

WriteLiteralTo(__razor_helper_writer, "    ");

WriteLiteralTo(__razor_helper_writer, "\r\n        {\r\n        type: \'menuitem\',\r\n        text: \'");

WriteTo(__razor_helper_writer, Html.Raw(HttpUtility.JavaScriptStringEncode(reply.Name.Replace("<", "").Replace(">", ""))));

WriteLiteralTo(__razor_helper_writer, "\',\r\n        onAction: function (buttonApi) { GetPredefinedReplyHtml(ed, ");

WriteTo(__razor_helper_writer, reply.Id);

WriteLiteralTo(__razor_helper_writer, "); },\r\n        },\r\n    ");

WriteLiteralTo(__razor_helper_writer, "\r\n");

});
}

#line default
#line hidden

        public _Page_Views_Tickets__NewTicketBaseMessage_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n<section");

WriteLiteral(" id=\"new-ticket-description\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 6 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
Write(Html.TextAreaFor(m => m.Message, new { id = "tbMessage", @class = "tinymce" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("    ");

            
            #line 7 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
Write(Html.HiddenFor(m => m.MessageHidden, new { id = "hiddenMessage" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <span");

WriteLiteral(" id=\"spanMessageRequired\"");

WriteLiteral(" class=\"validation-message hidden\"");

WriteLiteral(">&nbsp;");

            
            #line 8 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                       Write(_NewTicketBaseMessage.MessageRequired);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n</section>\r\n\r\n<div");

WriteLiteral(" id=\"new-ticket-description-attachments\"");

WriteLiteral(" class=\"attachments-area-below-textarea\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(" class=\"containerAttachments\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" id=\"containerdroppable\"");

WriteLiteral(" class=\"droppable-area vertical-center-container horizontal-center-container\"" +
"");

WriteLiteral(" style=\"min-height: 32px;\"");

WriteLiteral(">\r\n            <span");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-cloud-upload\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

            
            #line 21 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
           Write(GlobalResources.Global.DropFilesOrPrefix);

            
            #line default
            #line hidden
WriteLiteral("\r\n                <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(">");

            
            #line 22 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                           Write(GlobalResources.Global.Browse);

            
            #line default
            #line hidden
WriteLiteral("</a>.\r\n            </span>\r\n        </div>\r\n        <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n        </div>\r\n    </div>\r\n\r\n    <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"IdentifierForAsyncAttachments\"");

WriteAttribute("value", Tuple.Create(" value=\"", 1263), Tuple.Create("\"", 1307)
            
            #line 27 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
, Tuple.Create(Tuple.Create("", 1271), Tuple.Create<System.Object, System.Int32>(Model.IdentifierForAsyncAttachments
            
            #line default
            #line hidden
, 1271), false)
);

WriteLiteral(" /> ");

WriteLiteral("\r\n\r\n    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral("></div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"knowledgebase-suggestions\"");

WriteLiteral(">\r\n    <strong>");

            
            #line 33 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
       Write(_NewTicketBaseMessage.KnowledgebaseSuggestions);

            
            #line default
            #line hidden
WriteLiteral("</strong> &ndash;\r\n    <span");

WriteLiteral(" id=\"knowledgebase-articles-found\"");

WriteLiteral(">");

            
            #line 34 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                          Write(_NewTicketBaseMessage.KnowledgebaseSuggestionsFound);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    <span");

WriteLiteral(" id=\"knowledgebase-no-articles-found\"");

WriteLiteral(">");

            
            #line 35 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                             Write(_NewTicketBaseMessage.KnowledgebaseSuggestionsNotFound);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n    <div");

WriteLiteral(" id=\"knowledgebase-suggestions-articles\"");

WriteLiteral(">\r\n        ");

WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" id=\"divForDialogForKnowledgeBase\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var textareaId = \"tbMessage\";\r\n\r\n    $(document).ready(function () {\r\n   " +
"     tinymce.init({\r\n            selector: \'textarea.tinymce\',\r\n            cach" +
"e_suffix: \"?ver=\" + ver,\r\n            theme: \"silver\",\r\n            width: \"100%" +
"\",\r\n            plugins: [\"emoticons preview paste autolink autoresize code imag" +
"e searchreplace lists link charmap visualblocks fullscreen nonbreaking hr inser" +
"tdatetime textpattern media\"],\r\n            content_css: \"");

            
            #line 57 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
             Write(Url.Content("~/Content/tiny_mce.css"));

            
            #line default
            #line hidden
WriteLiteral(@""",
            toolbar: ""bold italic underline strikethrough | forecolor backcolor | bullist numlist | link unlink | image code preview blockquote | preparedReply knowledge userSignature"",
            entity_encoding: ""raw"",
            convert_fonts_to_spans: true,
            paste_data_images: true,
            language: language,
            branding: false,
            contextmenu: false,
            browser_spellcheck: true,
            setup: function (ed) {
                ed.on('keyPress', function (e) {

                });
");

            
            #line 73 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                 if (Model.canAccessToKnowledgeBase)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral(@"
                        ed.ui.registry.addButton('knowledge', {
                            text: Localization_Knowledge,
                            onAction: function (buttonApi) {
                                textareaId = ""tbMessage""; // nastavení pro partial
                                OnAjaxBegin(Localization_Loading);
                                $(""#divForDialogForKnowledgeBase"").empty();
                                $(""#divForDialogForKnowledgeBase"").load('");

            
            #line 84 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                                     Write(Url.Action("PartialDialogKnowledgeBaseForTicket", new { baseUrl = "KnowledgeBase" }));

            
            #line default
            #line hidden
WriteLiteral("', function() { OnAjaxComplete(); });\r\n                            }\r\n        " +
"                });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 88 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 90 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                 if (Model.PredefinedReplies.Any())
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral(@"
                        ed.ui.registry.addMenuButton('preparedReply', {
                            text: Localization_Answers,
                            fetch: function (callback) {
                                var items = [
");

            
            #line 101 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                     foreach (var item in Model.PredefinedReplies)
                                    {
                                        if (item.Key == -1)
                                        {
                                            foreach (var reply in item.Value)
                                            {

            
            #line default
            #line hidden
            
            #line 106 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                           Write(MakePredefinedReplyMenuItem(reply));

            
            #line default
            #line hidden
            
            #line 108 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                            
                                            }
                                        }
                                        else
                                        {

            
            #line default
            #line hidden
WriteLiteral("                                            ");

WriteLiteral("\r\n                                            {\r\n                                                type: \'nestedmenuitem\',\r\n                                                text: \'");

            
            #line 115 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                              Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Value.First().Category.Name.Replace("<", "").Replace(">", ""))));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                                                getSubmenuItems: function (callback) {\r\n                                                    return [\r\n");

            
            #line 118 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                        foreach (var reply in item.Value)
                                                        {

            
            #line default
            #line hidden
            
            #line 120 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                       Write(MakePredefinedReplyMenuItem(reply));

            
            #line default
            #line hidden
            
            #line 121 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                        }

            
            #line default
            #line hidden
WriteLiteral("                                                    ];\r\n                                                }\r\n                                            },\r\n");

WriteLiteral("                                            ");

WriteLiteral("\r\n");

            
            #line 130 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                        }
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                ];\r\n\r\n                                callback(" +
"items);\r\n                            }\r\n                        });\r\n         " +
"           ");

WriteLiteral("\r\n");

            
            #line 137 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 139 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                 if (Model.UserSignatures.Any())
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral(@"
                        ed.ui.registry.addMenuButton('userSignature', {
                            text: Localization_Signatures,
                            fetch: function (callback) {
                                var items = [
");

            
            #line 149 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                     foreach (UserSignature item in Model.UserSignatures)
                                    {

            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                        {\r\n                                            type: \'menuitem\',\r\n                                            text: \'");

            
            #line 151 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                      Write(Html.Raw(HttpUtility.JavaScriptStringEncode(item.Title.Replace("<", "").Replace(">", ""))));

            
            #line default
            #line hidden
WriteLiteral(@"',
                                            onAction: function (buttonApi) {
                                                OnAjaxBegin();
                                                $.get(
                                                    RQ_URL + ""/Account/GetUserSignatureHtml"",
                                                    {
                                                        id: ");

            
            #line 156 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                                        Write(item.Id);

            
            #line default
            #line hidden
WriteLiteral(@",
                                                    },
                                                    function (data) {
                                                        ed.execCommand('mceInsertContent', false, data);
                                                    },
                                                    ""html""
                                                )
                                                    .done(function () {
                                                        OnAjaxComplete();
                                                    });
                                            }
                                        },
                                        ");

WriteLiteral("\r\n");

            
            #line 175 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                ];\r\n\r\n                                callback(" +
"items);\r\n                            }\r\n                        });\r\n         " +
"           ");

WriteLiteral("\r\n");

            
            #line 182 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            }\r\n        });\r\n\r\n\r\n        $(\'#ddlTicketSubType option\').each(funct" +
"ion () {\r\n\r\n            var title;\r\n\r\n            switch ($(this).val()) {\r\n   " +
"             case \'");

            
            #line 192 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                  Write((int)TicketSubType.StandardChange);

            
            #line default
            #line hidden
WriteLiteral("\':\r\n                    title = \"");

            
            #line 193 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                         Write(_NewTicketBaseMessage.StandardChangeDescription);

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                    break;\r\n                case \'");

            
            #line 195 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                  Write((int)TicketSubType.NormalChange);

            
            #line default
            #line hidden
WriteLiteral("\':\r\n                    title = \"");

            
            #line 196 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                         Write(_NewTicketBaseMessage.NormalChangeDescription);

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                    break;\r\n                case \'");

            
            #line 198 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                  Write((int)TicketSubType.EmergencyChange);

            
            #line default
            #line hidden
WriteLiteral("\':\r\n                    title = \"");

            
            #line 199 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                         Write(_NewTicketBaseMessage.EmergencyChangeDescription);

            
            #line default
            #line hidden
WriteLiteral("\";\r\n                    break;\r\n            }\r\n\r\n            $(this).attr(\'t" +
"itle\', htmlDecode(title).replace(/\"/g, \"&quot;\"));\r\n        });\r\n\r\n\r\n        $(\'#" +
"ddlTicketSubType\').change(function () {\r\n            setTicketSubTypeDescriptio" +
"nText();\r\n\r\n            var ticketSubTypeEnumValue = $(\"#ddlTicketSubType\").val(" +
");\r\n\r\n\r\n");

WriteLiteral("\r\n\r\n        switch (ticketSubTypeEnumValue) {\r\n            case \'");

            
            #line 226 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
              Write((int)TicketSubType.StandardChange);

            
            #line default
            #line hidden
WriteLiteral("\':\r\n                $(\"#sliderChangeImpact\").slider(\"value\", 1);\r\n                " +
"$(\"#sliderChangeImpact\").slider(\"disable\");\r\n                setRiskCategor" +
"y(null, null);\r\n                break;\r\n            case \'");

            
            #line 230 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                  Write((int)TicketSubType.NormalChange);

            
            #line default
            #line hidden
WriteLiteral("\':\r\n                $(\"#sliderChangeImpact\").slider(\"enable\");\r\n                " +
"setRiskCategory(null, null);\r\n                break;\r\n            " +
"case \'");

            
            #line 234 "..\..\Transmitter\Rqst4.11.7639\TFS\Rules\Project7667\TFS.S014\Code\RequestorWebMVC\Views\Tickets\_NewTicketBaseMessage.cshtml"
                  Write((int)TicketSubType.EmergencyChange);

            
            #line default
            #line hidden
WriteLiteral("\':\r\n                $(\"#sliderChangeImpact\").slider(\"enable\");\r\n                " +
"break;\r\n        }\r\n\r\n    });\r\n\r\n    setTicketSubTypeDescriptionText();\r\n    ");
WriteLiteral("\r\n    });\r\n\r\n\r\n    function setTicketSubTypeDescriptionText() {\r\n        va" +
"r description = $(\"#ddlTicketSubType option:selected\").attr(\'title\');\r\n        " +
"description = description != null ? description : \'\';\r\n        $(\"#typeOfChang" +
"eDescription\").text(description);\r\n    }\r\n\r\n\r\n\r\n</script>\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
