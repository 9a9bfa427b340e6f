namespace ASP
{
    #line hidden

    using System;
    using System.IO;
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
    using System.Web.WebPages.Html;
    using RequestorWebMVC; 
    using RequestorWebMVC.Models;
    using Trirand.Web.Mvc;
    
    
    #line 2 "..\..\Views\Tickets\TicketView.cshtml"
    using System.Net.Http;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Tickets\TicketView.cshtml"
    using System.Web.Http;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Tickets\TicketView.cshtml"
    using System.Web.Mvc.Html;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/TicketView.cshtml")]
    public partial class _Page_Views_Tickets_TicketView_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel>
    {

public System.Web.WebPages.HelperResult MakePredefinedReplyMenuItem(Requestor.Domain.Model.Entities.PredefinedReply reply)   {
return new System.Web.WebPages.HelperResult(__razor_helper_writer => {

            WriteLiteralTo(__razor_helper_writer, @"    ");

WriteLiteralTo(__razor_helper_writer, "\r\n        {\r\n        type: \'menuitem\',\r\n        text: \'");

            WriteTo(__razor_helper_writer, Html.Raw(HttpUtility.JavaScriptStringEncode(reply.Name.Replace("<", "").Replace(">", ""))));

WriteLiteralTo(__razor_helper_writer, "\',\r\n        onAction: function (buttonApi) { GetPredefinedReplyHtml(ed, ");

            WriteTo(__razor_helper_writer, reply.Id);

WriteLiteralTo(__razor_helper_writer, "); },\r\n        },\r\n    ");

WriteLiteralTo(__razor_helper_writer, "\r\n");

});

}

        #line hidden

        public _Page_Views_Tickets_TicketView_cshtml()
        {
        }

        /// <summary>
        /// Gets the current application instance.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }

        #pragma warning disable 169

        #line 7 "..\..\Views\Tickets\TicketView.cshtml"
 
        public override void Execute()
        {

            WriteLiteral("\r\n");

            
            #line 8 "..\..\Views\Tickets\TicketView.cshtml"
            
    ViewBag.Title = string.Format("[{0}] {1}", Model.TicketViewResult.ticket.TicketREF, Model.TicketViewResult.ticket.Subject);
    string ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;





WriteLiteral("\r\n\r\n");

            
            #line 16 "..\..\Views\Tickets\TicketView.cshtml"
 DefineSection("head", () => {

WriteLiteral("\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 478), Tuple.Create("\"", 550)
            
            #line 17 "..\..\Views\Tickets\TicketView.cshtml"
, Tuple.Create(Tuple.Create("", 485), Tuple.Create<System.Object, System.Int32>(Href("~/Content/bootstrap-colorpicker/css/bootstrap-colorpicker.min.css")
            
            #line default
            #line hidden
, 485), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 583), Tuple.Create("\"", 627)
            
            #line 18 "..\..\Views\Tickets\TicketView.cshtml"
, Tuple.Create(Tuple.Create("", 589), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/bootstrap-colorpicker.min.js")
            
            #line default
            #line hidden
, 589), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 674), Tuple.Create("\"", 732)
            
            #line 20 "..\..\Views\Tickets\TicketView.cshtml"
, Tuple.Create(Tuple.Create("", 681), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/TicketView.css?ver=" + ver)
            
            #line default
            #line hidden
, 681), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 780), Tuple.Create("\"", 840)
            
            #line 21 "..\..\Views\Tickets\TicketView.cshtml"
, Tuple.Create(Tuple.Create("", 787), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/chat-session.css?ver=" + ver)
            
            #line default
            #line hidden
, 787), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        var ticketId = ");

            
            #line 23 "..\..\Views\Tickets\TicketView.cshtml"
                    Write(Model.TicketViewResult.ticket.Id);

            
            #line default
            #line hidden
WriteLiteral("; ");

WriteLiteral("\r\n    </script>\r\n\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1087), Tuple.Create("\"", 1153)
            
            #line 26 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 1093), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-TicketView.js?ver=" + ver)
            
            #line default
            #line hidden
, 1093), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1200), Tuple.Create("\"", 1278)
            
            #line 27 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 1206), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-TicketView-Attachments.js?ver=" + ver)
            
            #line default
            #line hidden
, 1206), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n\r\n    <!-- Add fancyBox -->\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 1369), Tuple.Create("\"", 1429)
            
            #line 30 "..\..\Views\Tickets\TicketView.cshtml"
      , Tuple.Create(Tuple.Create("", 1376), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.fancybox.css?v=2.1.5")
            
            #line default
            #line hidden
, 1376), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" media=\"screen\"");

