namespace ASP
{
#line hidden
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Linq;
    using Requestor.Domain.Model.Entities;
    using RequestorWebMVC;
    using RequestorWebMVC.App_Start;
    using Requestor.Domain.Repository;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Controllers;
    using System.Collections.Generic;
    using Trirand.Web.Mvc;
    using System.Data;
    using RequestorWebMVC.Models.Extensions;
    
    #line 3 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    using System.IO;
    using System.Xml.Serialization;
    using System.Text;
    using System.Web.Script.Serialization;
    
    #line 4 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
    using RequestorWebMVC.Controllers;
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Areas/Precompiled/Views/KnowledgeBaseArticle/_Article.cshtml")]
    public class _Page_Views_KnowledgeBaseArticle__Article_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.KnowledgeBaseArticleModel>
    {
        public string MakeAttachmentHyperlink(KbArticleAttachment att)
        {
            string size;
            if (att.ContentLength < 1024)
                size = att.ContentLength + "&nbsp;B";
            else if (att.ContentLength < 1024 * 1024)
                size = (att.ContentLength / 1024) + "&nbsp;kB";
            else
                size = (att.ContentLength / (1024 * 1024)) + "&nbsp;MB";
            string sizeText = "(" + size + ")";
            string fileName = HttpUtility.HtmlEncode(att.RealFileName);

            var sb = new StringBuilder();
            sb.Append(string.Format("<span id=\"{6}\" class=\"file\"><a href=\"{0}\" title=\"{1} ({2} B)\">{1}</a>&nbsp;<span class=\"size\">{3}</span>&nbsp;<a data-toggle=\"tooltip\" data-placement=\"bottom\" title=\"{7}\" href=\"{4}\" onclick=\"deleteAttachment({5})\"><i class='fa fa-trash' style='color:#990000;' aria-hidden='true'></i></a></span>",
                Url.Action("GetAttachment", new { controller = "KnowledgeBaseArticle", id = att.Id }),
                fileName,
                att.ContentLength,
                sizeText,
                "javascript:void(0)",
                att.Id,
                "file" + att.Id,
                GlobalResources.Global.Delete));
            return sb.ToString();
        }

