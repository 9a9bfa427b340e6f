#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 4 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    using RequestorLicense;
    
    #line default
    #line hidden
    using Requestor.Application.Security.Identity;
    using Requestor.Domain.Enumerations.Filters;
    
    #line 1 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Models;
    
    #line 2 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    using Trirand;
    using Trirand.Web.Mvc;
    using Trirand.Web.UI.WebControls;
    using Requestor.Application.Core.Config;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Model.LDAP.Attributes;
    using Requestor.Domain.Model.Filters;
    using Requestor.Application.Core.Extensions;
    using Requestor.Application.Core.Utilities;
    
    #line 7 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    using MvcSiteMapProvider.Web.Html;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    using MvcSiteMapProvider.Web.Html.Models;
    
    #line default
    #line hidden
    using Microsoft.AspNet.Identity;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Tickets/_NewAnonymous.cshtml")]
    public class _Page_Views_Tickets__NewAnonymous_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.NewTicketAnonymousModel>
    {
        public _Page_Views_Tickets__NewAnonymous_cshtml()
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

Random rand = new Random();
int uniqueIdentifierForImageQuery = rand.Next();

            
            #line default
            #line hidden
WriteLiteral("\r\n<script");

WriteLiteral(" src=\'https://www.google.com/recaptcha/api.js\'");

WriteLiteral(" async defer></script>\r\n\r\n");


            
            #line 36 "..\..\Views\Tickets\_NewAnonymous.cshtml"
using (Ajax.BeginForm("NewAnonymousPost", new { area = "", controller = "Tickets" }, new AjaxOptions { 
    OnFailure = "OnCatchExeptionForAjaxFormFailure", 
    OnSuccess = "OnNewAnonymousTicketSuccess", 
    HttpMethod = "POST" 
}, new { enctype = "multipart/form-data", id = "formNewTicketAnonymous", @class = "simplest-form" }))
{

            
            #line default
            #line hidden
WriteLiteral("    <h1");

WriteLiteral(" class=\"mt-2 mb-3\"");

WriteLiteral(">");

            
            #line 37 "..\..\Views\Tickets\_NewAnonymous.cshtml"
         Write(LocalResources.Tickets.NewAnonymous.NewTicket);

            
            #line default
            #line hidden
WriteLiteral("</h1>\r\n");


            
            #line 38 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    if (!Request.IsAuthenticated)
    {

            
            #line default
            #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"font-weight-bold\"");

WriteLiteral(">");

            
            #line 40 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                            Write(Html.DisplayNameFor(m => m.Email));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("            ");

            
            #line 41 "..\..\Views\Tickets\_NewAnonymous.cshtml"
       Write(Html.TextBoxFor(m => m.Email, new { @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"text-danger\"");

WriteLiteral(">");

            
            #line 42 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                    Write(Html.ValidationMessageFor(m => m.Email));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n        </div>\r\n");


            
            #line 44 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"font-weight-bold\"");

WriteLiteral(">");

            
            #line 45 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                        Write(Html.DisplayNameFor(m => m.Subject));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("        ");

            
            #line 46 "..\..\Views\Tickets\_NewAnonymous.cshtml"
   Write(Html.TextBoxFor(m => m.Subject, new { @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"text-danger\"");

WriteLiteral(">");

            
            #line 47 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                Write(Html.ValidationMessageFor(m => m.Subject));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n");

WriteLiteral("        ");

            
            #line 49 "..\..\Views\Tickets\_NewAnonymous.cshtml"
   Write(Html.HiddenFor(m => m.MessageIsHtml));

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"font-weight-bold\"");

WriteLiteral(">");

            
            #line 52 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                        Write(Html.DisplayNameFor(m => m.Message));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n");

WriteLiteral("        ");

            
            #line 53 "..\..\Views\Tickets\_NewAnonymous.cshtml"
   Write(Html.TextAreaFor(m => m.Message, new { id = "tbMessage", style = "height: 200px; max-width: 100%;", @class = "form-control" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("        ");

            
            #line 54 "..\..\Views\Tickets\_NewAnonymous.cshtml"
   Write(Html.HiddenFor(m => m.MessageHidden, new { id = "hiddenMessage" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n        <div");

WriteLiteral(" id=\"divMessageRequired\"");

WriteLiteral(" class=\"text-danger\"");

WriteLiteral(" style=\"display:none; margin-top: 5px; margin-bottom: 5px;\"");

WriteLiteral(">");

            
            #line 55 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                                              Write(LocalResources.Tickets._NewTicketBaseMessage.MessageRequired);

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n\r\n");


            
            #line 57 "..\..\Views\Tickets\_NewAnonymous.cshtml"
        if (CustomPagesConfig.loadedConfig.LogOnPage.AllowAttachments)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"attachments-area-below-textarea\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(" class=\"containerAttachments\"");

WriteLiteral(">\r\n                    <div>\r\n                        <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 62 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                                 Write(GlobalResources.Global.AttachFiles);

            
            #line default
            #line hidden
WriteLiteral("</a>\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

            
            #line 65 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                   Write(GlobalResources.Global.NoAttachementRuntimeFound);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n\r\n                <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"IdentifierForAsyncAttachments\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2541), Tuple.Create("\"", 2585)
            
            #line 69 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                                   , Tuple.Create(Tuple.Create("", 2549), Tuple.Create<System.Object, System.Int32>(Model.IdentifierForAsyncAttachments
            
            #line default
            #line hidden
, 2549), false)
);

WriteLiteral(" /> ");

WriteLiteral("\r\n            </div>\r\n");


            
            #line 71 "..\..\Views\Tickets\_NewAnonymous.cshtml"
        }

            
            #line default
            #line hidden
WriteLiteral("\r\n    </div>\r\n");


            
            #line 73 "..\..\Views\Tickets\_NewAnonymous.cshtml"

    if (!Request.IsAuthenticated && CustomPagesConfig.loadedConfig.LogOnPage.Captcha)
    {
        if (RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.RequestorCaptcha)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                <input");

WriteLiteral(" type=\"text\"");

WriteAttribute("name", Tuple.Create(" name=\"", 3055), Tuple.Create("\"", 3091)
            
            #line 77 "..\..\Views\Tickets\_NewAnonymous.cshtml"
, Tuple.Create(Tuple.Create("", 3062), Tuple.Create<System.Object, System.Int32>(Html.NameFor(m => m.Captcha)
            
            #line default
            #line hidden
, 3062), false)
);

WriteLiteral(" class=\"form-control inline\"");

WriteLiteral(" maxlength=\"4\"");

WriteLiteral(" autocomplete=\"off\"");

WriteLiteral(" style=\"width: 92px;\"");

WriteAttribute("value", Tuple.Create(" value=\"", 3174), Tuple.Create("\"", 3196)
            
            #line 77 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                                                                       , Tuple.Create(Tuple.Create("", 3182), Tuple.Create<System.Object, System.Int32>(Model.Captcha
            
            #line default
            #line hidden
, 3182), false)
);

WriteLiteral(" />\r\n                <span");

WriteLiteral(" class=\"margin-left-small\"");

WriteLiteral(">");

            
            #line 78 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                           Write(LocalResources.Account.SelfRegistration.TypeCaptchaCharacters);

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n                <div");

WriteLiteral(" class=\"margin-top-small\"");

WriteLiteral(">\r\n                    <img");

WriteAttribute("src", Tuple.Create(" src=\"", 3393), Tuple.Create("\"", 3444)
            
            #line 80 "..\..\Views\Tickets\_NewAnonymous.cshtml"
, Tuple.Create(Tuple.Create("", 3399), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Account/GetCaptcha")
            
            #line default
            #line hidden
, 3399), false), Tuple.Create(Tuple.Create("", 3435), Tuple.Create("?", 3435), true), Tuple.Create(Tuple.Create("", 3436), Tuple.Create<System.Object, System.Int32>(uniqueIdentifierForImageQuery
            
            #line default
            #line hidden
, 3436), false));

WriteLiteral(" alt=\"captcha\"");

WriteLiteral(" style=\"vertical-align: middle;\"");

WriteLiteral(" />\r\n                </div>       \r\n                <div");

WriteLiteral(" class=\"text-danger\"");

WriteLiteral(">");

            
            #line 82 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                      Write(Html.ValidationMessageFor(m => m.Captcha));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n");


            
            #line 84 "..\..\Views\Tickets\_NewAnonymous.cshtml"
        }
        else if (RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaNoCaptchaV2)
        {

            
            #line default
            #line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"g-recaptcha\"");

WriteLiteral(" data-sitekey=\"");

            
            #line 87 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                                                      Write(RequestorConfig.loadedConfig.Captcha.SiteKey);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral("></div>\r\n                <div");

WriteLiteral(" class=\"text-danger\"");

WriteLiteral(">");

            
            #line 88 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                          Write(Html.ValidationMessageFor(m => m.Captcha));

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n            </div>\r\n");


            
            #line 90 "..\..\Views\Tickets\_NewAnonymous.cshtml"
        }
    }


            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"clear\"");

WriteLiteral(">\r\n\r\n    </div>\r\n");


            
            #line 95 "..\..\Views\Tickets\_NewAnonymous.cshtml"

    

            
            #line default
            #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <div>\r\n");


            
            #line 98 "..\..\Views\Tickets\_NewAnonymous.cshtml"
            if (!Request.IsAuthenticated && CustomPagesConfig.loadedConfig.LogOnPage.Captcha && RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaInvisible)
            {

            
            #line default
            #line hidden
WriteLiteral("                <input");

WriteLiteral(" id=\"submitButton\"");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4436), Tuple.Create("\"", 4482)
            
            #line 100 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                   , Tuple.Create(Tuple.Create("", 4444), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets.NewTicket.Send
            
            #line default
            #line hidden
, 4444), false)
);

WriteLiteral(" class=\"btn btn-primary g-recaptcha\"");

WriteLiteral(" data-sitekey=\"");

            
            #line 101 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                                                                                      Write(RequestorConfig.loadedConfig.Captcha.SiteKey);

            
            #line default
            #line hidden
WriteLiteral("\"");

WriteLiteral(" data-callback=\'onSubmit\'");

WriteLiteral(" />\r\n");


            
            #line 102 "..\..\Views\Tickets\_NewAnonymous.cshtml"
            }
            else
            {

            
            #line default
            #line hidden
WriteLiteral("                <input");

WriteLiteral(" id=\"submitButton\"");

WriteLiteral(" type=\"submit\"");

WriteAttribute("value", Tuple.Create(" value=\"", 4712), Tuple.Create("\"", 4758)
            
            #line 105 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                   , Tuple.Create(Tuple.Create("", 4720), Tuple.Create<System.Object, System.Int32>(LocalResources.Tickets.NewTicket.Send
            
            #line default
            #line hidden
, 4720), false)
);