WriteLiteral(" />\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 1500), Tuple.Create("\"", 1563)
            
            #line 31 "..\..\Views\Tickets\TicketView.cshtml"
                                           , Tuple.Create(Tuple.Create("", 1506), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.fancybox.pack.js?v=2.1.5")
            
            #line default
            #line hidden
, 1506), false)
);

WriteLiteral("></script>\r\n\r\n    <!-- Optionally add helpers - button, thumbnail and/or media -->\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 1674), Tuple.Create("\"", 1742)
            
            #line 34 "..\..\Views\Tickets\TicketView.cshtml"
      , Tuple.Create(Tuple.Create("", 1681), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.fancybox-buttons.css?v=1.0.5")
            
            #line default
            #line hidden
, 1681), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" media=\"screen\"");

WriteLiteral(" />\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 1813), Tuple.Create("\"", 1879)
            
            #line 35 "..\..\Views\Tickets\TicketView.cshtml"
                                           , Tuple.Create(Tuple.Create("", 1819), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.fancybox-buttons.js?v=1.0.5")
            
            #line default
            #line hidden
, 1819), false)
);

WriteLiteral("></script>\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 1926), Tuple.Create("\"", 1990)
            
            #line 36 "..\..\Views\Tickets\TicketView.cshtml"
                                           , Tuple.Create(Tuple.Create("", 1932), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.fancybox-media.js?v=1.0.6")
            
            #line default
            #line hidden
, 1932), false)
);

WriteLiteral("></script>\r\n\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteAttribute("href", Tuple.Create(" href=\"", 2031), Tuple.Create("\"", 2098)
            
            #line 38 "..\..\Views\Tickets\TicketView.cshtml"
      , Tuple.Create(Tuple.Create("", 2038), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/jquery.fancybox-thumbs.css?v=1.0.7")
            
            #line default
            #line hidden
, 2038), false)
);

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" media=\"screen\"");

WriteLiteral(" />\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 2169), Tuple.Create("\"", 2234)
            
            #line 39 "..\..\Views\Tickets\TicketView.cshtml"
                                         , Tuple.Create(Tuple.Create("", 2175), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/jquery.fancybox-thumbs.js?v=1.0.7")
            
            #line default
            #line hidden
, 2175), false)
);

WriteLiteral("></script>\r\n\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 2260), Tuple.Create("\"", 2325)
            
            #line 41 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2266), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/fixed-ticket-header.js?ver=" + ver)
            
            #line default
            #line hidden
, 2266), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 2374), Tuple.Create("\"", 2446)
            
            #line 43 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2380), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-TicketStickyNote.js?ver=" + ver)
            
            #line default
            #line hidden
, 2380), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 2493), Tuple.Create("\"", 2567)
            
            #line 44 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2499), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-TicketSatisfaction.js?ver=" + ver)
            
            #line default
            #line hidden
, 2499), false)
);

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral("></script>\r\n\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 2639), Tuple.Create("\"", 2708)
            
            #line 46 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2645), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/functions-SelectForTags.js?ver=" + ver)
            
            #line default
            #line hidden
, 2645), false)
);

WriteLiteral("></script>\r\n\r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 2732), Tuple.Create("\"", 2769)
            
            #line 48 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2739), Tuple.Create<System.Object, System.Int32>(Href("~/Content/jquery.circliful.css")
            
            #line default
            #line hidden
, 2739), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 2819), Tuple.Create("\"", 2861)
            
            #line 49 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2825), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/jquery.circliful.edited.js")
            
            #line default
            #line hidden
, 2825), false)
);

WriteLiteral("></script>\r\n\r\n    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteAttribute("src", Tuple.Create(" src=\"", 2910), Tuple.Create("\"", 2967)
            
            #line 51 "..\..\Views\Tickets\TicketView.cshtml"
               , Tuple.Create(Tuple.Create("", 2916), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/select2Tree.js?ver=" + ver)
            
            #line default
            #line hidden
, 2916), false)
);