        public string GetImagePath(KbArticleAttachment att)
        {
            var word = new Dictionary<string, string>
            {
                { ".dtd", "application/xml-dtd" },
                { ".doc", "application/msword" },
                { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
                { ".dotx", "application/vnd.openxmlformats-officedocument.wordprocessingml.template" }
            };
            var pdf = new Dictionary<string, string>
            {
                { ".pdf", "application/pdf" }
            };
            var powerPoint = new Dictionary<string, string>
            {
                { ".potx", "application/vnd.openxmlformats-officedocument.presentationml.template" },
                { ".ppsx", "application/vnd.openxmlformats-officedocument.presentationml.slideshow" },
                { ".ppt", "application/vnd.ms-powerpoint" },
                { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" }
            };
            var excel = new Dictionary<string, string>
            {
                { ".xls", "application/vnd.ms-excel" },
                { ".xlsb", "application/vnd.ms-excel.sheet.binary.macroEnabled.12" },
                { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
                { ".xltx", "application/vnd.openxmlformats-officedocument.spreadsheetml.template" }
            };

            if (word.ContainsValue(att.ContentType))
                return Url.Content("~/Images/KnowledgeBase/msword.png");
            if (pdf.ContainsValue(att.ContentType))
                return Url.Content("~/Images/KnowledgeBase/Pdf.png");
            if (powerPoint.ContainsValue(att.ContentType))
                return Url.Content("~/Images/KnowledgeBase/PowerPoint.png");
            if (excel.ContainsValue(att.ContentType))
                return Url.Content("~/Images/KnowledgeBase/Excel.png");
            return "";
        }

        public bool CheckKnowContentType(KbArticleAttachment att)
        {
            var knownTypes = new Dictionary<string, string>
            {
                { ".dtd", "application/xml-dtd" },
                { ".doc", "application/msword" },
                { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
                { ".dotx", "application/vnd.openxmlformats-officedocument.wordprocessingml.template" },
                { ".pdf", "application/pdf" },
                { ".potx", "application/vnd.openxmlformats-officedocument.presentationml.template" },
                { ".ppsx", "application/vnd.openxmlformats-officedocument.presentationml.slideshow" },
                { ".ppt", "application/vnd.ms-powerpoint" },
                { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" },
                { ".xls", "application/vnd.ms-excel" },
                { ".xlsb", "application/vnd.ms-excel.sheet.binary.macroEnabled.12" },
                { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
                { ".xltx", "application/vnd.openxmlformats-officedocument.spreadsheetml.template" }
            };
            return knownTypes.ContainsValue(att.ContentType);
        }

        public _Page_Views_KnowledgeBaseArticle__Article_cshtml()
        {
        }

        #line hidden

        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        public override void Execute()
        {


WriteLiteral("\r\n");

#line 6 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
 
    var membershipUser = Requestor.Application.Core.Users.MembershipR.GetUser();
    var version = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

#line default
#line hidden


WriteLiteral("\r\n");

WriteLiteral("\r\n");

#line 11 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
Write(Html.HiddenFor(m => m.IdentifierForAsyncAttachments));

#line default
#line hidden


WriteLiteral("\r\n\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"Title\"");

WriteLiteral(">");

#line 13 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                   Write(LocalResources.KnowledgeBaseArticle.New.NewArticle);

#line default
#line hidden

WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

#line 15 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
   Write(Html.TextBoxFor(m => m.Title, new { @class = "form-control" }));

#line default
#line hidden

WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n            <strong>");

#line 17 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
               Write(Html.ValidationMessageFor(m => m.Title));

#line default
#line hidden

WriteLiteral("</strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"TitleForTree\"");

WriteLiteral(">");

#line 21 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                        Write(LocalResources.KnowledgeBaseArticle.New.TitleForTree);

#line default
#line hidden

WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

#line 23 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
   Write(Html.TextBoxFor(m => m.TitleForTree, new { @class = "form-control" }));

#line default
#line hidden

WriteLiteral("\r\n        <div");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n            <strong>");

#line 25 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
               Write(Html.ValidationMessageFor(m => m.TitleForTree));

#line default
#line hidden

WriteLiteral("</strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"TitleForTree\"");

WriteLiteral(">");

#line 29 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                        Write(LocalResources.KnowledgeBaseArticle._Article.Text);

#line default
#line hidden

WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

#line 31 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
   Write(Html.TextAreaFor(m => m.TextHtml, new { @class = "tinymce" }));

#line default
#line hidden

WriteLiteral("\r\n        <div");

WriteLiteral(" id=\"TextValidate\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

#line 33 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
       Write(LocalResources.KnowledgeBaseArticle._Article.TextIsRequired);

#line default
#line hidden

WriteLiteral("\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"attachments-area-below-textarea\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(" class=\"containerAttachments\"");

WriteLiteral(">\r\n                <div>\r\n                    <a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

#line 38 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                          Write(GlobalResources.Global.AttachFiles);

#line default
#line hidden

WriteLiteral("</a>\r\n                </div>\r\n                <div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");

#line 46 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
if (Model.Attachments != null && Model.Attachments.Count() > 0)
{

#line default
#line hidden

WriteLiteral("    <div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n        <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(">");

#line 48 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                 Write(LocalResources.KnowledgeBaseArticle._Article.Attachments);

#line default
#line hidden

WriteLiteral("</label>\r\n        <div");

WriteLiteral(" class=\"col-md-10 margin-top\"");

WriteLiteral(">\r\n");

#line 50 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            
            var orderedPhotos = Model.Attachments.Where(x => x.IsImage).OrderBy(x => x.RealFileName).ToList();
            var orderedOther = Model.Attachments.Except(orderedPhotos).OrderBy(x => x.RealFileName).ToList();

#line default
#line hidden

WriteLiteral("\r\n\r\n");

#line 55 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
              
                foreach (var att in orderedPhotos)
                {

#line default
#line hidden

WriteLiteral("                <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2437), Tuple.Create("\"", 2472)
, Tuple.Create(Tuple.Create("", 2442), Tuple.Create("attachment-guid", 2442), true)
            , Tuple.Create(Tuple.Create("", 2457), Tuple.Create<System.Object, System.Int32>(att.FileName
, 2457), false)
);

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n                    <div>\r\n                        <i");

WriteLiteral(" class=\"fa fa-paperclip fa-flip-horizontal fa-fw\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                        ");

#line 63 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                   Write(Html.Raw(MakeAttachmentHyperlink(att)));

#line default
#line hidden

WriteLiteral("\r\n                    </div>\r\n                </div>\r\n");

#line 66 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                }

#line default
#line hidden

WriteLiteral("            ");

#line 67 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            foreach (var att in orderedOther)
            {
                if(CheckKnowContentType(att))
                {

#line default
#line hidden

WriteLiteral("                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 2893), Tuple.Create("\"", 2928)
, Tuple.Create(Tuple.Create("", 2898), Tuple.Create("attachment-guid", 2898), true)
            , Tuple.Create(Tuple.Create("", 2913), Tuple.Create<System.Object, System.Int32>(att.FileName
, 2913), false)
);

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 2988), Tuple.Create("\"", 3012)
, Tuple.Create(Tuple.Create("", 2994), Tuple.Create<System.Object, System.Int32>(GetImagePath(att)
, 2994), false)
);

WriteLiteral(" style=\"width:16px;height:16px;float:left;margin-right:6px;\"");

WriteLiteral(" />\r\n                        <div>\r\n");

WriteLiteral("                            ");

#line 71 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                       Write(Html.Raw(MakeAttachmentHyperlink(att)));

#line default
#line hidden

WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n");

#line 74 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                }
                else
                {

#line default
#line hidden

WriteLiteral("                    <div");

WriteAttribute("id", Tuple.Create(" id=\"", 3322), Tuple.Create("\"", 3357)
, Tuple.Create(Tuple.Create("", 3327), Tuple.Create("attachment-guid", 3327), true)
            , Tuple.Create(Tuple.Create("", 3342), Tuple.Create<System.Object, System.Int32>(att.FileName
, 3342), false)
);

WriteLiteral(" class=\"margin-bottom-small\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"fa fa-paperclip fa-flip-horizontal fa-fw\"");

WriteLiteral("></i>\r\n                        <span");

WriteAttribute("id", Tuple.Create(" id=\"", 3500), Tuple.Create("\"", 3535)
, Tuple.Create(Tuple.Create("", 3505), Tuple.Create("attachment-guid", 3505), true)
            , Tuple.Create(Tuple.Create("", 3520), Tuple.Create<System.Object, System.Int32>(att.FileName
, 3520), false)
);

WriteLiteral(" class=\"ticket-message-file\"");

WriteLiteral(">");

#line 78 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                                                                                 Write(Html.Raw(MakeAttachmentHyperlink(att)));

#line default
#line hidden

WriteLiteral("</span>\r\n                    </div>\r\n");

#line 80 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                }
            }

#line default
#line hidden

WriteLiteral("        </div>\r\n    </div>\r\n");

#line 83 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
}

#line default
#line hidden

WriteLiteral("\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

#line 85 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
Write(Html.LabelFor(m => m.CategoryId, new { @class = "control-label col-md-2" }));

#line default
#line hidden

WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

#line 87 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
   Write(Html.DropDownListTreeFor(
        m => m.CategoryId,
        Model.Categories,
        m => m.Children.ToList(),
        m => m.Id,
        m => m.Name,
        null,
        new Dictionary<string, object> { { "class", "searchable100Template" } })
    );

#line default
#line hidden

WriteLiteral("\r\n        <div");

WriteLiteral(" id=\"CategoryIdValidation\"");

WriteLiteral(" class=\"valid-error hidden\"");

WriteLiteral(">\r\n            <strong>");

#line 98 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
               Write(LocalResources.KnowledgeBaseArticle._Article.YouMustChooseAtLeastOneCategory);

#line default
#line hidden

WriteLiteral("</strong>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 104 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.CheckBoxFor(m => m.AnotherCategories, new { id = "AnotherCategories" }));

#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("                ");

#line 105 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.AnotherCategories);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 108 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.AnotherCategoriesDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"row another-categories\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

#line 111 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
       Write(Html.LabelFor(m => m.CategoriesId, new { @class = "control-label col-md-2" }));

#line default
#line hidden

WriteLiteral("\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 113 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.DropDownListTreeFor(
        m => m.CategoriesId,
        Model.Categories,
        m => m.Children.ToList(),
        m => m.Id,
        m => m.Name,
        null,
        new Dictionary<string, object> { { "class", "searchable100Template" }, { "multiple", "multiple" } })
    );

#line default
#line hidden

WriteLiteral("\r\n");

#line 121 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                
                    if(Model.CategoriesId != null && Model.CategoriesId.Count>0)
                    {

#line default
#line hidden

WriteLiteral("                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5279), Tuple.Create("\"", 5333)
            , Tuple.Create(Tuple.Create("", 5287), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.CategoriesId.ToList())
            , 5287), false)
);

WriteLiteral(" class=\"idCategories\"");

WriteLiteral(" />\r\n");

#line 124 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            }
            

#line default
#line hidden

WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

#line 130 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
Write(Html.LabelFor(m => m.SelectedFlags, new { @class = "control-label col-md-2" }));

#line default
#line hidden

WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

#line 132 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
   Write(Html.DropDownListFor(m => m.SelectedFlags, Model.Flags.Select(sl=>new SelectListItem {Text=sl, Value=sl}), new { @class = "searchableTags", multiple = "multiple", id = "SelectedFlags" }));

#line default
#line hidden

WriteLiteral("\r\n");

#line 133 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
        
            if(Model.SelectedFlags!=null && Model.SelectedFlags.Count>0)
            {

#line default
#line hidden

WriteLiteral("            <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 5903), Tuple.Create("\"", 5958)
            , Tuple.Create(Tuple.Create("", 5911), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.SelectedFlags.ToList())
            , 5911), false)
);

WriteLiteral(" class=\"idSelectedFlags\"");

WriteLiteral(" />\r\n");

#line 136 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
        }
        

#line default
#line hidden

WriteLiteral("    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n");

WriteLiteral("    ");

#line 139 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
Write(Html.LabelFor(m => m.Draft, new { @class = "control-label col-md-2" }));

#line default
#line hidden

WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 141 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.RadioButtonFor(m => m.Draft, true, new { id = "DraftConcept" }));

#line default
#line hidden

WriteLiteral(" ");

#line 141 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                                          Write(LocalResources.KnowledgeBaseArticle._Article.Concept);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 144 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.ConcetptDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 148 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.RadioButtonFor(m => m.Draft, false, new { id = "DraftPublish" }));

#line default
#line hidden

WriteLiteral(" ");

#line 148 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                                           Write(LocalResources.KnowledgeBaseArticle._Article.Publish);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 151 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.PublishDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"col-md-2 control-label\"");

WriteLiteral(">");

#line 156 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                            Write(LocalResources.KnowledgeBaseArticle._Article.Permissions);

#line default
#line hidden

WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 159 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.CheckBoxFor(m => m.InheritsFromParentDocument, new { id = "Settings" }));

#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("                ");

#line 160 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.Document.Index.InheritPermissions);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 163 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.InheritPermissionsDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group visibilitySettingsRoot\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 168 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.RadioButtonFor(m => m.VisibilityType, 4, new { id = "Public" }));

#line default
#line hidden

WriteLiteral("\r\n                Veřejné\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n                Tato kategorie bude viditelná na support centre\r\n            </div>\r\n" +
"        </div>\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 177 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.RadioButtonFor(m => m.VisibilityType, 1, new { id = "Everyone" }));

#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("                ");

#line 178 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.Everyone);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 181 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.EveryoneDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 185 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.RadioButtonFor(m => m.VisibilityType, 2, new { id = "OnlyOperators" }));

#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("                ");

#line 186 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.Document.Index.OnlyOperators);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 189 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.OperatorsOnlyDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"radio\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 193 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.RadioButtonFor(m => m.VisibilityType, 3, new { id = "RestrictVisibility" }));

#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("                ");

#line 194 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.CustomRights);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n            <div");

WriteLiteral(" class=\"help-block margin-left-big\"");

WriteLiteral(">\r\n                <i");

WriteLiteral(" class=\"fa fa-info-circle\"");

WriteLiteral(" aria-hidden=\"true\"");

WriteLiteral("></i>\r\n");

WriteLiteral("                ");

#line 197 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.CustomRightDescription);

#line default
#line hidden

WriteLiteral("\r\n            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"row visibilitySettings\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"OperatorGroups\"");

WriteLiteral(">");

#line 200 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                                    Write(LocalResources.Document.Index.OperatorsGroups);

#line default
#line hidden

WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 202 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.OperatorGroupsAjaxSelect2("SelectedOperatorGroups", Model.OperatorGroups, new { id = "SelectedOperatorGroups", multiple = "multiple" }, "100%", null, true, true));

#line default
#line hidden

WriteLiteral("\r\n");

#line 203 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                
                    if(Model.SelectedOperatorGroups!=null && Model.SelectedOperatorGroups.Count>0)
                    {

#line default
#line hidden

WriteLiteral("                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 10164), Tuple.Create("\"", 10228)
            , Tuple.Create(Tuple.Create("", 10172), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.SelectedOperatorGroups.ToList())
            , 10172), false)
);

WriteLiteral(" class=\"idSelectedOperatorGroups\"");

WriteLiteral(" />\r\n");

#line 206 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            }
            

#line default
#line hidden

WriteLiteral("            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"row visibilitySettings\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"InternalGroups\"");

WriteLiteral(">");

#line 209 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                                 Write(LocalResources.Document.Index.InternalGroups);

#line default
#line hidden

WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 211 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.InternalGroupsAjaxSelect2("SelectedInternalGroups", Model.InternalGroups, new { id = "SelectedInternalGroups", multiple = "multiple" }, "100%", null, true, true));

#line default
#line hidden

WriteLiteral("\r\n");

#line 212 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                
                    if(Model.SelectedInternalGroups!=null && Model.SelectedInternalGroups.Count>0)
                    {

#line default
#line hidden

WriteLiteral("                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 10921), Tuple.Create("\"", 10985)
            , Tuple.Create(Tuple.Create("", 10929), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.SelectedInternalGroups.ToList())
            , 10929), false)
);

WriteLiteral(" class=\"idSelectedInternalGroups\"");

WriteLiteral(" />\r\n");

#line 215 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            }
            

#line default
#line hidden

WriteLiteral("            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"row visibilitySettings\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"Customers\"");

WriteLiteral(">");

#line 218 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                                Write(LocalResources.Document.Index.Customers);

#line default
#line hidden

WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 220 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.CustomersAjaxSelect2("SelectedCustomers", Model.Customers, new { multiple = "multiple" }));