WriteLiteral(" class=\"btn btn-primary\"");

WriteLiteral(" />\r\n");


            
            #line 106 "..\..\Views\Tickets\_NewAnonymous.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("        </div>\r\n    </div>\r\n");


            
            #line 109 "..\..\Views\Tickets\_NewAnonymous.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("\r\n");


            
            #line 111 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    if (!Request.IsAuthenticated && CustomPagesConfig.loadedConfig.LogOnPage.Captcha && RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaInvisible)
    {

            
            #line default
            #line hidden
WriteLiteral("    <script>\r\n        function onSubmit(token) {\r\n            $(\"#formNewTicketAnonymous\")" +
".submit();\r\n        }\r\n    </script>\r\n");


            
            #line 118 "..\..\Views\Tickets\_NewAnonymous.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n        var uploader;\r\n        var filesUploaded = false;\r\n\r\n        $(document).rea" +
"dy(function () {\r\n\r\n");


            if (CustomPagesConfig.loadedConfig.LogOnPage.HtmlEditor)
            {

WriteLiteral("                ");

WriteLiteral("\r\n                tinymce.remove(\'#tbMessage\');\r\n                tinymce.init({\r\n     " +
"               selector: \'#tbMessage\',\r\n                    cache_suffix: \"?ver=\" + v" +
"er,\r\n                    theme: \"silver\",\r\n                    width: \"100%\",\r\n     " +
"               plugins: [\"emoticons preview paste autolink autoresize code textcolor\"]," +
"\r\n                    content_css: \"");

Write(Url.Content("~/Content/tiny_mce.css"));

WriteLiteral("\",\r\n                    toolbar: \"pastetext | bold italic strikethrough | fontsizese" +
"lect | forecolor | bullist numlist | link unlink | removeformat | undo redo | charm" +
"ap emotions | code preview\",\r\n                    entity_encoding: \"raw\",\r\n        " +
"            convert_fonts_to_spans: true,\r\n                    paste_data_images: true" +
",\r\n                    language: language,\r\n                    branding: false,\r\n " +
"                   contextmenu: false,\r\n                    browser_spellcheck: true,\r" +
"\n                });\r\n                ");

WriteLiteral("\r\n");

            }