WriteLiteral("></script>\r\n");

});


WriteLiteral("\r\n<div");

WriteLiteral(" id=\"divForDialogForKnowledgeBase\"");

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n</div>\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var deadlineAnimation = true; ");

WriteLiteral(@"
    var previousSubject = '");

            
            #line 60 "..\..\Views\Tickets\TicketView.cshtml"
                      Write(HttpUtility.JavaScriptStringEncode(Model.TicketViewResult.ticket.Subject));

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    var privateMessage = ");

            
            #line 61 "..\..\Views\Tickets\TicketView.cshtml"
                    Write(Model.MessageIsPrivate.ToString().ToLower());

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var textareaId = \"\"; // nastavení pro partial (znalostí)\r\n    var userHasAccessToKnowledgeBase = ");

            
            #line 63 "..\..\Views\Tickets\TicketView.cshtml"
                                  Write(Json.Encode(Model.canAccessToKnowledgeBase));

            
            #line default
            #line hidden
WriteLiteral(";\r\n    var ticketUrl = \'");

            
            #line 64 "..\..\Views\Tickets\TicketView.cshtml"
               Write(!string.IsNullOrEmpty(Request.Url.Query) ? Request.Url.AbsoluteUri.Replace(Request.Url.Query, "") : Request.Url.AbsoluteUri);

            
            #line default
            #line hidden
WriteLiteral("\';\r\n    var loggedUserProviderKey = \'");

            
            #line 65 "..\..\Views\Tickets\TicketView.cshtml"
                            Write(Model.loggedUser.UserProviderKey);

            
            #line default
            #line hidden