#line default
#line hidden

WriteLiteral("\r\n");

#line 221 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                
                    if(Model.SelectedCustomers!=null && Model.SelectedCustomers.Count>0)
                    {

#line default
#line hidden

WriteLiteral("                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 11548), Tuple.Create("\"", 11607)
            , Tuple.Create(Tuple.Create("", 11556), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.SelectedCustomers.ToList())
            , 11556), false)
);

WriteLiteral(" class=\"idSelectedCustomers\"");

WriteLiteral(" />\r\n");

#line 224 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            }
            

#line default
#line hidden

WriteLiteral("            </div>\r\n        </div>\r\n        <div");

WriteLiteral(" class=\"row visibilitySettings\"");

WriteLiteral(">\r\n            <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"Users\"");

WriteLiteral(">");

#line 227 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                                          Write(LocalResources.Document.Index.Users);

#line default
#line hidden

WriteLiteral("</label>\r\n            <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("                ");

#line 229 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.UsersAjaxSelect2("SelectedUsers", Model.Users, new { @class = "searchable" }));

#line default
#line hidden

WriteLiteral("\r\n");

#line 230 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                
                    if(Model.SelectedUsers!=null && Model.SelectedUsers.Count>0)
                    {

#line default
#line hidden

WriteLiteral("                    <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 12155), Tuple.Create("\"", 12210)
            , Tuple.Create(Tuple.Create("", 12163), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.SelectedUsers.ToList())
            , 12163), false)
);