WriteLiteral("\r\n");


            
            #line 121 "..\..\Views\Tickets\_NewAnonymous.cshtml"
 if (CustomPagesConfig.loadedConfig.LogOnPage.AllowAttachments)
 {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("\r\n                uploader = new plupload.Uploader({\r\n                    runtimes:" +
" \'html5,flash,silverlight\',\r\n                    url: \'");

            
            #line 129 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                 Write(Url.Action("UploadAttachmentAjax", new { controller = "Tickets", area = "" }));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    browse_button: \'pickfiles\',\r\n                    container: " +
"\'containerAttachments\',\r\n                    max_file_size: \'100mb\',\r\n              " +
"      chunk_size: \'1mb\',\r\n                    unique_names: false,\r\n                " +
"    multiple_queues: false,\r\n                    multipart_params: { identifierForAsy" +
"ncAttachments: \"");

            
            #line 136 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                                                          Write(Model.IdentifierForAsyncAttachments);

            
            #line default
            #line hidden
WriteLiteral("\" },\r\n                    flash_swf_url: \'");

            
            #line 138 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                           Write(Url.Content("~/Scripts/plupload/Moxie.swf"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    silverlight_xap_url: \'");

            
            #line 139 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                                 Write(Url.Content("~/Scripts/plupload/Moxie.xap"));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n                });\r\n\r\n                uploader.bind(\'Init\', function (up, params" +