WriteLiteral(@"';

    function InitTinyMCE(id) {
        var absoluteUrls = id == ""tbMessageViaEmail"";

        tinymce.init({
            selector: ""#"" + id,
            cache_suffix: ""?ver="" + ver,
            theme: ""silver"",
            width: ""100%"",
            plugins: [""emoticons preview paste autolink autoresize code image searchreplace lists link charmap visualblocks fullscreen nonbreaking hr insertdatetime textpattern media noneditable""],
            content_css: [
                RQ_URL + '/Content/tiny_mce.css?ver=2',
                RQ_URL + '/Content/fontawesome-all.min.css?ver=1',
                RQ_URL + '/Content/v4-shims.min.css?ver=1'],
            toolbar: ""bold italic underline strikethrough | forecolor backcolor | bullist numlist | link unlink | image code preview blockquote | preparedReply knowledge userSignature"",
            entity_encoding: ""raw"",
            autoresize_min_height: 50,
            convert_fonts_to_spans: true,
            paste_data_images: true,
            language: language,
            branding: false,
            contextmenu: false,
            browser_spellcheck: true,
            paste_auto_cleanup_on_paste: true,
            relative_urls: !absoluteUrls,
            remove_script_host: !absoluteUrls,
            //auto_focus: id,
            setup: function (ed) {
                ed.on('keypress', function (e) {
                    if (keypressed++ >= 30) { //30 znaku self napise a provede save
                        SaveMessageDraft(id);
                        keypressed = 0;
                    }
                });

                ed.on('ExecCommand', function(e) {
                    if (e.command == ""mceNewDocument"") {
                        ClearMessageDraft(id);
                    }
                });
");

            
            #line 101 "..\..\Views\Tickets\TicketView.cshtml"
                 if (Model.canAccessToKnowledgeBase)
                {

                    
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                        ed.ui.registry.addButton(\'knowledge\', {\r\n                            " +
"text: Localization_Knowledge,\r\n                            onAction: func" +
"tion (buttonApi) {\r\n                                textareaId = id; // n" +
"astavení pro partial\r\n                                OnAjaxBegin(Localiza" +
"tion_Loading);\r\n                                $(\"#divForDialogForKnowledgeB" +
"ase\").empty();\r\n                                $(\"#divForDialogForKnowl" +
"edgeBase\").load(\'");

            
            #line 114 "..\..\Views\Tickets\TicketView.cshtml"
                                                                                Write(Url.Action("PartialDialogKnowledgeBaseForTicket", new { controller = "KnowledgeBase" }));

            
            #line default
            #line hidden
WriteLiteral("\', function() { OnAjaxComplete(); });\r\n                            }\r\n          " +
"              });\r\n                    ");

WriteLiteral("\r\n");

            
            #line 117 "..\..\Views\Tickets\TicketView.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                ");

            
            #line 118 "..\..\Views\Tickets\TicketView.cshtml"
                 if (Model.PredefinedReplies.Any())
                {

                    
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                        ed.ui.registry.addMenuButton(\'preparedReply\', {\r\n                " +
"            text: Localization_Answers,\r\n                            fetch:" +
" function (callback) {\r\n                                var items = [\r\n");

            
            #line 125 "..\..\Views\Tickets\TicketView.cshtml"
                                      foreach (var replyGroups in Model.PredefinedReplies)
                                    {
                                        if (replyGroups.Key == -1)
                                        {
                                           foreach (var reply in replyGroups.Value)
                                           {
            
            #line default
            #line hidden
            
            #line 130 "..\..\Views\Tickets\TicketView.cshtml"
                                       Write(MakePredefinedReplyMenuItem(reply));

            
            #line default
            #line hidden
            
            #line 130 "..\..\Views\Tickets\TicketView.cshtml"
                                                                        
                                           }
                                        }
                                        else
                                        {

                                    
            
            #line default
            #line hidden
WriteLiteral("                                            ");

WriteLiteral("\r\n                                            {\r\n                                                type: \'nestedmenuitem\',\r\n                                                text: \'");

            
            #line 140 "..\..\Views\Tickets\TicketView.cshtml"
                                                          Write(Html.Raw(HttpUtility.JavaScriptStringEncode(replyGroups.Value.First().Category.Name.Replace("<", "").Replace(">", ""))));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                                                getSubmenuItems: function (callback" +
") {\r\n                                                    return [\r\n");

            
            #line 142 "..\..\Views\Tickets\TicketView.cshtml"
                                                 foreach (var reply in replyGroups.Value)
                                                {
            
            #line default
            #line hidden
            
            #line 144 "..\..\Views\Tickets\TicketView.cshtml"
                                           Write(MakePredefinedReplyMenuItem(reply));

            
            #line default
            #line hidden
            
            #line 144 "..\..\Views\Tickets\TicketView.cshtml"
                                                               
                                                }

            
            #line default
            #line hidden
WriteLiteral("                                                    ];\r\n                              " +
"                  }\r\n                                            },\r\n    " +
"                                        ");

WriteLiteral("\r\n");

            
            #line 150 "..\..\Views\Tickets\TicketView.cshtml"
                                        }
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                ];\r\n\r\n                                callback(items" +
");\r\n                            }\r\n                        });\r\n           " +
"         ");

WriteLiteral("\r\n");

            
            #line 157 "..\..\Views\Tickets\TicketView.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 158 "..\..\Views\Tickets\TicketView.cshtml"
                 if (Model.UserSignatures.Any())
                {

                    
            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                        ed.ui.registry.addMenuButton(\'userSignature\', {\r\n            " +
"                text: Localization_Signatures,\r\n                           " +
" fetch: function (callback) {\r\n                                var items = [" +
"\r\n");

            
            #line 165 "..\..\Views\Tickets\TicketView.cshtml"
                                     foreach (var us in Model.UserSignatures)
                                    {

                                        
            
            #line default
            #line hidden
WriteLiteral("                                        ");

WriteLiteral("\r\n                                        {\r\n                                       " +
"     type: \'menuitem\',\r\n                                            text:" +
" \'");

            
            #line 169 "..\..\Views\Tickets\TicketView.cshtml"
                                          Write(Html.Raw(HttpUtility.JavaScriptStringEncode(us.Title.Replace("<", "").Replace(">", ""))));
        
            
            #line default
            #line hidden
WriteLiteral("\',\r\n                                            onAction: function (buttonApi) {\r\n    " +
"                                            OnAjaxBegin();\r\n                " +
"                                $.get(\r\n                                     " +
"               RQ_URL + \"/Account/GetUserSignatureHtml\",\r\n                " +
"                                    {\r\n                                      " +
"                  id: ");

            
            #line 176 "..\..\Views\Tickets\TicketView.cshtml"
                                                                          Write(us.Id);

            
            #line default
            #line hidden
WriteLiteral(",\r\n                                                    },\r\n                    " +
"                                function (data) {\r\n                           " +
"                             ed.execCommand(\'mceInsertContent\', false, data);\r\n " +
"                                                   },\r\n                    " +
"                                \"html\"\r\n                                     " +
"           )\r\n                                                    .done(func" +
"tion () {\r\n                                                        OnAjaxComp" +
"lete();\r\n                                                    });\r\n            " +
"                                }\r\n                                        }" +
",\r\n                                        ");

WriteLiteral("\r\n");

            
            #line 190 "..\..\Views\Tickets\TicketView.cshtml"
                                    }

            
            #line default
            #line hidden
WriteLiteral("                                ];\r\n\r\n                                callback(items" +
");\r\n                            }\r\n                        });\r\n           " +
"         ");

WriteLiteral("\r\n");

            
            #line 197 "..\..\Views\Tickets\TicketView.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral(@"
                ed.on('Click', function(e) {
                    if ($(e.target).is('button.js-history-show') || $(e.target).parent().is('button.js-history-show')) {
                        $(e.target).css('background-color', 'yellow');
                        $(e.target).closest('body').find('.js-history-content').show();
                        $(e.target).closest('body').find('#divHistoryButton').remove();
                    }
                    else if ($(e.target).is('a.js-history-remove') || $(e.target).parent().is('a.js-history-remove')) {
                        $(e.target).closest('body').find('.js-history-content').remove();
                        $(e.target).closest('body').find('#divHistoryButton').remove();
                    }
                });
            },
            init_instance_callback: function (editor) { OnTinyMceInit(id) } // to be executed when all editor instances have finished their initialization
        });
    }
</script>

");

WriteLiteral("\r\n<input");

WriteLiteral(" id=\"hiddenArchive\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 11858), Tuple.Create("\"", 11908)
            
            #line 216 "..\..\Views\Tickets\TicketView.cshtml"
                , Tuple.Create(Tuple.Create("", 11866), Tuple.Create<System.Object, System.Int32>(Model.TicketNavigation.Archive.ToString()
            
            #line default
            #line hidden
, 11866), false)
);

WriteLiteral(" />\r\n<input");

WriteLiteral(" id=\"hiddenSortBy\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 11952), Tuple.Create("\"", 11990)
            
            #line 217 "..\..\Views\Tickets\TicketView.cshtml"
                  , Tuple.Create(Tuple.Create("", 11960), Tuple.Create<System.Object, System.Int32>(Model.TicketNavigation.SortBy
            
            #line default
            #line hidden
, 11960), false)
);

WriteLiteral(" />\r\n<input");

WriteLiteral(" id=\"hiddenSortByDesc\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 12038), Tuple.Create("\"", 12091)
            
            #line 218 "..\..\Views\Tickets\TicketView.cshtml"
          , Tuple.Create(Tuple.Create("", 12046), Tuple.Create<System.Object, System.Int32>(Model.TicketNavigation.SortByDesc.ToString()
            
            #line default
            #line hidden
, 12046), false)
);

WriteLiteral(" />\r\n<input");

WriteLiteral(" id=\"hiddenViewId\"");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 12135), Tuple.Create("\"", 12173)
            
            #line 219 "..\..\Views\Tickets\TicketView.cshtml"
                , Tuple.Create(Tuple.Create("", 12143), Tuple.Create<System.Object, System.Int32>(Model.TicketNavigation.ViewId
            
            #line default
            #line hidden
, 12143), false)
);

WriteLiteral(" />\r\n\r\n<div");

WriteLiteral(" id=\"ticketViewDiv\"");

WriteLiteral(">\r\n");

            
            #line 222 "..\..\Views\Tickets\TicketView.cshtml"
Html.RenderPartial("_TicketView", Model);

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n");

            
            #line 224 "..\..\Views\Tickets\TicketView.cshtml"
 if (Model.loggedUser.IsOperator)
{
    
            
            #line default
            #line hidden
            
            #line 225 "..\..\Views\Tickets\TicketView.cshtml"
Html.RenderPartial("_Tickets-Merge");

            
            #line default
            #line hidden
            
            #line 225 "..\..\Views\Tickets\TicketView.cshtml"
                                  
}

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

        }

        #pragma warning restore 1591
    }
}
#pragma warning restore 1591