WriteLiteral(" class=\"idSelectedUsers\"");

WriteLiteral(" />\r\n");

#line 233 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
            }
            

#line default
#line hidden

WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <label");

WriteLiteral(" class=\"control-label col-md-2\"");

WriteLiteral(" for=\"listboxArticles\"");

WriteLiteral(">");

#line 239 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                              Write(LocalResources.KnowledgeBaseArticle._Article.AssignedArticles);

#line default
#line hidden

WriteLiteral("</label>\r\n    <div");

WriteLiteral(" class=\"col-md-10\"");

WriteLiteral(">\r\n");

WriteLiteral("        ");

#line 241 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
   Write(Html.DropDownListFor(m => m.ArticleIsAdd, new SelectList(Model.Articles, "Value", "Text"), new { multiple = "multiple", id="listboxArticles", @class = "searchable100" }));

#line default
#line hidden

WriteLiteral("\r\n");

#line 242 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
        
            if(Model.ArticleIsAdd!=null && Model.ArticleIsAdd.Count>0)
            {

#line default
#line hidden

WriteLiteral("            <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("value", Tuple.Create(" value=\"", 12769), Tuple.Create("\"", 12823)
            , Tuple.Create(Tuple.Create("", 12777), Tuple.Create<System.Object, System.Int32>(String.Join(",",Model.ArticleIsAdd.ToList())
            , 12777), false)
);