") {\r\n                    //$(\'#filelist\').html(\"<div>Current runtime: \" + params.runt" +
"ime + \"</div>\");\r\n                    $(\'#filelist\').html(\"<ul");

WriteLiteral(" id=\\");

WriteLiteral("\"filelistul\\\"></ul>\");\r\n                });\r\n\r\n                uploader.init();\r\n\r\n  " +
"              uploader.bind(\'FilesAdded\', function (up, files) {\r\n                  " +
"  $.each(files, function (i, file) {\r\n                        $(\'#filelistul\').append(" +
"\r\n                        \'<li");

WriteLiteral(" id=\"liFile\' + file.id + \'\"");

WriteLiteral(" class=\"text-with-hiding-buttons\"");

WriteLiteral(">\' +\r\n                        \'<span>\' + file.name + \' <em>(\' + formatSize(file.siz" +
"e) + \')</em></span> <b></b><a");

WriteLiteral(" class=\"hiddenButton delete\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral(" onclick=\"javascript:uploader.removeFile(uploader.getFile(\\\'\' + file.id + \'\\\'))" +
"; $(\\\'#liFile\' + file.id + \'\\\').remove();\"");

WriteLiteral(" title=\"\' + Localization_Remove + \'\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i></a>\' + \'</li>\');\r\n                    });\r\n\r\n                    up.refresh();" +
" // Reposition Flash/Silverlight\r\n                });\r\n\r\n                uploader.bin" +
"d(\'UploadProgress\', function (up, file) {\r\n                    $(\'#liFile\' + file.id " +
"+ \" b\").html(file.percent + \"%\");\r\n                });\r\n\r\n                uploader.b" +
"ind(\'Error\', function (up, err) {\r\n                    if (err.code == -600)\r\n      " +
"                  $(\'#filelist\').append(\'<div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\' + Localization_Error + \': \' + Localization_FileSizeIsGreaterThan + \' 100 MB\'" +
" + (err.file ? \', \' + Localization_File + \': \' + err.file.name : \"\") + \'</div>\');\r\n " +
"                   else\r\n                        $(\'#filelist\').append(\'<div");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\' + Localization_Error + \': \' + err.code + \', \' + Localization_Message + \': \' + e" +
"rr.message + (err.file ? \', \' + Localization_File + \': \' + err.file.name : \"\") + \'</div" +
">\');\r\n\r\n                    up.refresh(); // Reposition Flash/Silverlight\r\n          " +
"      });\r\n\r\n                var total_upload_files = 0;\r\n\r\n                uploader" +
".bind(\'QueueChanged\', function(up, files) {\r\n                    total_upload_files = " +
"uploader.files.length;\r\n                });\r\n\r\n                uploader.bind(\'FileUplo" +
"aded\', function (up, file) {\r\n                    $(\'#liFile\' + file.id + \" b\").html(" +
"\"100%\");\r\n                    total_upload_files--;\r\n\r\n                    if (total_u" +
"pload_files == 0) {\r\n                        filesUploaded = true;\r\n                  " +
"      $(\"#formNewTicketAnonymous\").submit();\r\n                    }\r\n                " +
"});\r\n                ");

