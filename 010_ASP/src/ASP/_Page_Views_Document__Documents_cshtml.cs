#pragma warning disable 1591

namespace ASP
{
    using System;
    
    
    #line 1 "..\..\Views\Document\_Documents.cshtml"
    
    #line default
    #line hidden
    
    
    #line 2 "..\..\Views\Document\_Documents.cshtml"
    using System.Data.SqlClient;

    #line default
    #line hidden
    

    #line 4 "..\..\Views\Document\_Documents.cshtml"
    using System.Linq;

    #line default
    #line hidden
    

    #line 5 "..\..\Views\Document\_Documents.cshtml"
    using System.Web.UI.WebControls;

    #line default
    #line hidden
    

    #line 6 "..\..\Views\Document\_Documents.cshtml"
    using Trirand.Web.Mvc;

    #line default
    #line hidden
    
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    
    #line 7 "..\..\Views\Document\_Documents.cshtml"
    using Requestor.Application.Core;
    
    #line default
    #line hidden
    
    
    #line 8 "..\..\Views\Document\_Documents.cshtml"
    using GlobalResources;
    
    #line default
    #line hidden
    
    #line 9 "..\..\Views\Document\_Documents.cshtml"
    using LocalResources;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Document\_Documents.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Document/_Documents.cshtml")]
    public class _Page_Views_Document__Documents_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.DocumentModel>
    {
        public _Page_Views_Document__Documents_cshtml()
        {
        }

protected global_asax ApplicationInstance {
    get {
        return ((global_asax)(this.Context.ApplicationInstance));
    }
}
public override void Execute()
{
    
    #line 3 "..\..\Views\Document\_Documents.cshtml"
  
    Requestor.Application.Core.Users.MembershipUserR user = Requestor.Application.Core.Users.MembershipR.GetUser();

    
    #line default
    #line hidden
WriteLiteral("\r\n");

            
            #line 7 "..\..\Views\Document\_Documents.cshtml"
 if (Model != null)
{

    
    #line default
    #line hidden
WriteLiteral("    <div");

WriteLiteral(" class=\"document-body\"");

WriteLiteral(">\r\n");

            
            #line 9 "..\..\Views\Document\_Documents.cshtml"
        if (user.IsOperator || user.IsAdministrator)
        {

    
    #line default
    #line hidden
WriteLiteral("            <div>\r\n                <div");

WriteLiteral(" id=\"containerAttachments\"");

WriteLiteral(">\r\n                    <div");

WriteLiteral(" class=\"right\"");

WriteLiteral(">\r\n                        <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n");

WriteLiteral("                                ");

            
            #line 14 "..\..\Views\Document\_Documents.cshtml"
                           Write(GlobalResources.Global.Settings);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                            </button>\r\n                            <ul");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-right\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n                                <li>");

            
            #line 17 "..\..\Views\Document\_Documents.cshtml"
                               Write(Html.ActionLink(LocalResources.Document.Index.EditHomePage, "Settings"));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");

            
            #line 18 "..\..\Views\Document\_Documents.cshtml"
                                if (user.IsAdministrator)
                                {

            
            #line default
            #line hidden
WriteLiteral("                                    <li>");

            
            #line 19 "..\..\Views\Document\_Documents.cshtml"
                                   Write(Html.ActionLink(GlobalResources.Global.Settings, "Documents", "RequestorModule", null, new { }));

            
            #line default
            #line hidden
WriteLiteral("</li>\r\n");

            
            #line 20 "..\..\Views\Document\_Documents.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                            </ul>\r\n                        </div>\r\n                    </div>\r\n                    <div");

WriteLiteral(" class=\"btn-group\"");

WriteLiteral(">\r\n                        <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default dropdown-toggle\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(">\r\n                            <i");

WriteLiteral(" class=\"fa fa-plus\"");

WriteLiteral("></i> ");

            
            #line 27 "..\..\Views\Document\_Documents.cshtml"
                           Write(GlobalResources.Global.Upload);

            
            #line default
            #line hidden
WriteLiteral(" <span");

WriteLiteral(" class=\"caret\"");

WriteLiteral("></span>\r\n                        </button>\r\n                        <ul");

WriteLiteral(" class=\"dropdown-menu\"");

WriteLiteral(" role=\"menu\"");

WriteLiteral(">\r\n                            <li><a");

WriteLiteral(" id=\"pickfiles\"");

WriteLiteral(" href=\"javascript:void(0);\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-upload\"");

WriteLiteral("></i> ");

            
            #line 30 "..\..\Views\Document\_Documents.cshtml"
                                                           Write(LocalResources.Document.Index.UploadFile);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                            <li><a");

WriteLiteral(" id=\"pickfilesByLink\"");

WriteLiteral(" href=\"javascript:showDialogToAddLinkFile();\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-link\"");

WriteLiteral("></i> ");

            
            #line 31 "..\..\Views\Document\_Documents.cshtml"
                                                                                                   Write(LocalResources.Document.Index.LinkToFile);

            
            #line default
            #line hidden
WriteLiteral("</a></li>\r\n                            ");

WriteLiteral("\r\n                        </ul>\r\n                    </div>\r\n                    " +
"<div");

WriteLiteral(" id=\"filelist\"");

WriteLiteral(">\r\n                    </div>\r\n\r\n                </div>\r\n            </div>\r\n");

            
            #line 41 "..\..\Views\Document\_Documents.cshtml"
        }

        

    
    #line default
    #line hidden
WriteLiteral("        <div>\r\n            <table");

WriteLiteral(" id=\"jqGridDocument\"");

WriteLiteral("></table>\r\n            <div");

WriteLiteral(" id=\"jqGridDocumentPager\"");

WriteLiteral("></div>\r\n        </div>\r\n    </div>\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"confirm-update-document\"");

WriteAttribute("title", Tuple.Create(" title=\"", 2717), Tuple.Create("\"", 2768)
            
            #line 46 "..\..\Views\Document\_Documents.cshtml"
, Tuple.Create(Tuple.Create("", 2725), Tuple.Create<System.Object, System.Int32>(LocalResources.Document.Index.EditDocument
            
            #line default
            #line hidden
, 2725), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"UpdateDocumentId\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"UpdateFolderId\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"UpdateType\"");

WriteLiteral(" />\r\n        <table");

WriteLiteral(" class=\"document-edit-attachment\"");

WriteLiteral(" style=\"width:100%;min-width:580px;\"");

WriteLiteral(">\r\n            <tr>\r\n                <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral(">");

            
            #line 50 "..\..\Views\Document\_Documents.cshtml"
                                             Write(LocalResources.Document.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"UpdateName\"");

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                    <strong");

WriteLiteral(" class=\"vendorsEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 52 "..\..\Views\Document\_Documents.cshtml"
                                                                                      Write(LocalResources.Document.Index.NameIsRequired);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n           " +
"     <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral(">");

            
            #line 56 "..\..\Views\Document\_Documents.cshtml"
                                             Write(LocalResources.Document.Index.Icon);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"file\"");

WriteLiteral(" name=\"files\"");

WriteLiteral(" id=\"UpdateIcon\"");

WriteLiteral(" class=\"input-text radius\"");

WriteLiteral(" onchange=\"changeIconEvent();\"");

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" id=\"UpdateLoadingFiles\"");

WriteLiteral(" class=\"loading-32 right hidden\"");

WriteLiteral(">\r\n\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"UpdateFileError\"");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n   " +
"         <tr");

WriteLiteral(" class=\"remove-file\"");

WriteLiteral(">\r\n                <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral("></th>\r\n                <td>\r\n                    <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral(" onclick=\"removeIcon();\"");

WriteLiteral(">");

            
            #line 67 "..\..\Views\Document\_Documents.cshtml"
                                                                                              Write(LocalResources.Document.Index.DeleteIcon);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n                </td>\r\n            </tr>\r\n            <tr");

WriteLiteral(" class=\"link-type\"");

WriteLiteral(">\r\n                <th");

WriteLiteral(" style=\"text-align:right;width:20%;\"");

WriteLiteral(">");

            
            #line 70 "..\..\Views\Document\_Documents.cshtml"
                                                         Write(LocalResources.Document.Index.Link);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"UpdateLink\"");

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                    <strong");

WriteLiteral(" class=\"vendorsLinkEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 72 "..\..\Views\Document\_Documents.cshtml"
                                                                                      Write(LocalResources.Document.Index.LinkIsRequired);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                    <strong");

WriteLiteral(" class=\"vendorsLinkEditUrlValidation valid-error\"");

WriteLiteral(">");

            
            #line 73 "..\..\Views\Document\_Documents.cshtml"
                                                                                                  Write(LocalResources.Document.Index.LinkDoesNotHaveCorrectFormat);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n       " +
"         <th");

WriteLiteral(" style=\"text-align:right;width:20%;\"");

WriteLiteral(">");

            
            #line 77 "..\..\Views\Document\_Documents.cshtml"
                                                         Write(LocalResources.Document.Index.Description);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <textarea");

WriteLiteral(" id=\"UpdateDescription\"");

WriteLiteral(" rows=\"5\"");

WriteLiteral(" style=\"width:98%\"");

WriteLiteral("> </textarea>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n" +
"                <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral(">");

            
            #line 81 "..\..\Views\Document\_Documents.cshtml"
                                             Write(LocalResources.Document.Index.Date);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"UpdateDateCreateFile\"");

WriteLiteral(" class=\"\"");

WriteLiteral(" />\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"UpdateDateTimeCreateFile\"");

WriteLiteral(" />\r\n                    <strong");

WriteLiteral(" class=\"vendorsDateEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 83 "..\..\Views\Document\_Documents.cshtml"
                                                                                            Write(LocalResources.Document.Index.DateAndTimeAreRequired);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                    <strong");

WriteLiteral(" class=\"vendorsDateFormatEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 84 "..\..\Views\Document\_Documents.cshtml"
                                                                                                  Write(LocalResources.Document.Index.WrongDateFormat);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>" +
"\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"confirm-new-link-document\"");

WriteAttribute("title", Tuple.Create(" title=\"", 5755), Tuple.Create("\"", 5811)
            
            #line 88 "..\..\Views\Document\_Documents.cshtml"
, Tuple.Create(Tuple.Create("", 5763), Tuple.Create<System.Object, System.Int32>(LocalResources.Document.Index.NewLinkToDocument
            
            #line default
            #line hidden
, 5763), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"LinkDocumentId\"");

WriteLiteral(" />\r\n        <input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" id=\"LinkFolderId\"");

WriteLiteral(" />\r\n        <table");

WriteLiteral(" class=\"document-edit-attachment\"");

WriteLiteral(" style=\"width:100%;min-width:580px;\"");

WriteLiteral(">\r\n            <tr>\r\n                <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral(">");

            
            #line 91 "..\..\Views\Document\_Documents.cshtml"
                                             Write(LocalResources.Document.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"LinkName\"");

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                    <strong");

WriteLiteral(" class=\"vendorsEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 93 "..\..\Views\Document\_Documents.cshtml"
                                                                                      Write(LocalResources.Document.Index.NameIsRequired);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n           " +
"     <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral(">");

            
            #line 97 "..\..\Views\Document\_Documents.cshtml"
                                             Write(LocalResources.Document.Index.Icon);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"file\"");

WriteLiteral(" name=\"files\"");

WriteLiteral(" id=\"LinkIcon\"");

WriteLiteral(" class=\"input-text radius\"");

WriteLiteral(" />\r\n                    <div");

WriteLiteral(" id=\"LinkLoadingFiles\"");

WriteLiteral(" class=\"loading-32 right hidden\"");

WriteLiteral(">\r\n\r\n                    </div>\r\n                    <div");

WriteLiteral(" id=\"LinkFileError\"");

WriteLiteral(" class=\"valid-error\"");

WriteLiteral(">\r\n\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n   " +
"         <tr>\r\n                <th");

WriteLiteral(" style=\"text-align:right;width:20%;\"");

WriteLiteral(">");

            
            #line 108 "..\..\Views\Document\_Documents.cshtml"
                                                        Write(LocalResources.Document.Index.Link);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"LinkLink\"");

WriteLiteral(" style=\"width:100%\"");

WriteLiteral(" />\r\n                    <strong");

WriteLiteral(" class=\"vendorsLinkEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 110 "..\..\Views\Document\_Documents.cshtml"
                                                                                      Write(LocalResources.Document.Index.LinkIsRequired);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                    <strong");

WriteLiteral(" class=\"vendorsLinkEditUrlValidation valid-error\"");

WriteLiteral(">");

            
            #line 111 "..\..\Views\Document\_Documents.cshtml"
                                                                                                  Write(LocalResources.Document.Index.LinkDoesNotHaveCorrectFormat);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n       " +
"         <th");

WriteLiteral(" style=\"text-align:right;width:20%;\"");

WriteLiteral(">");

            
            #line 115 "..\..\Views\Document\_Documents.cshtml"
                                                         Write(LocalResources.Document.Index.Description);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <textarea");

WriteLiteral(" id=\"LinkDescription\"");

WriteLiteral(" rows=\"5\"");

WriteLiteral(" style=\"width:98%\"");

WriteLiteral("> </textarea>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n" +
"                <th");

WriteLiteral(" style=\"text-align:right;\"");

WriteLiteral(">");

            
            #line 119 "..\..\Views\Document\_Documents.cshtml"
                                             Write(LocalResources.Document.Index.Date);

            
            #line default
            #line hidden
WriteLiteral("</th>\r\n                <td>\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"LinkDateCreateFile\"");

WriteLiteral(" class=\"\"");

WriteLiteral(" />\r\n                    <input");

WriteLiteral(" type=\"text\"");

WriteLiteral(" id=\"LinkDateTimeCreateFile\"");

WriteLiteral(" />\r\n                    <strong");

WriteLiteral(" class=\"vendorsDateEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 121 "..\..\Views\Document\_Documents.cshtml"
                                                                                            Write(LocalResources.Document.Index.DateAndTimeAreRequired);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                    <strong");

WriteLiteral(" class=\"vendorsDateFormatEditValidation valid-error\"");

WriteLiteral(">");

            
            #line 122 "..\..\Views\Document\_Documents.cshtml"
                                                                                                  Write(LocalResources.Document.Index.WrongDateFormat);

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>" +
"\r\n");

WriteLiteral("    <div");

WriteLiteral(" id=\"confirm-delete-document\"");

WriteAttribute("title", Tuple.Create(" title=\"", 8382), Tuple.Create("\"", 8435)
            
            #line 126 "..\..\Views\Document\_Documents.cshtml"
, Tuple.Create(Tuple.Create("", 8390), Tuple.Create<System.Object, System.Int32>(LocalResources.Document.Index.DeleteDocument
            
            #line default
            #line hidden
, 8390), false)
);

WriteLiteral(" class=\"hidden\"");

WriteLiteral(">\r\n        <p><span");

WriteLiteral(" class=\"ui-icon ui-icon-alert\"");

WriteLiteral(" style=\"float:left; margin:0 7px 20px 0;\"");

WriteLiteral("></span>");

            
            #line 127 "..\..\Views\Document\_Documents.cshtml"
                                                                                         Write(LocalResources.Document.Index.ThisDocumentWillBeDeleted);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n    </div>\r\n");

WriteLiteral("    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\r\n\r\n        var refreshImage = -1;\r\n        var uploader;\r\n        var filesUplo" +
"aded = false;\r\n        var adminOrOperator = ");

            
            #line 133 "..\..\Views\Document\_Documents.cshtml"
                         Write(Json.Encode(user.IsOperator || user.IsAdministrator));

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var emptyDocumentsMsg = $(\"<div style=\'padding:5px;\' class=\'hidden\'>" +
"");

            
            #line 134 "..\..\Views\Document\_Documents.cshtml"
                                                                          Write(Html.Raw(LocalResources.Document.Index.DocumentsDoNotExist));

            
            #line default
            #line hidden
WriteLiteral("<span></span></div>\");\r\n        var folderId = ");

            
            #line 135 "..\..\Views\Document\_Documents.cshtml"
                   Write(Model.FolderId);

            
            #line default
            #line hidden
WriteLiteral(@";
        var deleteIcon = false;
        var changeIcon = false;

        $(document).ready(function () {
            $(""#jqGridDocument"").jqGrid({
                url: '");

            
            #line 140 "..\..\Views\Document\_Documents.cshtml"
                 Write(Url.Action("DocumentsData", new { folderId = Model.FolderId }));

            
            #line default
            #line hidden
WriteLiteral("',\r\n                mtype: \"POST\",\r\n                styleUI: \'Bootstrap\',\r\n  " +
"              datatype: \"json\",\r\n                autoescape: true,\r\n             " +
"   colModel: [\r\n                  { label: \'");

            
            #line 145 "..\..\Views\Document\_Documents.cshtml"
                      Write(LocalResources.Document.Index.Name);

            
            #line default
            #line hidden
WriteLiteral("\', name: \'FileName\', width: 200, formatter: fileNameFormat },\r\n                " +
"  { label: \'");

            
            #line 146 "..\..\Views\Document\_Documents.cshtml"
                      Write(LocalResources.Document.Index.User);

            
            #line default
            #line hidden
WriteLiteral("\', name: \"FullName\", width: 90, sortable: false,formatter: userFormat },\r\n     " +
"             { label: \'");

            
            #line 147 "..\..\Views\Document\_Documents.cshtml"
                      Write(LocalResources.Document.Index.Date);

            
            #line default
            #line hidden
WriteLiteral("\', name: \"Date\", width: 90, },\r\n                  { label: \'<div class=\"right\">");

            
            #line 148 "..\..\Views\Document\_Documents.cshtml"
                                                          Write(LocalResources.Document.Index.Size);

            
            #line default
            #line hidden
WriteLiteral("</div>\', name: \"ContentLength\", width: 90, formatter: contentLengthFormat, clas" +
"ses: \"right\" },\r\n                  { label: \'");

            
            #line 149 "..\..\Views\Document\_Documents.cshtml"
                      Write(LocalResources.Document.Index.Description);

            
            #line default
            #line hidden
WriteLiteral("\', name: \"Description\", width: 90, },\r\n");

            
            #line 150 "..\..\Views\Document\_Documents.cshtml"
                    if (user.IsOperator || user.IsAdministrator)
                    {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("\r\n                        { label: \'");

            
            #line 152 "..\..\Views\Document\_Documents.cshtml"
                             Write(GlobalResources.Global.Actions);

            
            #line default
            #line hidden
WriteLiteral("\', name: \"actions\", sortable: false, width: 60, formatter: actionsFormat },\r\n " +
"                   ");

WriteLiteral("\r\n");

            
            #line 154 "..\..\Views\Document\_Documents.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                ],\r\n                shrinkToFit: true,\r\n                sortname:" +
" \'Date\',\r\n                sortorder: \'desc\',\r\n" +
"                autowidth: true,\r\n                height: \'auto\',\r\n          " +
"      rowNum: 20,\r\n                scrollOffset: 0,\r\n                rowList: [20, 3" +
"0, 50],\r\n                loadComplete: function (data) {\r\n                    $(" +
"\".editLink\").tooltipBS(\'hide\');\r\n                    $(\".deleteLink\").tooltipBS(" +
"\'hide\');\r\n                    initBsTooltip();\r\n                    var ts = this;" +
"\r\n                    setCountFolder(ts.p.records, ");

            
            #line 167 "..\..\Views\Document\_Documents.cshtml"
                                             Write(Model.FolderId);

            
            #line default
            #line hidden
WriteLiteral(");\r\n                    if(ts.p.records < 20) {\r\n                        " +
"$(\"#jqGridDocumentPager\").hide();\r\n                    }\r\n                    els" +
"e{\r\n                        $(\"#jqGridDocumentPager\").show();\r\n                  " +
"  }\r\n                    if (ts.p.reccount === 0) {\r\n                        $(th" +
"is).hide();\r\n                        emptyDocumentsMsg.show();\r\n                  " +
"  } else {\r\n                        $(this).show();\r\n                        emptyDo" +
"cumentsMsg.hide();\r\n                    }\r\n                },\r\n                pa" +
"ger: \"#jqGridDocumentPager\",\r\n            });\r\n            $(\'#jqGridDocument\')" +
".jqGrid(\'navGrid\', \"#jqGridDocumentPager\", {\r\n                search: false, // sh" +
"ow search button on the toolbar\r\n                add: false,\r\n                edit: f" +
"alse,\r\n                del: false,\r\n                refresh: true\r\n            });\r" +
"\n\r\n            emptyDocumentsMsg.insertAfter($(\"#jqGridDocument\").parent());\r\n\r\n " +
"           $(\"#UpdateDateCreateFile\").datepicker();\r\n            $(\"#UpdateDa" +
"teTimeCreateFile\").timepicker();\r\n            $(\"#LinkDateCreateFile\").datepicker" +
"();\r\n            $(\"#LinkDateTimeCreateFile\").timepicker();\r\n            $(\"#UpdateD" +
"ateCreateFile\").change(function(){\r\n                $(\".vendorsDateEditValidatio" +
"n\").hide();\r\n            });\r\n            $(\"#LinkDateCreateFile\").change(func" +
"tion(){\r\n                $(\".vendorsDateEditValidation\").hide();\r\n            });" +
"\r\n\r\n            $(\"#confirm-new-link-document\").dialog({\r\n                autoOpen" +
": false,\r\n                modal: true,\r\n                resizable: false,\r\n          " +
"      width: 600,\r\n                buttons: {\r\n                    \"");

            
            #line 196 "..\..\Views\Document\_Documents.cshtml"
                     Write(GlobalResources.Global.Save);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        var documentId = $(\"#LinkDocumentI" +
"d\").val();\r\n                        var folderId = $(\"#LinkFolderId\").val();\r\n    " +
"                    var name = $(\"#LinkName\").val();\r\n                        var " +
"link = $(\"#LinkLink\").val();\r\n                        var date = $(\"#LinkDateCreate" +
"File\").val();\r\n                        var time = $(\"#LinkDateTimeCreateFile\").val" +
"();\r\n                        var description = $(\"#LinkDescription\").val();\r\n        " +
"                var files = $(\"#LinkIcon\").prop(\"files\");\r\n                       " +
" //var myID = 3; //uncomment this to make sure the ajax URL works\r\n                  " +
"      var data = new FormData();\r\n                        if (files != undefined &" +
"& files.length > 0) {\r\n                            if (window.FormData !== unde" +
"fined) {\r\n                                for (var x = 0; x < files.length; x++) {\r" +
"\n                                    data.append(\"file\" + x, files[x]);\r\n            " +
"                    }\r\n                                $(\"#LinkLoadingFiles\").show" +
"();\r\n                            } else {\r\n                                alert(\"T" +
"his browser doesn\'t support HTML5 file uploads!\");\r\n                            }" +
"\r\n                        }\r\n                        var error = false;\r\n       " +
"                 if (name == undefined || name == null || name == \"\") {\r\n       " +
"                     $(\".vendorsEditValidation\").show();\r\n                        " +
"    error = true;\r\n                        }\r\n                        if (link == " +
"undefined || link == null || link == \"\" || !link.match(\"^(\\\\w+:\\\\/\\\\/|(www\\\\.)).*" +
"$\", \'i\')) {\r\n                            error = true;\r\n                        " +
"    if(!link.match(\"^(\\\\w+:\\\\/\\\\/|(www\\\\.)).*$\", \'i\')){\r\n                        " +
"        $(\".vendorsLinkEditUrlValidation\").show();\r\n                            }" +
"\r\n                            else {\r\n                                $(\".vendors" +
"LinkEditValidation\").show();\r\n                            }\r\n                 " +
"       }\r\n                        //if ((date == undefined || date == null || da" +
"te == \"\") || (time == undefined || time == null || time == \"\")) {\r\n              " +
"          //    error = true;\r\n                        //    $(\".vendorsDateEditV" +
"alidation\").show();\r\n                        //}\r\n                        if(!" +
"error) {\r\n                            data.append(\"id\", documentId);\r\n       " +
"                     data.append(\"name\", name);\r\n                            data." +
"append(\"description\", description);\r\n                            data.append(\"da" +
"te\", date);\r\n                            data.append(\"link\", link);\r\n              " +
"              data.append(\"time\", $(\"#LinkDateTimeCreateFile\").timepicker(\'getTim" +
"e\'));\r\n                            $.ajax({\r\n                                url:" +
" \'");

            
            #line 240 "..\..\Views\Document\_Documents.cshtml"
                                Write(Url.Action("AddLinkDocument"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                                type: \"POST\",\r\n                     " +
"           contentType: false,\r\n                                processData: false" +
",\r\n                                data: data,\r\n                                su" +
"ccess: function (g) {\r\n                                    if(g.success == false)" +
" {\r\n                                        if(g.error == 1) {\r\n                      " +
"                      $(\".vendorsDateFormatEditValidation\").show();\r\n            " +
"                            }\r\n                                        else {\r\n    " +
"                                        $(\"#LinkLoadingFiles\").hide();\r\n           " +
"                                $(\"#LinkFileError\").text(g.message);\r\n             " +
"                               $(\"#LinkFileError\").show();\r\n                         " +
"               }\r\n                                    }\r\n                          " +
"          else {\r\n                                        $(\"#LinkLoadingFiles\").hi" +
"de();\r\n                                        $(\"#LinkFileError\").hide();\r\n       " +
"                                 $(\".editLink\").tooltipBS(\'hide\');\r\n               " +
"                         $(\'#jqGridDocument\').trigger(\"reloadGrid\");\r\n              " +
"                          $(\"#confirm-new-link-document\").dialog(\"close\");\r\n        " +
"                            }\r\n                                },\r\n                 " +
"           });\r\n                        }\r\n                    },\r\n                 " +
"   \"");

            
            #line 273 "..\..\Views\Document\_Documents.cshtml"
                     Write(GlobalResources.Global.Cancel);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        $(\"#confirm-new-link-document\")" +
".dialog(\"close\");\r\n                    }\r\n                }\r\n            });\r" +
"\n\r\n            $(\"#confirm-update-document\").dialog({\r\n                autoOpen:" +
" false,\r\n                modal: true,\r\n                resizable: false,\r\n        " +
"        width: 600,\r\n                buttons: {\r\n                    \"");

            
            #line 282 "..\..\Views\Document\_Documents.cshtml"
                     Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        var documentId = $(\"#UpdateDocumen" +
"tId\").val();\r\n                        var folderId = $(\"#UpdateFolderId\").val();\r\n " +
"                       var name = $(\"#UpdateName\").val();\r\n                        " +
"var date = $(\"#UpdateDateCreateFile\").val();\r\n                        var time = $" +
"(\"#UpdateDateTimeCreateFile\").val();\r\n                        var description = $(" +
"\"#UpdateDescription\").val();\r\n                        var files = $(\"#UpdateIcon\")" +
".prop(\"files\");\r\n                        var link = $(\"#UpdateLink\").val();\r\n         " +
"               var data = new FormData();\r\n                        if (files != und" +
"efined && files.length > 0) {\r\n                            if (window.FormData !==" +
" undefined) {\r\n                                for (var x = 0; x < files.length; x++" +
") {\r\n                                    data.append(\"file\" + x, files[x]);\r\n        " +
"                        }\r\n                                $(\"#UpdateLoadingFiles\")." +
"show();\r\n                            } else {\r\n                                aler" +
"t(\"This browser doesn\'t support HTML5 file uploads!\");\r\n                      " +
"      }\r\n                        }\r\n                        var error = false;\r\n    " +
"                    if (name == undefined || name == null || name == \"\") {\r\n      " +
"                      error = true;\r\n                            $(\".vendorsEditVali" +
"dation\").show();\r\n                        }\r\n                        //if ((date =" +
"= undefined || date == null || date == \"\") || (time == undefined || time == null" +
" || time == \"\")) {\r\n                        //    error = true;\r\n                  " +
"      //    $(\".vendorsDateEditValidation\").show();\r\n                        /" +
"/}\r\n                        if($(\"#UpdateType\").val() == 5) {\r\n                       " +
"     if (link == undefined || link == null || link == \"\" || !link.match(\"^(\\\\w+:" +
"\\\\/\\\\/|(www\\\\.)).*$\", \'i\')) {\r\n                                error = true;\r\n    " +
"                            if(!link.match(\"^(\\\\w+:\\\\/\\\\/|(www\\\\.)).*$\", \'i\')){\r\n  " +
"                                  $(\".vendorsLinkEditUrlValidation\").show();\r\n    " +
"                        }\r\n                                else {\r\n                  " +
"                  $(\".vendorsLinkEditValidation\").show();\r\n                      " +
"          }\r\n                            }\r\n                        }\r\n            " +
"            data.append(\"id\", documentId);\r\n                        data.append(\"n" +
"ame\", name);\r\n                        data.append(\"description\", description);\r" +
"\n                        data.append(\"date\", date);\r\n                        data.a" +
"ppend(\"link\", link);\r\n                        data.append(\"time\", $(\"#UpdateDateTim" +
"eCreateFile\").timepicker(\'getTime\'));\r\n                        data.append(\"deleteI" +
"mage\", deleteIcon);\r\n                        data.append(\"changeImage\", changeIcon" +
");\r\n                        if(!error) {\r\n                            refreshImage = d" +
"ocumentId;\r\n                            $.ajax({\r\n                                url:" +
" \'");

            
            #line 325 "..\..\Views\Document\_Documents.cshtml"
                                Write(Url.Action("UpdateDocument"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                                type: \"POST\",\r\n                     " +
"           contentType: false,\r\n                                processData: false" +
",\r\n                                data: data,\r\n                                su" +
"ccess: function (g) {\r\n                                    if(g.success == false" +
") {\r\n                                        if(g.error == 1) {\r\n                    " +
"                        $(\".vendorsDateFormatEditValidation\").show();\r\n            " +
"                            }\r\n                                        else {\r\n    " +
"                                        $(\"#UpdateLoadingFiles\").hide();\r\n           " +
"                                 $(\"#UpdateFileError\").text(g.message);\r\n            " +
"                                $(\"#UpdateFileError\").show();\r\n                        " +
"                }\r\n                                    }\r\n                           " +
"         else {\r\n                                        $(\".editLink\").tooltipBS(\'h" +
"ide\');\r\n                                        $(\'#jqGridDocument\').trigger(\"relo" +
"adGrid\");\r\n                                        $(\"#confirm-update-document\").d" +
"ialog(\"close\");\r\n                                    }\r\n                          " +
"      },\r\n                            });\r\n                        }\r\n              " +
"      },\r\n                    \"");

            
            #line 358 "..\..\Views\Document\_Documents.cshtml"
                     Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        $(\"#confirm-update-document\").dialo" +
"g(\"close\");\r\n                    }\r\n                }\r\n            });\r\n\r\n   " +
"         $(\"#confirm-delete-document\").dialog({\r\n                autoOpen: false,\r" +
"\n                modal: true,\r\n                resizable: false,\r\n                b" +
"uttons: {\r\n                    \"");

            
            #line 367 "..\..\Views\Document\_Documents.cshtml"
                     Write(GlobalResources.Global.YesBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        $.ajax({\r\n                      " +
"      url: \'");

            
            #line 369 "..\..\Views\Document\_Documents.cshtml"
                             Write(Url.Action("DeleteDocument"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                            type: \"POST\",\r\n                         " +
"   dataType: \"json\",\r\n                            contentType: \"application/json;" +
" charset=utf-8\",\r\n                            data: JSON.stringify({ id: deleteD" +
"ocumentId }),\r\n                            success: function (g) {\r\n                " +
"                $(\".deleteLink\").tooltipBS(\'hide\');\r\n                              " +
"  $(\'#jqGridDocument\').trigger(\"reloadGrid\");\r\n                            },\r\n      " +
"                  });\r\n                        $(\"#confirm-delete-document\").dial" +
"og(\"close\");\r\n                    },\r\n                    \"");

            
            #line 380 "..\..\Views\Document\_Documents.cshtml"
                     Write(GlobalResources.Global.NoBig);

            
            #line default
            #line hidden
WriteLiteral("\": function () {\r\n                        $(\"#confirm-delete-document\").di" +
"alog(\"close\");\r\n                    }\r\n                }\r\n            });\r\n\r\n  " +
"          if(adminOrOperator)\r\n            {\r\n                uploader = new pl" +
"upload.Uploader({\r\n                    runtimes: \'html5,flash,silverlight\',\r\n    " +
"                url: \'");

            
            #line 392 "..\..\Views\Document\_Documents.cshtml"
                     Write(Url.Action("UploadDocumentAjax", new { model = "Document", id = Model.FolderId }));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    browse_button: \'pickfiles\',\r\n                 " +
"   container: \'containerAttachments\',\r\n                    max_file_size: \'500" +
"mb\',\r\n                    chunk_size: \'1mb\',\r\n                    unique_names:" +
" false,\r\n                    multiple_queues: false,\r\n                    multipa" +
"rt_params: { identifierForAsyncAttachments: \"");

            
            #line 398 "..\..\Views\Document\_Documents.cshtml"
                                                            Write(Model.IdentifierForAsyncAttachments);

            
            #line default
            #line hidden
WriteLiteral("\" },\r\n                    flash_swf_url: \'");

            
            #line 399 "..\..\Views\Document\_Documents.cshtml"
                               Write(Url.Content("~/Scripts/plupload/Moxie.swf"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                    silverlight_xap_url: \'");

            
            #line 400 "..\..\Views\Document\_Documents.cshtml"
                                     Write(Url.Content("~/Scripts/plupload/Moxie.xap"));

            
            #line default
            #line hidden
WriteLiteral("\'\r\n                });\r\n\r\n                uploader.bind(\'Init\', function (up, pa" +
"rams) {\r\n                    //$(\'#filelist\').html(\"<div>Current runtime: \" + par" +
"ams.runtime + \"</div>\");\r\n                    $(\'#filelist\').html(\"<ul id=\\\"fileli" +
"stul\\\"></ul>\");\r\n                });\r\n\r\n                uploader.init();\r\n\r\n       " +
"         uploader.bind(\'FilesAdded\', function (up, files) {\r\n\r\n                  " +
"  $.each(files, function (i, file) {\r\n                        $(\'#filelistul\').app" +
"end(\r\n                        \'<li id=\"liFile\' + file.id + \'\">\' +\r\n             " +
"           \'<span>\' + file.name + \' <em>(\' + formatSize(file.size) + \')</em></span" +
"> <b></b><a class=\"delete-file\" href=\"javascript:void(0);\" onclick=\"javascript:up" +
"loader.removeFile(uploader.getFile(\\\'\' + file.id + \'\\\')); $(\\\'#liFile\' + file.id " +
"+ \'\\\').remove();\"></a>\' + \'</li>\');\r\n                    });\r\n\r\n               " +
"     up.refresh(); // Reposition Flash/Silverlight\r\n                    uploader." +
"start();\r\n                });\r\n\r\n                uploader.bind(\'UploadProgress" +
"\', function (up, file) {\r\n                    $(\'#liFile\' + file.id + \" b\").html" +
"(file.percent + \"%\");\r\n                });\r\n\r\n                uploader.bind(\'Error\'" +
", function (up, err) {\r\n                    if (err.code == -600)\r\n              " +
"          $(\'#filelist\').append(\'<div class=\"valid-error\">\' + Localization_Error +" +
" \': \' + Localization_FileSizeIsGreaterThan + \' 500 MiB\' + (err.file ? \', \' + Local" +
"ization_File + \': \' + err.file.name : \"\") + \'</div>\');\r\n                    else\r" +
"\n                        $(\'#filelist\').append(\'<div class=\"valid-error\">\' + Local" +
"ization_Error + \': \' + err.code + \', \' + Localization_Message + \': \' + err.message " +
"+ (err.file ? \', \' + Localization_File + \': \' + err.file.name : \"\") + \'</div>\');" +
"\r\n\r\n                    up.refresh(); // Reposition Flash/Silverlight\r\n          " +
"      });\r\n\r\n                var total_upload_files = 0;\r\n\r\n                upl" +
"oader.bind(\'QueueChanged\', function (up, files) {\r\n                    total_upl" +
"oad_files = uploader.files.length;\r\n                });\r\n\r\n                upl" +
"oader.bind(\'FileUploaded\', function (up, file) {\r\n                    $(\'#liFile" +
"\' + file.id + \" b\").html(\"100%\");\r\n                    total_upload_files--;\r\n     " +
"               if (total_upload_files == 0) {\r\n                        filesUploa" +
"ded = true;\r\n                        $.ajax({\r\n                            url: \'");

            
            #line 429 "..\..\Views\Document\_Documents.cshtml"
                             Write(Url.Action("GetFileAndSave"));

            
            #line default
            #line hidden
WriteLiteral("\',\r\n                            type: \"POST\",\r\n                        " +
"    dataType: \"json\",\r\n                            contentType: \"application/json" +
"; charset=utf-8\",\r\n                            data: JSON.stringify({ identifierF" +
"orAsyncAttachments : \'");

            
            #line 432 "..\..\Views\Document\_Documents.cshtml"
                                                                                                       Write(Model.IdentifierForAsyncAttachments);

            
            #line default
            #line hidden
WriteLiteral("\', id: ");

            
            #line 432 "..\..\Views\Document\_Documents.cshtml"
                                                                                                                                                                         Write(Model.FolderId);

            
            #line default
            #line hidden
WriteLiteral(" }),\r\n                            success: function (g) {\r\n               " +
"                 selectFolder(");

            
            #line 434 "..\..\Views\Document\_Documents.cshtml"
                                        Write(Model.FolderId);

            
            #line default
            #line hidden
WriteLiteral(");\r\n                            },\r\n                        });\r\n       " +
"             }\r\n                });\r\n            }\r\n        });\r\n\r\n        fun" +
"ction showDialogToAddLinkFile() {\r\n            $(\"#LinkLoadingFiles\").hide();\r\n " +
"           $(\"#LinkFileError\").hide();\r\n            $(\".vendorsEditValidation\").h" +
"ide();\r\n            $(\".vendorsLinkEditValidation\").hide();\r\n            $(\".vend" +
"orsLinkEditUrlValidation\").hide();\r\n            $(\".vendorsDateEditValidation\")." +
"hide();\r\n            $(\".vendorsDateFormatEditValidation\").hide();\r\n            $" +
"(\"#LinkDocumentId\").val(\"\");\r\n            $(\"#LinkFolderId\").val(\"\");\r\n            $(\"#" +
"LinkName\").val(\"\");\r\n            $(\"#LinkLink\").val(\"\");\r\n            $(\"#LinkIcon" +
"\").val(\"\");\r\n            $(\"#LinkDateCreateFile\").val(\"\");\r\n            $(\"#Link" +
"DateTimeCreateFile\").val(\"\");\r\n            $(\"#LinkDescription\").val(\"\");\r\n         " +
"   $(\"#LinkDocumentId\").val(selectedFolderId);\r\n            $(\"#confirm-new-link-d" +
"ocument\").dialog(\"open\");\r\n        }\r\n\r\n" +
"        function escapeAttr(value) {\r\n            return String(value).replace(/&/g, \"&amp;\").replace(/</g, \"&lt;\").replace(/>/g, \"&gt;\").replace(/\"/g, \"&quot;\").replace(/\'/g, \"&#39;\");\r\n        }\r\n\r\n" +
"        function jsArg(value) {\r\n            return escapeAttr(JSON.stringify(String(value)));\r\n        }\r\n\r\n" +
"        function linkHref(url) {\r\n            var value = String(url);\r\n            if (/^javascript:/i.test(value.replace(/[\\u0000-\\u0020]/g, \"\"))) {\r\n                return \"#\";\r\n            }\r\n            return escapeAttr(value);\r\n        }\r\n\r\n" +
"        function userFormat(cellValue," +
" options, rowObject){\r\n            var solverHtml = cellValue != null ? \"<a href=" +
"\'javascript:void(0)\' class=\'user-info\' data-userproviderkey=\'\"+rowObject.UserProvid" +
"erKey+\"\'>\"+htmlEncode(cellValue)+\"</a>\" : \"\";\r\n            return solverHtml;\r\n   " +
"     }\r\n\r\n        function contentLengthFormat(cellValue, options, rowObject) {\r\n" +
"            return cellValue != 0 ? formatSize(cellValue) : \"\";\r\n        }\r\n\r\n   " +
"     function fileNameFormat(cellValue, options, rowObject) {\r\n            if(ro" +
"wObject.Source == 1)\r\n            {\r\n                if(rowObject.HasIcon){\r\n     " +
"               if(rowObject.Id == refreshImage)\r\n                    {\r\n            " +
"            return \'<img src=\"\'+ RQ_URL +\'/Document/GetIcon/\'+rowObject.Id+\'?\'+Math.f" +
"loor((Math.random() * 100) + 1)+\'\" style=\"width:16px;height:16px;\" /><a href=\"\'+ RQ_" +
"URL +\'/Document/GetAttachment/\'+rowObject.Id+\'\"> \'+escapeAttr(rowObject.FileName)+\'</a>\';\r\n      " +
"              }\r\n                    return \'<img src=\"\'+ RQ_URL +\'/Document/GetIco" +
"n/\'+rowObject.Id+\'\" style=\"width:16px;height:16px;\" /><a href=\"\'+ RQ_URL +\'/Document" +
"/GetAttachment/\'+rowObject.Id+\'\"> \'+escapeAttr(rowObject.FileName)+\'</a>\';\r\n                }\r" +
"\n                return \'<img src=\"\'+ escapeAttr(rowObject.ImagePath) + \'\" style=\"width:16px;he" +
"ight:16px;\" /><a href=\"\'+ RQ_URL +\'/Document/GetAttachment/\'+rowObject.Id+\'\"> \'+escapeAttr(ro" +
"wObject.FileName)+\'</a>\';\r\n            }\r\n            else if(rowObject.Source == 5" +
"){\r\n                if(rowObject.HasIcon){\r\n                    if(rowObject.Id ==" +
" refreshImage)\r\n                    {\r\n                        return \'<img src=" +
"\"\'+ RQ_URL +\'/Document/GetIcon/\'+rowObject.Id+\'?\'+Math.floor((Math.random() * 100) + 1)" +
"+\'\" style=\"width:16px;height:16px;\" /><a href=\"\'+linkHref(rowObject.SourceUrl)+\'\"> \'+escapeAttr(rowObject.F" +
"ileName)+\'</a>\';\r\n                    }\r\n                    return \'<img src=\"\'+" +
" RQ_URL +\'/Document/GetIcon/\'+rowObject.Id+\'\" style=\"width:16px;height:16px;\" /><a hr" +
"ef=\"\'+linkHref(rowObject.SourceUrl.indexOf(\"://\") == -1 ? \"//\" + rowObject.SourceUrl : rowObjec" +
"t.SourceUrl)+\'\"> \'+escapeAttr(rowObject.FileName)+\'</a>\';\r\n                }\r\n                re" +
"turn \'<img src=\"/Requestor/Images/Documents/unknown.png\" style=\"width:16px;height:1" +
"6px;\" /><a href=\"\'+linkHref(rowObject.SourceUrl.indexOf(\"://\") == -1 ? \"//\" + rowObject.Sour" +
"ceUrl : rowObject.SourceUrl)+\'\"> \'+escapeAttr(rowObject.FileName)+\'</a>\';\r\n            }\r\n      " +
"      else if(rowObject.Source == 2 || rowObject.Source == 3 || rowObject.Source " +
"== 4)\r\n            {\r\n                return \'<img src=\"\'+ escapeAttr(rowObject.ImagePath) + " +
"\'\" style=\"width:16px;height:16px;\" /><a href=\"\'+linkHref(rowObject.SourceUrl)+\'\"> \'+escapeAttr(rowObject." +
"FileName)+\'</a>\';\r\n            }\r\n        }\r\n\r\n        function actionsFormat(ce" +
"llValue, options, rowObject) {\r\n            var actionHtml = \"<a data-toggle=\'to" +
"oltip\' title=\'");

            
            #line 512 "..\..\Views\Document\_Documents.cshtml"
                               Write(GlobalResources.Global.Edit);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'javascript:void(0)\' data-description=\'\" + escapeAttr(rowObject.Description) + \"\' o" +
"nclick=\'updateDocument(\" +rowObject.Id + \",\" + rowObject.FolderId + \",\" + jsArg(rowObject." +
"FileName) + \", \" + jsArg(rowObject.DateForEdit) + \" , \" + jsArg(rowObject.TimeForEdit) + \"" +
", \" + rowObject.HasIcon + \", \"+rowObject.Source+\", \"+jsArg(rowObject.SourceUrl)+\", this)\' " +
"class=\'editLink jqgrid-bootstrap-table-edit\' ><i class=\\\"fa fa-pencil-square-o f" +
"a-lg\\\"></i></a>&nbsp;&nbsp;<a class=\'deleteLink jqgrid-bootstrap-table-delete\' da" +
"ta-toggle=\'tooltip\' title=\'");

            
            #line 512 "..\..\Views\Document\_Documents.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                               Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("\' href=\'javascript:void(0)\' onclick=\'deleteDocument(\"+rowObject.Id+\")\' ><i cla" +
"ss=\\\"fa fa-trash-o fa-lg\\\"></i></a>\";\r\n            return actionHtml;\r\n        }" +
"\r\n\r\n        function onAuthApiLoad() {\r\n            window.gapi.auth.authorize(\r" +
"\n                {\r\n                    \'client_id\': clientId,\r\n                " +
"    \'scope\': scope,\r\n                    \'immediate\': false\r\n                },\r\n " +
"               handleAuthResult);\r\n        }\r\n        // Use the Google API Loade" +
"r script to load the google.picker script.\r\n        function loadPicker() {\r\n   " +
"         gapi.load(\'auth\', { \'callback\': onAuthApiLoad });\r\n            gapi.loa" +
"d(\'picker\', { \'callback\': onPickerApiLoad });\r\n        }\r\n\r\n        function on" +
"PickerApiLoad() {\r\n            pickerApiLoaded = true;\r\n            createPicker()" +
";\r\n        }\r\n\r\n        function handleAuthResult(authResult) {\r\n            if " +
"(authResult && !authResult.error) {\r\n                oauthToken = authResult.acces" +
"s_token;\r\n                createPicker();\r\n            }\r\n        }\r\n\r\n        /" +
"/ Create and render a Picker object for searching images.\r\n        function crea" +
"tePicker() {\r\n            if (pickerApiLoaded && oauthToken) {\r\n                var" +
" view = new google.picker.View(google.picker.ViewId.DOCS);\r\n                var p" +
"icker = new google.picker.PickerBuilder()\r\n                    .enableFeature(goog" +
"le.picker.Feature.NAV_HIDDEN)\r\n                    .enableFeature(google.picker.Fea" +
"ture.MULTISELECT_ENABLED)\r\n                    .setAppId(appId)\r\n                " +
"    .setOAuthToken(oauthToken)\r\n                    .addView(view)\r\n              " +
"      .addView(new google.picker.DocsUploadView())\r\n                    .setDevelope" +
"rKey(developerKey)\r\n                    .setCallback(pickerCallback)\r\n              " +
"      .build();\r\n                picker.setVisible(true);\r\n            }\r\n        }" +
"\r\n\r\n        // A simple callback implementation.\r\n        function pickerCallback(d" +
"ata) {\r\n            if (data.action == google.picker.Action.PICKED) {\r\n        " +
"        OnAjaxBegin(\"");

            
            #line 583 "..\..\Views\Document\_Documents.cshtml"
                      Write(Html.Raw(LocalResources.Document.Index.Saving));

            
            #line default
            #line hidden
WriteLiteral("\");\r\n                var count = data.docs.length;\r\n                $.each(d" +
"ata.docs, function (index, value) {\r\n                    var fileId = value.id;" +
"\r\n                    var mimeType = value.mimeType;\r\n                    var url" +
" = value.url;\r\n                    var fileName = value.name;\r\n                 " +
"   var iconUrl = value.iconUrl;\r\n                    var size = value.sizeBytes;\r" +
"\n                    $.ajax({\r\n                        url: RQ_URL + \"/Document/Sa" +
"veGooglDriveFile\",\r\n                        type: \"POST\",\r\n                       " +
" data: { folderId: folderId, fileName: fileName, fileId: fileId, contentLength: si" +
"ze, mimeType: mimeType, url: url, iconUrl: iconUrl },\r\n                        suc" +
"cess: function (data) {\r\n                            if (count == (index + 1)) {\r" +
"\n                                $(\'#jqGridDocument\').trigger(\"reloadGrid\");\r\n   " +
"                             OnAjaxComplete();\r\n                            }\r\n    " +
"                    },\r\n                    })\r\n                    .fail(function" +
" (error) {\r\n                        if (typeof error.responseText !== \'undefined" +
"\') { alert(error.responseText); }\r\n                    });\r\n                });\r\n" +
"            }\r\n        }\r\n\r\n\r\n        // The Browser API key obtained from the Go" +
"ogle Developers Console.\r\n        // Replace with your own Browser API key, or y" +
"our own key.\r\n        var developerKey = \'YOUR_GOOGLE_API_KEY\';" +
"\r\n\r\n        // The Client ID obtained from the Google Developers Console. Replac" +
"e with your own Client ID.\r\n        var clientId = \"YOUR_GOOGLE_CLIENT_ID\"\r\n\r\n        //" +
" Replace with your own App ID. (Its the first number in your Client ID)\r\n        " +
"var appId = \"YOUR_GOOGLE_APP_ID\";\r\n\r\n        // Scope to use to access user\'s Drive item" +
"s.\r\n        var scope = [\'https://www.googleapis.com/auth/drive\'];\r\n\r\n        " +
"var pickerApiLoaded = false;\r\n        var oauthToken;\r\n    </script>\r\n");

            
            #line 621 "..\..\Views\Document\_Documents.cshtml"
}

    
    #line default
    #line hidden
        }
    }
}

#pragma warning restore 1591