WriteLiteral(" class=\"selected-articles\"");

WriteLiteral(" />\r\n");

#line 245 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
        }
        

#line default
#line hidden

WriteLiteral("    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"form-group\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"col-md-offset-2 col-md-10\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\r\n            <label>\r\n");

WriteLiteral("                ");

#line 249 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(Html.CheckBoxFor(m => m.Recommended));

#line default
#line hidden

WriteLiteral("\r\n");

WriteLiteral("                ");

#line 250 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
           Write(LocalResources.KnowledgeBaseArticle._Article.Recommend);

#line default
#line hidden

WriteLiteral("\r\n            </label>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    var allCategories = ");

#line 262 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                   Write(Html.Raw(Json.Encode(Model.AllCategories.Select(sl => new { sl.Id, sl.Name, sl.ParentId }))));

#line default
#line hidden

WriteLiteral(";\r\n    $(document).ready(function () {\r\n        $(\"#SelectedUsers\").select2({\r\n   " +
"         minimumInputLength: 2,\r\n            multiple: true,\r\n            width: \'" +
"100%\',\r\n            ajax: {\r\n                url: RQ_URL + \'/Account/UsersForSele" +
"ct2Ajax\',\r\n                type: \"POST\",\r\n                dataType: \'json\',\r\n     " +
"           delay: 250,\r\n                data: function (params) {\r\n                  " +
"  return {\r\n                        pageSize: 10,\r\n                        pageNum:" +
" params.page || 1,\r\n                        term: params.term,\r\n                   " +
" };\r\n                },\r\n                processResults: function (data, params) {" +
"\r\n                    params.page = data.PageNum;\r\n\r\n                    return" +
" {\r\n                        results: data.Results,\r\n                        pagina" +
"tion: {\r\n                            more: (data.PageNum * data.PageSize) < data.Tot" +
"al\r\n                        }\r\n                    };\r\n                },\r\n   " +
"             cache: true,\r\n            },\r\n            escapeMarkup: function (marku" +
"p) { return markup; },\r\n            templateResult: formatUsersForSelect2AjaxData,\r\n" +
"            templateSelection: formatUsersForSelect2AjaxElement,\r\n        });\r\n\r\n  " +
"      $(\"#AnotherCategories\").change(function(){\r\n            if($(\"#AnotherCatego" +
"ries\").is(\":checked\")){\r\n                $(\".another-categories\").show();\r\n       " +
"     }\r\n            else {\r\n                $(\".another-categories\").hide();\r\n     " +
"       }\r\n        });\r\n        $(\"#AnotherCategories\").trigger(\"change\");\r\n      " +
"  $(\"#CategoryIdValidation\").hide();\r\n        $(\"#CategoriesIdValidation\").hide();\r\n" +
"\r\n        tinymce.init({\r\n            selector: \'textarea.tinymce\',\r\n            c" +
"ache_suffix: \"?ver=\" + ver,\r\n            theme: \"silver\",\r\n            width: \"10" +
"0%\",\r\n            plugins: [\"emoticons preview paste autolink autoresize code imag" +
"e searchreplace lists link charmap print visualblocks fullscreen nonbreaking hr inse" +
"rtdatetime textpattern media\"],\r\n            content_css: \"");

#line 316 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                   Write(Url.Content("~/Content/tiny_mce.css"));

#line default
#line hidden