WriteLiteral("\r\n");


            
            #line 200 "..\..\Views\Tickets\_NewAnonymous.cshtml"
}

            
            #line default
            #line hidden
WriteLiteral("        });\r\n\r\n        $(\"#formNewTicketAnonymous\").submit(function () {\r\n");


            if (CustomPagesConfig.loadedConfig.LogOnPage.HtmlEditor)
            {

WriteLiteral("                ");

WriteLiteral("\r\n            var message = window.tinyMCE.get(\'tbMessage\').getContent();\r\n         " +
"       ");

WriteLiteral("\r\n");

            }
            else
            {

WriteLiteral("                ");

WriteLiteral("\r\n            var message = $(\'#tbMessage\').val();\r\n                ");

WriteLiteral("\r\n");

            }

WriteLiteral("\r\n            var isMessageValid = message.length > 0;\r\n\r\n            if (isMessageVa" +
"lid) {\r\n                $(\'#divMessageRequired\').hide();\r\n            }\r\n           " +
" else {\r\n                $(\'#divMessageRequired\').show();\r\n            }\r\n\r\n       " +
"     if ($(\"#formNewTicketAnonymous\").valid() && isMessageValid) {\r\n                $" +
"(\":submit\", this).attr(\"disabled\", \"disabled\");\r\n                $(\'#pickfiles\').cs" +
"s({ visibility: \"hidden\" });\r\n                $(\'#hiddenMessage\').val(message);\r\n\r\n\r\n");


            
            #line 216 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                if (CustomPagesConfig.loadedConfig.LogOnPage.AllowAttachments)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                    if (uploader.files.length > 0) {\r\n                        " +
"$(\'div[id^=\"divFile\"] a\').hide(); //");

WriteLiteral("\r\n                        if (!filesUploaded) {\r\n                            uploade" +
"r.start();\r\n                            return false; //");

WriteLiteral("\r\n                        }\r\n                    }\r\n                    ");

WriteLiteral("\r\n");


            
            #line 226 "..\..\Views\Tickets\_NewAnonymous.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("            }\r\n            else {\r\n                return false; //");

WriteLiteral("\r\n            }\r\n        });\r\n\r\n        function OnNewAnonymousTicketSuccess(result) {" +
"\r\n            if (result.success) {\r\n                window.location.href = result.url" +
";\r\n            } else {\r\n                $(\":submit\").removeAttr(\"disabled\");\r\n        " +
"        if (result.error) {\r\n                    ShowError(result.operationMessage.Messa" +
"ge);\r\n                } else {\r\n                    $(\'#NewTicketAnonymousDiv\').html(" +
"result); //some form errors, redisplay form\r\n                }\r\n            }\r\n         " +
"}\r\n\r\n        function formatSize(bytes) {\r\n            if (bytes < 10 * 1024)\r\n         " +
"       return bytes + \"&nbsp;B\";\r\n            else if (bytes < 10 * 1024 * 1024)\r\n        " +
"        return Math.round(bytes / 1024) + \"&nbsp;kB\";\r\n            else\r\n                ret" +
"urn Math.round(bytes / 1024 / 1024) + \"&nbsp;MB\";\r\n        }\r\n</script>");

        }
    }
}
#pragma warning restore 1591