WriteLiteral("\",\r\n            toolbar1: \"undo redo | styleselect | fontsizeselect fontselect " +
"| forecolor backcolor | bullist numlist | link unlink | image media code preview | fu" +
"llscreen\",\r\n            toolbar2: \"copy cut paste | bold italic underline strikethr" +
"ough | searchreplace | alignleft aligncenter alignright alignjustify | subscript su" +
"perscript | charmap hr nonbreaking | emoticons | table | blockquote\",\r\n            " +
"entity_encoding: \"raw\",\r\n            convert_fonts_to_spans: true,\r\n            pa" +
"ste_data_images: true,\r\n            language: language,\r\n            branding: false" +
",\r\n            contextmenu: false,\r\n            browser_spellcheck: true,\r\n       " +
" });\r\n\r\n        var value2 = $(\'input[type=\"hidden\"].idCategories\').val();\r\n\r\n    " +
"    if (value2) {\r\n            var categoriesIds = $(\'input[type=\"hidden\"].idCategori" +
"es\').val().split(\',\');\r\n            $(\'#CategoriesId\').val(categoriesIds).trigger" +
"(\"change\");\r\n        }\r\n\r\n        var valueSelectedFlags = $(\'input[type=\"hidden\"]" +
".idSelectedFlags\').val();\r\n\r\n        if (valueSelectedFlags) {\r\n            var se" +
"lectedFlags = $(\'input[type=\"hidden\"].idSelectedFlags\').val().split(\',\');\r\n        " +
"    $(\'#SelectedFlags\').val(selectedFlags).trigger(\"change\");\r\n        }\r\n\r\n     " +
"   var value = $(\'input[type=\"hidden\"].selected-articles\').val();\r\n\r\n        if (v" +
"alue) {\r\n            var articlesIds = $(\'input[type=\"hidden\"].selected-articles\'" +
").val().split(\',\');\r\n            $(\'#listboxArticles\').val(articlesIds).trigger(\"ch" +
"ange\");\r\n        }\r\n\r\n        value = $(\'input[type=\"hidden\"].idSelectedOperatorGro" +
"ups\').val();\r\n        if (value) {\r\n            var selectedOperatorGroupsIds = $(" +
"\'input[type=\"hidden\"].idSelectedOperatorGroups\').val().split(\',\');\r\n            $" +
"(\'#SelectedOperatorGroups\').val(selectedOperatorGroupsIds).trigger(\"change\");\r\n    " +
"    }\r\n\r\n        value = $(\'input[type=\"hidden\"].idSelectedInternalGroups\').val();" +
"\r\n        if (value) {\r\n            var selectedInternalGroupsIds = $(\'input[type=" +
"\"hidden\"].idSelectedInternalGroups\').val().split(\',\');\r\n            $(\'#SelectedIn" +
"ternalGroups\').val(selectedInternalGroupsIds).trigger(\"change\");\r\n        }\r\n\r\n   " +
"     value = $(\'input[type=\"hidden\"].idSelectedCustomers\').val();\r\n        if (valu" +
"e) {\r\n            var selectedCustomersIds = $(\'input[type=\"hidden\"].idSelectedCust" +
"omers\').val().split(\',\');\r\n            $(\'#SelectedCustomers\').val(selectedCustomer" +
"sIds).trigger(\"change\");\r\n        }\r\n\r\n        value = $(\'input[type=\"hidden\"].i" +
"dSelectedUsers\').val();\r\n        if (value) {\r\n            var selectedUsersIds = $" +
"(\'input[type=\"hidden\"].idSelectedUsers\').val().split(\',\');\r\n            $(\'#Select" +
"edUsers\').val(selectedUsersIds).trigger(\"change\");\r\n        }\r\n    });\r\n\r\n    var up" +
"loader;\r\n    var filesUploaded = false;\r\n\r\n    $(document).ready(function () {\r\n   " +
"     $(\"#DraftConcept, #DraftPublish\").change(function() {\r\n            if($(\"#Dra" +
"ftConcept\").is(\":checked\")){\r\n                inheritFromParentChange();\r\n         " +
"       $(\"#Settings\").closest(\".form-group\").hide();\r\n                $(\".visibilit" +
"ySettings\").hide();\r\n                $(\".visibilitySettingsRoot\").hide();\r\n          " +
"  }\r\n            else {\r\n                $(\"#Settings\").closest(\".form-group\").sh" +
"ow();\r\n                inheritFromParentChange();\r\n            }\r\n        });\r\n  " +
"      $(\"#Settings, #OnlyOperators, #Everyone\").change(function () { inheritFromPare" +
"ntChange(); });\r\n        $(\"#RestrictVisibility\").change(function () { visbleForEver" +
"yOne(); });\r\n        $(\"#DraftConcept\").trigger(\"change\");\r\n\r\n        $(\".searchab" +
"leTags\").select2({\r\n            width: \'100%\',\r\n            tags: true,\r\n          " +
"  createTag: function (tag) {\r\n\r\n                // check if the option is already t" +
"here\r\n                found = false;\r\n                $(\"#SelectedFlags option\").ea" +
"ch(function () {\r\n                    if ($.trim(tag.term).toUpperCase() == $.trim($(" +
"this).text()).toUpperCase()) {\r\n                        found = true;\r\n             " +
"       }\r\n                });\r\n\r\n                // show the suggestion only if a" +
" match was not found\r\n                if (!found) {\r\n                    return {\r\n  " +
"                      id: tag.term,\r\n                        text: tag.term,\r\n       " +
"                 isNew: true\r\n                    };\r\n                }\r\n            }" +
"\r\n        });\r\n\r\n        $(\".searchable100Template\").select2({\r\n            width" +
": \'100%\',\r\n            templateSelection: function (category) {\r\n\r\n                " +
"return getCategoryName(category.id);\r\n            },\r\n        });\r\n\r\n        upload" +
"er = new plupload.Uploader({\r\n            runtimes: \'html5,flash,silverlight\',\r\n      " +
"      url: \'");

#line 482 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
       Write(Url.Action("UploadAttachmentAjax", new { module = "KnowledgeBaseArticle" }));

#line default
#line hidden

WriteLiteral("\',\r\n            browse_button: \'pickfiles\',\r\n            container: \'contain" +
"erAttachments\',\r\n            max_file_size: \'100mb\',\r\n            chunk_size: \'1mb" +
"\',\r\n            unique_names: false,\r\n            multiple_queues: false,\r\n       " +
"     multipart_params: { identifierForAsyncAttachments: \"");

#line 489 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                                                       Write(Model.IdentifierForAsyncAttachments);

#line default
#line hidden

WriteLiteral("\" },\r\n            flash_swf_url: \'");

#line 490 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                      Write(Url.Content("~/Scripts/plupload/Moxie.swf"));

#line default
#line hidden

WriteLiteral("\',\r\n            silverlight_xap_url: \'");

#line 491 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                             Write(Url.Content("~/Scripts/plupload/Moxie.xap"));

#line default
#line hidden

WriteLiteral("\'\r\n        });\r\n\r\n        uploader.bind(\'Init\', function (up, params) {\r\n      " +
"      //$(\'#filelist\').html(\"<div>Current runtime: \" + params.runtime + \"</div>\"" +
");\r\n            $(\'#filelist\').html(\"<ul id=\\\"filelistul\\\"></ul>\");\r\n        });\r\n\r" +
"\n        uploader.init();\r\n\r\n        uploader.bind(\'FilesAdded\', function (up, files" +
") {\r\n\r\n            $.each(files, function (i, file) {\r\n                $(\'#filelis" +
"tul\').append(\r\n                \'<li id=\"liFile\' + file.id + \'\" class=\"text-with-hi" +
"ding-buttons\">\' +\r\n                \'<span>\' + file.name + \' <em>(\' + formatSize(fi" +
"le.size) + \')</em></span> <b></b><a class=\"hiddenButton delete\" href=\"javascript:v" +
"oid(0);\" onclick=\"javascript:uploader.removeFile(uploader.getFile(\\\'\' + file.id + " +
"\'\\\')); $(\\\'#liFile\' + file.id + \'\\\').remove();\" title=\"\' + Localization_Remove " +
"+ \'\"><i class=\"fa fa-times\"></i></a>\' + \'</li>\');\r\n            });\r\n\r\n           " +
" up.refresh(); // Reposition Flash/Silverlight\r\n        });\r\n\r\n        uploader.bi" +
"nd(\'UploadProgress\', function (up, file) {\r\n            $(\'#liFile\' + file.id + \" b" +
"\").html(file.percent + \"%\");\r\n        });\r\n\r\n        uploader.bind(\'Error\', functio" +
"n (up, err) {\r\n            if (err.code == -600)\r\n                $(\'#filelist\').ap" +
"pend(\'<div class=\"valid-error\">\' + Localization_Error + \': \' + Localization_FileSiz" +
"eIsGreaterThan + \' 100 MiB\' + (err.file ? \', \' + Localization_File + \': \' + err.fil" +
"e.name : \"\") + \'</div>\');\r\n            else\r\n                $(\'#filelist\').append(" +
"\'<div class=\"valid-error\">\' + Localization_Error + \': \' + err.code + \', \' + Local" +
"ization_Message + \': \' + err.message + (err.file ? \', \' + Localization_File + \': " +
"\' + err.file.name : \"\") + \'</div>\');\r\n\r\n            up.refresh(); // Reposition Flas" +
"h/Silverlight\r\n        });\r\n\r\n        var total_upload_files = 0;\r\n\r\n        uploa" +
"der.bind(\'QueueChanged\', function (up, files) {\r\n            total_upload_files = upl" +
"oader.files.length;\r\n        });\r\n\r\n        uploader.bind(\'FileUploaded\', function (" +
"up, file) {\r\n            $(\'#liFile\' + file.id + \" b\").html(\"100%\");\r\n            t" +
"otal_upload_files--;\r\n            if (total_upload_files == 0) {\r\n                f" +
"ilesUploaded = true;\r\n                $(\"#knowledgeBase\").submit();\r\n            }" +
"\r\n        });\r\n\r\n        $(\"#knowledgeBase\").submit(function () {\r\n            $" +
"(\"#CategoryIdValidation\").hide();\r\n            $(\"#TextValidate\").hide();\r\n        " +
"    var values = $(\"#CategoryId\").val();\r\n            if (values == null || values" +
".length == 0) {\r\n                $(\"#CategoryIdValidation\").show();\r\n                " +
"return false;\r\n            }\r\n            var values2 = tinyMCE.get(\'TextHtml\').getC" +
"ontent();\r\n            if (values2 == null || values2.length == 0 || values2 == unde" +
"fined || values2 == \"\") {\r\n                $(\"#TextValidate\").show();\r\n          " +
"      return false;\r\n            }\r\n            else {\r\n                if ($(this" +
").valid()) {\r\n                    $(\":submit\", this).attr(\"disabled\", \"disabled\");\r" +
"\n                    $(\'#pickfiles\').css({ visibility: \"hidden\" });\r\n             " +
"       //$(\'#hiddenMessage\').val(window.tinyMCE.get(\'tbMessage\').getContent());\r\n " +
"                   OnAjaxBegin(Localization_SendingPleaseWait);\r\n\r\n                 " +
"   if (uploader.files.length > 0) {\r\n                        $(\'div[id^=\"divFile\"]" +
" a\').hide(); //");

WriteLiteral("\r\n                        if (!filesUploaded) {\r\n                          " +
"  uploader.start();\r\n                            return false; //");

WriteLiteral("\r\n                        }\r\n                    }\r\n                }\r\n     " +
"           else {\r\n                    return false; //");

WriteLiteral("\r\n                }\r\n            }\r\n        });\r\n    });\r\n\r\n    function fo" +
"rmatSize(bytes) {\r\n        if (bytes < 10 * 1024)\r\n            return bytes + \"&nbs" +
"p;B\";\r\n        else if (bytes < 10 * 1024 * 1024)\r\n            return Math.round(by" +
"tes / 1024) + \"&nbsp;kB\";\r\n        else\r\n            return Math.round(bytes / 10" +
"24 / 1024) + \"&nbsp;MB\";\r\n    }\r\n\r\n    function getCategoryName(id){\r\n        for" +
"(var i = 0;i< allCategories.length;i++)\r\n        {\r\n            if(allCategories[i]" +
".Id == id)\r\n            {\r\n                if(allCategories[i].ParentId != null)\r\n" +
"                {\r\n                    return getCategoryName(allCategories[i].Paren" +
"tId) + \"/\" + allCategories[i].Name;\r\n                }\r\n                return all" +
"Categories[i].Name;\r\n            }\r\n        }\r\n    }\r\n\r\n</script>\r\n\r\n");

WriteLiteral("<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n    $(document).ready(function () {\r\n        /* Fancybox */\r\n        $(\"a.fanc" +
"ybox-image\").fancybox({\r\n            \"type\": \"image\",\r\n            tpl: {\r\n       " +
"         closeBtn: \'<a title=\"");

#line 585 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                  Write(GlobalResources.Global.Close);

#line default
#line hidden

WriteLiteral("\" class=\"fancybox-item fancybox-close\" href=\"javascript:;\"></a>\',\r\n         " +
"       next: \'<a title=\"");

#line 586 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                Write(GlobalResources.Global.Next);

#line default
#line hidden

WriteLiteral("\" class=\"fancybox-nav fancybox-next\" href=\"javascript:;\"><span></span></a>\',\r\n" +
"                prev: \'<a title=\"");

#line 587 "..\..\Areas\Precompiled\Views\KnowledgeBaseArticle\_Article.cshtml"
                Write(GlobalResources.Global.Previous);

#line default
#line hidden

WriteLiteral("\" class=\"fancybox-nav fancybox-prev\" href=\"javascript:;\"><span></span></a>\',\r\n" +
"            },\r\n        });\r\n    });\r\n\r\n    function inheritFromParentChange() {\r\n  " +
"      if ($(\"#Settings\").prop(\"checked\")) {\r\n            $(\".visibilitySettings" +
"\").hide();\r\n            $(\".visibilitySettingsRoot\").hide();\r\n        }\r\n        e" +
"lse {\r\n            $(\".visibilitySettingsRoot\").show();\r\n            $(\".visibilit" +
"ySettings\").show();\r\n            visbleForEveryOne();\r\n        }\r\n    }\r\n\r\n    func" +
"tion visbleForEveryOne() {\r\n        if ($(\"#RestrictVisibility\").prop(\"checked\")) {" +
"\r\n            $(\".visibilitySettings\").show();\r\n        }\r\n        else {\r\n        " +
"    $(\".visibilitySettings\").hide();\r\n            $(\".visibilitySettingsRoot\").show" +
"();\r\n        }\r\n    }\r\n\r\n    function deleteAttachment(id) {\r\n        //OnAjaxBeg" +
"in(Localization_LoadingTickets);\r\n        $.post(\r\n        RQ_URL + \'/KnowledgeBaseAr" +
"ticle/DeleteAttachment\',\r\n        {\r\n            id: id,\r\n        },\r\n        f" +
"unction (data) {\r\n            if (data) {\r\n                $(\"#file\" + id).parent()" +
".parent().css(\"display\", \"none\");\r\n            }\r\n        },\r\n        \"json\"\r\n   " +
"     )\r\n        .fail(function (error) { alert(error.responseText); })\r\n        .do" +
"ne(function () { //OnAjaxComplete();\r\n        });\r\n    }\r\n</script>\r\n\r\n");

        }

        #pragma warning restore 1591
    }
}
