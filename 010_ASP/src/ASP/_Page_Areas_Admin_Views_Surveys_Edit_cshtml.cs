/*
 * Renders the admin page for editing one survey from a SurveyEditModel. Execute writes the markup
 * in document order: a head section with the page's scripts and styles, four tabs (appearance,
 * settings, answers, evaluation), several dialog blocks, hidden inputs holding text those dialogs
 * edit, and a closing script block. Server values reach the browser as encoded text and
 * attributes, or as values placed inside that script (survey id, selected services, grid URL). The
 * script sets up TinyMCE editors whose change events call save functions, plus a jqGrid that pages
 * through survey answers; the evaluation tab is fetched only when clicked.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using SurveyQuestionType = Requestor.Domain.Model.Enumerations.SurveyQuestionTypeEnum;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.UI;
    using Microsoft.CSharp.RuntimeBinder;
    using System.Runtime.CompilerServices;
    
    #line 2 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
    using Requestor.Application.Interfaces;
    
    #line default
    #line hidden
    using Requestor.Application.Services;
    using RequestorWebMVC;
    using RequestorWebMVC.Areas.Admin.Models;
    
    #line 3 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    using RequestorWebMVC.Models.Extensions;
    
    
    #line 1 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    #line 7 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
    using Requestor.Domain.Enumerations;
    
    #line default
    #line hidden
    
    
    
    #line 4 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
    using Requestor.Domain.Repository;
    
    #line default
    #line hidden
    
    
    #line 6 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
    
    #line default
    #line hidden
    
/// <summary>
/// Strongly typed view page: the generic argument makes Model a SurveyEditModel. Every Model member
/// read below (Id, Title, Fields, the settings flags, the notification texts) comes from that one
/// instance for the whole render.
/// </summary>
public class _Page_Areas_Admin_Views_Surveys_Edit_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Areas.Admin.Models.SurveyEditModel>
    {
        public _Page_Areas_Admin_Views_Surveys_Edit_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running HttpApplication as global_asax through an explicit cast, so it
        /// throws InvalidCastException if the application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page into the response as one pass, top to bottom. The order of the Write and
        /// WriteLiteral calls is the order of the resulting HTML, so moving a call moves its
        /// markup.
        /// </summary>
        public override void Execute()
        {
 
            
            #line 1 "..\..\Areas\Admin\Views\Surveys\Edit.cshtml"
  
    // Read by the layout named on the next line, typically for the document title.
    ViewBag.Title = "Edit";
    // The layout renders this page's body and the "head" section defined below. If the layout path
    // is wrong, the page fails at render time.
    Layout = "~/Views/Shared/_Layout.cshtml";
    // Version string appended as a ver query parameter, so each asset URL changes whenever that
    // value changes. It is held in a local only for the first script; the later URLs read the same
    // property again.
    var ver = RequestorWebMVC.App_Start.Version._Current.VersionQueryString;

            
            #line default
            #line hidden
WriteLiteral("\r\n");

// Content for the layout's "head" section. Highcharts is loaded before highcharts-3d and exporting
// because those two modules extend the Highcharts object and need it to exist first.
DefineSection("head", () => {

WriteLiteral("\r\n    <script");

// WriteAttribute writes the prefix, each value and the suffix. The false flag marks the URL as a
// computed value, so it is HTML-encoded. Literal pieces flagged true are written as they are.
WriteAttribute("src", Tuple.Create(" src=\"", 250), Tuple.Create("\"", 328),
    Tuple.Create(Tuple.Create("", 256), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Areas/Admin/Scripts/functions-SurveyEdit.js?ver=" + ver), 256), false));

WriteLiteral(" type=\"text/javascript\"></script>\r\n    \r\n    <link");

WriteAttribute("href", Tuple.Create(" href=\"", 398), Tuple.Create("\"", 519),
    Tuple.Create(Tuple.Create("", 405), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Content/daterangepicker.css?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString), 405), false));

WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 569), Tuple.Create("\"", 688),
    Tuple.Create(Tuple.Create("", 575), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/daterangepicker.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString), 575), false));

WriteLiteral(" type=\"text/javascript\"></script>\r\n    \r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 755), Tuple.Create("\"", 880),
    Tuple.Create(Tuple.Create("", 761), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/highcharts.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString), 761), false));

WriteLiteral(" type=\"text/javascript\"></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 927), Tuple.Create("\"", 1055),
    Tuple.Create(Tuple.Create("", 933), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/highcharts-3d.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString), 933), false));

WriteLiteral(" type=\"text/javascript\"></script>\r\n    <script");

WriteAttribute("src", Tuple.Create(" src=\"", 1102), Tuple.Create("\"", 1226),
    Tuple.Create(Tuple.Create("", 1108), Tuple.Create<System.Object, System.Int32>(Url.Content("~/Scripts/highcharts/exporting.js?ver=" + RequestorWebMVC.App_Start.Version._Current.VersionQueryString), 1108), false));

WriteLiteral(" type=\"text/javascript\"></script>\r\n");

});

// Tab headers link to the panes tab_a through tab_d by href. Write HTML-encodes each localized
// label, while WriteLiteral emits markup unchanged.
WriteLiteral("\r\n\r\n<ul class=\"nav nav-tabs\" role=\"tablist\">\r\n    <li class=\"active\"><a href=\"#tab_a\" role=\"tab\" data-toggle=\"tab\">");

Write(LocalResources.Administration.Surveys.Edit.Appearance);

WriteLiteral("</a></li>\r\n    <li><a href=\"#tab_b\" role=\"tab\" data-toggle=\"tab\">");

Write(LocalResources.Administration.Surveys.Edit.Settings);

WriteLiteral("</a></li>\r\n    <li><a href=\"#tab_c\" role=\"tab\" data-toggle=\"tab\">");

Write(LocalResources.Administration.Surveys.Edit.Answers);

// The evaluation tab is the only one with a click handler. loadEvaluation, defined in the closing
// script, fills the otherwise empty tab_d pane again on every click.
WriteLiteral("</a></li>\r\n    <li><a href=\"#tab_d\" role=\"tab\" data-toggle=\"tab\" onclick=\"loadEvaluation()\">");

Write(LocalResources.Administration.Surveys.Edit.Evaluation);

// The appearance form has the id EditSurveyForm. All of the survey's appearance fields below live
// inside it.
WriteLiteral("</a></li>\r\n</ul>\r\n\r\n<div class=\"tab-content margin-top\">\r\n    <div class=\"tab-pane active\" id=\"tab_a\">\r\n        <form class=\"form-horizontal\" id=\"EditSurveyForm\">\r\n            ");

// MVC turns the underscore in data_label into a hyphen, so the hidden Id input carries
// data-label="SurveyId" next to the field's own name and id.
Write(Html.HiddenFor(m => m.Id, new { data_label = "SurveyId" }));

WriteLiteral("\r\n            <div class=\"form-group\">\r\n                <div class=\"col-md-offset-1 col-md-11\">\r\n                    <div class=\"right\">\r\n                        <a");

// Link to the Preview action for this survey id. It opens in a new tab so the editor stays open.
WriteAttribute("href", Tuple.Create(" href=\"", 2204), Tuple.Create("\"", 2255),
    Tuple.Create(Tuple.Create("", 2211), Tuple.Create<System.Object, System.Int32>(Url.Action("Preview", new { id = Model.Id }), 2211), false));

WriteLiteral(" target=\"_blank\" class=\"btn btn-default\">\r\n                            <i class=\"fa fa-search\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.Preview);

WriteLiteral("\r\n                        </a>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                <div class=\"col-md-offset-1 col-md-11 survey-title\">\r\n                    <div style=\"min-height:10px;\">\r\n                        <h3>");

// The title appears twice: once as an encoded heading, and once as the value of the Title input
// inside a block carrying the hidden class.
Write(Model.Title);

WriteLiteral("</h3>\r\n                    </div>\r\n                </div>\r\n                <div class=\"col-md-offset-1 col-md-11 survey-title-edit hidden\">\r\n                    <input type=\"text\" class=\"form-control\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2930), Tuple.Create("\"", 2950),
    Tuple.Create(Tuple.Create("", 2938), Tuple.Create<System.Object, System.Int32>(Model.Title, 2938), false));

WriteLiteral(" id=\"Title\" />\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-1 control-label\">");

Write(LocalResources.Administration.Surveys.Edit.IntroductoryText);

WriteLiteral("</label>\r\n                <div class=\"col-md-11\">\r\n                    <div class=\"right\">\r\n                        <div id=\"logoDiv\" data-deletebutton=\"");

// bool.ToString() gives "True" or "False". That string becomes data-deletebutton, so the client
// can tell whether a logo exists without another request.
Write(Model.HasImage.ToString());

WriteLiteral("\">\r\n");

                        // With an image, the logo box shows it as a CSS background loaded from the
                        // GetIcon action. Without one, it is a grey box with the localized "Logo"
                        // text. Both versions call openDialogIcon(1) on click.
                        if (Model.HasImage)
                        {
WriteLiteral("                                <div id=\"logoImg\"");

// The style value is built from literal pieces plus one encoded piece, the GetIcon URL for this
// survey. The URL sits between the url(' and ') literals so the CSS reads url('/...').
WriteAttribute("style", Tuple.Create(" style=\"", 3480), Tuple.Create("\"", 3791),
    Tuple.Create(Tuple.Create("", 3488), Tuple.Create("background-position:right;background-repeat:no-repeat;width:200px;height:100px;background-color:transparent;border:", 3488), true),
    Tuple.Create(Tuple.Create(" ", 3603), Tuple.Create("1px", 3604), true),
    Tuple.Create(Tuple.Create(" ", 3607), Tuple.Create("dashed", 3608), true),
    Tuple.Create(Tuple.Create(" ", 3614), Tuple.Create("gray;text-align:", 3615), true),
    Tuple.Create(Tuple.Create(" ", 3631), Tuple.Create("center;vertical-align:", 3632), true),
    Tuple.Create(Tuple.Create(" ", 3654), Tuple.Create("middle;line-height:", 3655), true),
    Tuple.Create(Tuple.Create(" ", 3674), Tuple.Create("100px;background-image:", 3675), true),
    Tuple.Create(Tuple.Create(" ", 3698), Tuple.Create("url(\'", 3699), true),
    Tuple.Create(Tuple.Create("", 3704), Tuple.Create<System.Object, System.Int32>(Url.Action("GetIcon", new { area = "Admin", controller = "Surveys", id = Model.Id }), 3704), false),
    Tuple.Create(Tuple.Create("", 3789), Tuple.Create("\')", 3789), true));

WriteLiteral(" onclick=\"openDialogIcon(1);\">\r\n\r\n                                </div>\r\n");
                        }
                        else
                        {
WriteLiteral("                                <div id=\"logoImg\" style=\"background-position:right;background-repeat:no-repeat;width:200px;height:100px;background-color:lightgray;border: 1px dashed gray;text-align: center;vertical-align: middle;line-height: 100px;\" onclick=\"openDialogIcon(1);\">\r\n                                    ");

Write(LocalResources.Administration.Surveys.Edit.Logo);

WriteLiteral("\r\n                                </div>\r\n");
                        }

WriteLiteral("                        </div>\r\n                    </div>\r\n                    <div class=\"tinymce-inline-introductory\" id=\"IntroductoryText\" style=\"width:calc(100% - 210px);border: 1px dashed silver;position: relative;\">\r\n                        ");

// The introductory HTML is written unencoded into a div matched by the
// .tinymce-inline-introductory selector. The first tinymce.init in the closing script turns that
// div into an inline editor whose changes call SaveIntroductoryText.
Write(Html.Raw(Model.IntroductoryText));

WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div id=\"FormsSurvey\">\r\n");

                // Each field of Model.Fields is rendered by the _SurveyItem partial, in list
                // order, straight into the output. An empty list leaves the FormsSurvey container
                // empty.
                foreach (var item in Model.Fields)
                {
                    // RenderPartial writes to the response writer directly instead of returning a
                    // string, so it is called as a statement and not passed to Write.
                    Html.RenderPartial("_SurveyItem", item);
                }

// Dropdown menu for adding a new question. Each entry carries its question type in a
// data-fieldtype attribute.
WriteLiteral("            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <div class=\"col-md-offset-1 col-md-11\">\r\n                    <div class=\"panel panel-default\">\r\n                        <div class=\"panel-body\">\r\n                            <div class=\"btn-group btn-new-survey-item\">\r\n                                <button type=\"button\" class=\"btn btn-default dropdown-toggle\" data-toggle=\"dropdown\" aria-haspopup=\"true\" aria-expanded=\"false\">\r\n                                    ");

Write(LocalResources.Administration.Surveys.Edit.AddANewQuestion);

WriteLiteral(" <span class=\"caret\"></span>\r\n                                </button>\r\n                                <ul class=\"dropdown-menu\">\r\n                                    <li><a href=\"javascript:void(0)\" data-fieldtype=\"");

// The enum is cast to int so data-fieldtype holds the numeric code of the type, not its name. The
// same cast is used for all six entries below.
Write((int)SurveyQuestionType.Radios);

WriteLiteral("\"><i class=\"fa fa-list-ul fa-fw\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.OneChoiceFromMoreOptions);

WriteLiteral("</a></li>\r\n                                    <li><a href=\"javascript:void(0)\" data-fieldtype=\"");

Write((int)SurveyQuestionType.Checkboxes);

WriteLiteral("\"><i class=\"fa fa-th-list fa-fw\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.MultipleChoice);

WriteLiteral("</a></li>\r\n                                    <li><a href=\"javascript:void(0)\" data-fieldtype=\"");

Write((int)SurveyQuestionType.Text);

WriteLiteral("\"><i class=\"fa fa-comment-o fa-fw\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.TextAnswer);

WriteLiteral("</a></li>\r\n                                    <li><a href=\"javascript:void(0)\" data-fieldtype=\"");

Write((int)SurveyQuestionType.Stars);

WriteLiteral("\"><i class=\"fa fa-star-o fa-fw\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.RatingByStars);

WriteLiteral("</a></li>\r\n                                    <li><a href=\"javascript:void(0)\" data-fieldtype=\"");

Write((int)SurveyQuestionType.MatrixRadios);

WriteLiteral("\"><i class=\"fa fa-th-large fa-fw\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.MatrixSingleResponse);

WriteLiteral("</a></li>\r\n                                    <li><a href=\"javascript:void(0)\" data-fieldtype=\"");

Write((int)SurveyQuestionType.MatrixCheckboxes);

WriteLiteral("\"><i class=\"fa fa-th fa-fw\" aria-hidden=\"true\"></i> ");

Write(LocalResources.Administration.Surveys.Edit.MatrixMultipleResponse);

WriteLiteral("</a></li>\r\n                                </ul>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-1 control-label\">");

Write(LocalResources.Administration.Surveys.Edit.FooterText);

WriteLiteral("</label>\r\n                <div class=\"col-md-11\">\r\n                    <div class=\"tinymce-inline-footer\" id=\"FooterText\" style=\"border: 1px dashed silver;position: relative;\">\r\n                        ");

// The footer HTML is written unencoded into a div matched by .tinymce-inline-footer. The second
// tinymce.init makes it inline-editable, and changes call SaveFooterText.
Write(Html.Raw(Model.FooterText));

// The settings tab opens here as a separate form, EditSurveySettings. Its checkboxes share the
// survey-settings-checkbox class and are identified only by their ids.
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </form>\r\n    </div>\r\n    <div class=\"tab-pane\" id=\"tab_b\">\r\n        <form class=\"form-horizontal\" id=\"EditSurveySettings\">\r\n            <div class=\"form-group\">\r\n                <div class=\"col-md-offset-2 col-md-10\">\r\n                    <div class=\"checkbox\">\r\n                        <label>\r\n                            <input type=\"checkbox\" class=\"survey-settings-checkbox\" id=\"Enabled\" ");

// Comparing with true also works for a nullable flag: null renders as unchecked. The checked
// attribute is written as raw markup inside the tag.
Write(Model.Enabled == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.Active);

WriteLiteral("\r\n                        </label>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                <div class=\"col-md-offset-2 col-md-10\">\r\n                    <div class=\"checkbox\">\r\n                        <label>\r\n                            <input type=\"checkbox\" class=\"survey-settings-checkbox\" id=\"CanUserEdit\" ");

Write(Model.CanUserEdit == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.AllowAdditionalAdjustimentSurvey);

WriteLiteral("\r\n                        </label>\r\n                        <div class=\"help-block margin-left-big\">\r\n                            <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n                            ");

Write(LocalResources.Administration.Surveys.Edit.TheUserCanSubsequentlyChangeThePreviousCompletedData);

WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-2 control-label\">");

Write(LocalResources.Administration.Surveys.Edit.CreatingASurvey);

// This radio is always checked and disabled, so it only labels the group of sending options below
// it.
WriteLiteral("</label>\r\n                <div class=\"col-md-10\">\r\n                    <div class=\"radio\">\r\n                        <label>\r\n                            <input type=\"radio\" disabled=\"disabled\" checked=\"checked\"> ");

Write(LocalResources.Administration.Surveys.Edit.AtClosure);

WriteLiteral("\r\n                        </label>\r\n                    </div>\r\n                    <div class=\"margin-left-big\">\r\n                        <div class=\"checkbox\">\r\n                            <label>\r\n                                <input type=\"checkbox\" class=\"survey-settings-checkbox\" id=\"ManualSend\" ");

Write(Model.ManualSend == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.EnableManualFormSubmission);

WriteLiteral("\r\n                            </label>\r\n                            <div class=\"help-block margin-left-big\">\r\n                                <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n                                ");

Write(LocalResources.Administration.Surveys.Edit.SurveyWillBeEnableToSendToSubmitterAnytimeInTicketDetail);

WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"checkbox\">\r\n                            <label>\r\n                                <input type=\"checkbox\" class=\"survey-settings-checkbox\" id=\"CanSendSurveyAutomatically\" ");

Write(Model.CanSendSurveyAutomatically == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.Send);

// The "Email" link has the survey-notification class. It sits next to the DialogEmailNotification
// block, which edits the email subject and text.
WriteLiteral(" <a href=\"javascript:void(0)\" class=\"survey-notification\">");

Write(LocalResources.Administration.Surveys.Edit.Email);

WriteLiteral("</a> ");

Write(LocalResources.Administration.Surveys.Edit.WithSurvey);

// Number input for the hours after closure. Its min of 0 is enforced only by the browser.
WriteLiteral(" <input type=\"number\" min=\"0\" id=\"SendAfterClosureHours\" class=\"survey-settings-hours\" style=\"width:60px;\"");

// Razor leaves out an attribute whose only value is null. So when SendAfterClosureHours is null
// the input has no value, which matches the help text about sending right after closure.
WriteAttribute("value", Tuple.Create(" value=\"", 11251), Tuple.Create("\"", 11289),
    Tuple.Create(Tuple.Create("", 11259), Tuple.Create<System.Object, System.Int32>(Model.SendAfterClosureHours, 11259), false));

WriteLiteral(" /> ");

Write(LocalResources.Administration.Surveys.Edit.HoursAfterTicketClosed);

WriteLiteral("\r\n                            </label>\r\n                            <div class=\"valid-error hidden\">\r\n                                ");

Write(LocalResources.Administration.Surveys.Edit.TheSendAfterClosureHoursIsRequired);

WriteLiteral("\r\n                            </div>\r\n                            <div class=\"help-block margin-left-big\">\r\n                                <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n                                ");

Write(LocalResources.Administration.Surveys.Edit.IfYouDoNotFillTheHoursTheSurveyWillBeSentImmediatelyAfterTicketWillBeClosed);

WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"checkbox\">\r\n                            <label>\r\n                                <input type=\"checkbox\" class=\"survey-settings-checkbox\" id=\"SendAfterReopen\" ");

Write(Model.SendAfterReopen == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.SendTheSurveyAgain);

WriteLiteral("\r\n                            </label>\r\n                            <div class=\"help-block margin-left-big\">\r\n                                <i class=\"fa fa-info-circle \" aria-hidden=\"true\"></i>\r\n                                ");

Write(LocalResources.Administration.Surveys.Edit.AfterTicketWillBeClosedToSendEmailWithRating);

WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-2 control-label\">\r\n                    ");

Write(LocalResources.Administration.Surveys.Edit.Services);

WriteLiteral("\r\n                </label>\r\n                <div class=\"col-md-10\">\r\n                    ");

// Multi-select of services built from Model.ServiceTree and bound to SelectedServices. The
// dictionary supplies the id "Services", the multiple attribute, a placeholder from the localized
// "All" text, and the CSS class.
Write(Html.DropDownServiceTreeFor(m => m.SelectedServices, Model.ServiceTree, new Dictionary<string, object> { { "id", "Services" }, { "multiple", "multiple" }, {"data-placeholder", LocalResources.Administration.Surveys.Edit.All }, { "class", "searchable100Template" } }));

WriteLiteral("\r\n                    <div class=\"help-block\">\r\n                        <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n                        ");

Write(LocalResources.Administration.Surveys.Edit.IfYouDoNotChooseTheService);

WriteLiteral("\r\n                    </div>\r\n                </div>\r\n            </div>\r\n\r\n            <div class=\"form-group\">\r\n                <label class=\"col-md-2 control-label\">\r\n                    ");

Write(LocalResources.Administration.Surveys.Edit.AfterCompletingTheSurvey);

WriteLiteral("\r\n                </label>\r\n                <div class=\"col-md-10\">\r\n                    <div class=\"row\">\r\n                        <div class=\"radio\">\r\n                            <label>\r\n                                <input type=\"radio\" id=\"CanRedirectToUrl\" class=\"survey-settings-radio\" name=\"EndSurveyType\" ");

Write(Model.CanRedirectToUrl == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.RedirectToUrl);

WriteLiteral("\r\n                            </label>\r\n                            <div class=\"margin-left-big margin-top-small\">\r\n                                <input type=\"text\" class=\"form-control\"");

// The redirect URL input is written whether or not CanRedirectToUrl is set. It sits next to a
// hidden "Url is required" message.
WriteAttribute("value", Tuple.Create(" value=\"", 14370), Tuple.Create("\"", 14398),
    Tuple.Create(Tuple.Create("", 14378), Tuple.Create<System.Object, System.Int32>(Model.RedirectToUrl, 14378), false));

WriteLiteral(" id=\"RedirectToUrl\"");

WriteAttribute("placeholder", Tuple.Create(" placeholder=\"", 14418), Tuple.Create("\"", 14479),
    Tuple.Create(Tuple.Create("", 14432), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Surveys.Edit.Web, 14432), false));

WriteLiteral(" />\r\n                                <div class=\"valid-error hidden\">\r\n                                    ");

Write(LocalResources.Administration.Surveys.Edit.UrlIsRequired);

WriteLiteral("\r\n                                </div>\r\n                                <div class=\"help-block\">\r\n                                    <i class=\"fa fa-info-circle\" aria-hidden=\"true\"></i>\r\n                                    ");

Write(LocalResources.Administration.Surveys.Edit.UserWillBeRedirectToTheSpecifiedUrlAfterSubmitingReviews);

WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"row\">\r\n                        <div class=\"radio\">\r\n                            <label>\r\n                                <input type=\"radio\" id=\"DisplayTextAfterFilling\" class=\"survey-settings-radio\" name=\"EndSurveyType\" ");

Write(Model.DisplayTextAfterFilling == true ? "checked='checked'" : "");

WriteLiteral("> ");

Write(LocalResources.Administration.Surveys.Edit.Display);

WriteLiteral(" <a href=\"javascript:void(0)\" class=\"survey-own-text\">");

Write(LocalResources.Administration.Surveys.Edit.CustomText);

// The answers tab holds only an empty table and pager. The jqGrid setup in the closing script
// fills them. DialogOwnText starts hidden.
WriteLiteral("</a>\r\n                            </label>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </form>\r\n    </div>\r\n    <div class=\"tab-pane\" id=\"tab_c\">\r\n        <div>\r\n            <table id=\"jqGridSurveyData\"></table>\r\n            <div id=\"jqGridSurveyDataPager\"></div>\r\n        </div>\r\n    </div>\r\n    <div class=\"tab-pane\" id=\"tab_d\">\r\n    </div>\r\n</div>\r\n\r\n<div id=\"DialogOwnText\" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16042), Tuple.Create("\"", 16104),
    Tuple.Create(Tuple.Create("", 16050), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Surveys.Edit.CustomText, 16050), false));

// The textarea DialogTextAfterFilling has the mce-tinymce class, so the third tinymce.init makes
// it a full editor whose changes call SaveSettings.
WriteLiteral(">\r\n    <div class=\"form-group\">\r\n        <textarea type=\"text\" id=\"DialogTextAfterFilling\" class=\"mce-tinymce\"></textarea>\r\n    </div>\r\n</div>\r\n\r\n<div id=\"dialog-force-delete\"");

// Confirmation dialog text for deleting a question. The next block is the matching text for
// editing one.
WriteAttribute("title", Tuple.Create(" title=\"", 16280), Tuple.Create("\"", 16349),
    Tuple.Create(Tuple.Create("", 16288), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Surveys.Edit.DeleteTheQuestion, 16288), false));

WriteLiteral(">\r\n    <div>\r\n        ");

Write(LocalResources.Administration.Surveys.Edit.DoYouReallyWantToDeleteTheQuestion);

WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div id=\"dialog-force-edit\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16501), Tuple.Create("\"", 16568),
    Tuple.Create(Tuple.Create("", 16509), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Surveys.Edit.EditTheQuestion, 16509), false));

WriteLiteral(">\r\n    <div>\r\n        ");

Write(LocalResources.Administration.Surveys.Edit.DoYouReallyWantToModifyTheQuestion);

// The logo upload dialog has a file input named files, a loading spinner, and three error blocks:
// no file, file too big, and one left empty for other messages. Its buttons call sendFile and
// deleteIcon.
WriteLiteral("\r\n    </div>\r\n</div>\r\n\r\n<div id=\"dialog-upload-icon\"");

WriteAttribute("title", Tuple.Create(" title=\"", 16721), Tuple.Create("\"", 16782),
    Tuple.Create(Tuple.Create("", 16729), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Surveys.Edit.LogoSmall, 16729), false));

WriteLiteral(">\r\n    <div class=\"margin-bottom-small\">\r\n        <div>\r\n            ");

Write(LocalResources.Administration.Surveys.Edit.ChooseFileOnYourDisk);

WriteLiteral("\r\n        </div>\r\n        <div>\r\n            <input type=\"file\" name=\"files\" id=\"dialogIcon\" class=\"input-text radius\" />\r\n            <div id=\"dialogLoadingFiles\" class=\"loading-32 right hidden\">\r\n\r\n            </div>\r\n        </div>\r\n        <div id=\"FileValidError\" class=\"valid-error hidden\">\r\n            ");

Write(LocalResources.Administration.Surveys.Edit.YouDidNotChooseAnyFile);

WriteLiteral("\r\n        </div>\r\n        <div id=\"FileValidSizeError\" class=\"valid-error hidden\">\r\n            ");

Write(LocalResources.Administration.Surveys.Edit.TheFileIsTooBig);

WriteLiteral("\r\n        </div>\r\n        <div id=\"FileCustomValidError\" class=\"valid-error hidden\">\r\n        </div>\r\n    </div>\r\n    <div>\r\n        <button type=\"button\" class=\"btn btn-default\" onclick=\"sendFile();\"><i class=\"fa fa-upload\"></i> ");

Write(GlobalResources.Global.Upload);

WriteLiteral("</button>\r\n        <button type=\"button\" id=\"dialogDeleteIconButton\" class=\"btn btn-default\" onclick=\"deleteIcon();\"><i class=\"fa fa-times\"></i> ");

Write(GlobalResources.Global.Delete);

WriteLiteral("</button>\r\n    </div>\r\n</div>\r\n\r\n<input type=\"hidden\" id=\"TextAfterFilling\"");

// Hidden inputs keep the custom end text and the notification subject and body as encoded
// attribute values. This lets script read and update them apart from the dialogs that edit them.
WriteAttribute("value", Tuple.Create(" value=\"", 17957), Tuple.Create("\"", 17988),
    Tuple.Create(Tuple.Create("", 17965), Tuple.Create<System.Object, System.Int32>(Model.TextAfterFilling, 17965), false));

WriteLiteral(" />\r\n<input type=\"hidden\" id=\"NotificationSubject\"");

WriteAttribute("value", Tuple.Create(" value=\"", 18039), Tuple.Create("\"", 18073),
    Tuple.Create(Tuple.Create("", 18047), Tuple.Create<System.Object, System.Int32>(Model.NotificationSubject, 18047), false));

WriteLiteral(" />\r\n<input type=\"hidden\" id=\"NotificationTextInHtml\"");

WriteAttribute("value", Tuple.Create(" value=\"", 18127), Tuple.Create("\"", 18164),
    Tuple.Create(Tuple.Create("", 18135), Tuple.Create<System.Object, System.Int32>(Model.NotificationTextInHtml, 18135), false));

WriteLiteral(" />\r\n\r\n<div id=\"DialogEmailNotification\" class=\"hidden\"");

WriteAttribute("title", Tuple.Create(" title=\"", 18220), Tuple.Create("\"", 18294),
    Tuple.Create(Tuple.Create("", 18228), Tuple.Create<System.Object, System.Int32>(LocalResources.Administration.Surveys.Edit.SurveyTemplateForEmail, 18228), false));

WriteLiteral(">\r\n    <div class=\"form-group\">\r\n        <label class=\"control-label\">");

Write(LocalResources.Administration.Surveys.Edit.Subject);

WriteLiteral("</label>\r\n        <input type=\"text\" class=\"form-control survey-settings-notification-subject\" id=\"DialogNotificationSubject\"");

WriteAttribute("value", Tuple.Create(" value=\"", 18541), Tuple.Create("\"", 18575),
    Tuple.Create(Tuple.Create("", 18549), Tuple.Create<System.Object, System.Int32>(Model.NotificationSubject, 18549), false));

WriteLiteral(" />\r\n        <div class=\"valid-error hidden\">\r\n            ");

Write(LocalResources.Administration.Surveys.Edit.SubjectIsRequired);

WriteLiteral("\r\n        </div>\r\n    </div>\r\n    <div class=\"form-group\">\r\n        <div>\r\n            <label class=\"control-label\">");

Write(LocalResources.Administration.Surveys.Edit.Text);

WriteLiteral("</label>\r\n        </div>\r\n        <div class=\"row\">\r\n            <div class=\"col-md-8\">\r\n                <textarea class=\"mce-tinymce\" id=\"DialogNotificationText\">");

// Write HTML-encodes the body, so the browser decodes it back into the textarea's plain value. The
// .mce-tinymce editor then loads that value as HTML.
Write(Model.NotificationTextInHtml);

WriteLiteral("</textarea>\r\n            </div>\r\n            <div class=\"col-md-3\">\r\n                <div class=\"satisfaction-email-notifications-explanatory-box\">\r\n                    <span class=\"info\"><strong>");

Write(LocalResources.Administration.Surveys.Edit.SpecialStringValues);

// Each placeholder token link calls addText with its literal token, for example '%TICKET_ID%', so
// the token can be inserted into the notification text.
WriteLiteral("</strong></span>\r\n                    <dl>\r\n                        <dt><a href=\"javascript:addText('%TICKET_SUBJECT%')\">%TICKET_SUBJECT%</a></dt>\r\n                        <dd>");

Write(LocalResources.Administration.Surveys.Edit.TicketSubject);

WriteLiteral("</dd>\r\n                    </dl>\r\n                    <dl>\r\n                        <dt><a href=\"javascript:addText('%SURVEY_LINK%')\">%SURVEY_LINK%</a></dt>\r\n                        <dd>");

Write(LocalResources.Administration.Surveys.Edit.SurveyLink);

WriteLiteral("</dd>\r\n                    </dl>\r\n                    <dl>\r\n                        <dt><a href=\"javascript:addText('%TICKET_ID%')\">%TICKET_ID%</a></dt>\r\n                        <dd>");

Write(LocalResources.Administration.Surveys.Edit.ReferenceIdTicket);

WriteLiteral("</dd>\r\n                    </dl>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script>\r\n    var id = ");

// Model.Id is written as a bare number into the script, so the client variable id is numeric, for
// example var id = 42;.
Write(Model.Id);

WriteLiteral(";\r\n    var defaultValueForServices = ");

// Json.Encode turns SelectedServices into a JavaScript literal, such as [3,7] for a list. That
// literal becomes defaultValueForServices.
Write(Json.Encode(Model.SelectedServices));

WriteLiteral(";\r\n    var emptyMsgSurveyDataDiv = $(\"<div style='padding:5px;' class='hidden'><span>");

// The "no data" text goes unencoded into a double-quoted jQuery string. The div is created hidden
// and shown only when the grid loads zero rows.
Write(Html.Raw(LocalResources.Administration.Surveys.Edit.ThereAreNoData));

// Three TinyMCE setups share the same plugins and toolbars. The two inline ones edit the
// introductory and footer divs in place and save each on change. The third, not inline, matches
// both dialog textareas and calls SaveSettings on change. The grid setup follows.
WriteLiteral("</span></div>\");\r\n" +
"    $(document).ready(function () {\r\n" +
"\r\n" +
"        tinymce.init({\r\n" +
"            selector: \".tinymce-inline-introductory\",\r\n" +
"            cache_suffix: \"?ver=\" + ver,\r\n" +
"            theme: \"silver\",\r\n" +
"            plugins: [\r\n" +
"                \"autoresize advlist autolink lists link image charmap print preview anchor\",\r\n" +
"                \"searchreplace visualblocks code fullscreen\",\r\n" +
"                \"insertdatetime media table paste textcolor\"\r\n" +
"            ],\r\n" +
"            toolbar1: \"insertfile undo redo | styleselect | bold italic | forecolor backcolor | link image\",\r\n" +
"            toolbar2: \"alignleft aligncenter alignright alignjustify | bullist numlist outdent indent\",\r\n" +
"            entity_encoding: \"raw\",\r\n" +
"            convert_fonts_to_spans: true,\r\n" +
"            paste_data_images: true,\r\n" +
"            language: language,\r\n" +
"            branding: false,\r\n" +
"            contextmenu: false,\r\n" +
"            inline: true,\r\n" +
"            setup: function (editor) {\r\n" +
"                editor.on('change', function (e) {\r\n" +
"                    SaveIntroductoryText();\r\n" +
"                });\r\n" +
"            }\r\n" +
"        });\r\n" +
"\r\n" +
"        tinymce.init({\r\n" +
"            selector: \".tinymce-inline-footer\",\r\n" +
"            cache_suffix: \"?ver=\" + ver,\r\n" +
"            theme: \"silver\",\r\n" +
"            plugins: [\r\n" +
"                \"autoresize advlist autolink lists link image charmap print preview anchor\",\r\n" +
"                \"searchreplace visualblocks code fullscreen\",\r\n" +
"                \"insertdatetime media table paste textcolor\"\r\n" +
"            ],\r\n" +
"            toolbar1: \"insertfile undo redo | styleselect | bold italic | forecolor backcolor | link image\",\r\n" +
"            toolbar2: \"alignleft aligncenter alignright alignjustify | bullist numlist outdent indent\",\r\n" +
"            entity_encoding: \"raw\",\r\n" +
"            convert_fonts_to_spans: true,\r\n" +
"            paste_data_images: true,\r\n" +
"            language: language,\r\n" +
"            branding: false,\r\n" +
"            contextmenu: false,\r\n" +
"            inline: true,\r\n" +
"            setup: function (editor) {\r\n" +
"                editor.on('change', function (e) {\r\n" +
"                    SaveFooterText();\r\n" +
"                });\r\n" +
"            }\r\n" +
"        });\r\n" +
"\r\n" +
"        tinymce.init({\r\n" +
"            selector: \".mce-tinymce\",\r\n" +
"            cache_suffix: \"?ver=\" + ver,\r\n" +
"            theme: \"silver\",\r\n" +
"            plugins: [\r\n" +
"                \"autoresize advlist autolink lists link image charmap print preview anchor\",\r\n" +
"                \"searchreplace visualblocks code fullscreen\",\r\n" +
"                \"insertdatetime media table paste textcolor\"\r\n" +
"            ],\r\n" +
"            toolbar1: \"insertfile undo redo | styleselect | bold italic | forecolor backcolor | link image\",\r\n" +
"            toolbar2: \"alignleft aligncenter alignright alignjustify | bullist numlist outdent indent\",\r\n" +
"            entity_encoding: \"raw\",\r\n" +
"            convert_fonts_to_spans: true,\r\n" +
"            paste_data_images: true,\r\n" +
"            language: language,\r\n" +
"            branding: false,\r\n" +
"            contextmenu: false,\r\n" +
"            setup: function (editor) {\r\n" +
"                editor.on('change', function (e) {\r\n" +
"                    SaveSettings();\r\n" +
"                });\r\n" +
"            }\r\n" +
"        });\r\n" +
"\r\n" +
"        $(\"#jqGridSurveyData\").jqGrid({\r\n" +
"            url: '");

// Data URL for the answers grid: the SurveyDataForGrid action for this survey. It is requested
// with GET and read as JSON.
Write(Url.Action("SurveyDataForGrid", new { id = Model.Id }));

WriteLiteral("',\r\n" +
"            mtype: \"GET\",\r\n" +
"            styleUI: 'Bootstrap',\r\n" +
"            datatype: \"json\",\r\n" +
"            colModel: [\r\n" +
"              { label: '");

// Column labels go unencoded into single-quoted JavaScript strings. The Date column shows
// rowObject.CreateDate through createDateFormat, while sorting uses the name Date.
Write(Html.Raw(LocalResources.Administration.Surveys.Edit.Date));

// rowNum 20 with rowList [20, 30, 50] sets the page sizes. loadComplete swaps the grid and the
// empty message on reccount: 0 records hides the grid and shows the message, and any other count
// does the reverse. Only the refresh button is enabled on the pager.
WriteLiteral("', name: 'Date', formatter: createDateFormat, width: 200 },\r\n              { label: '");

Write(Html.Raw(LocalResources.Administration.Surveys.Edit.User));

// The user column is not sortable. userFormat renders the full name as a link carrying the
// provider key in data-userproviderkey.
WriteLiteral("', name: 'UserProviderKey', width: 90, sortable: false, formatter: userFormat },\r\n              { label: '");

Write(Html.Raw(LocalResources.Administration.Surveys.Edit.Ticket));

// ticketIdRefFormat links the subject text to Tickets/Show/ followed by the row's TicketREF.
WriteLiteral("', name: 'TicketSubject', width: 130, formatter: ticketIdRefFormat},\r\n              { label: '");

Write(Html.Raw(LocalResources.Administration.Surveys.Edit.Services2));

WriteLiteral("', name: 'ServiceName', width: 130 },\r\n              {\r\n                  label: \"");

// Actions column: not sortable, not searchable, 60 pixels wide. Its cells come from myActions.
Write(GlobalResources.Global.Actions);

WriteLiteral("\",\r\n" +
"                  name: \"actions\",\r\n" +
"                  sortable: false,\r\n" +
"                  formatter: myActions,\r\n" +
"                  search: false,\r\n" +
"                  width: 60\r\n" +
"              },\r\n" +
"            ],\r\n" +
"            shrinkToFit: true,\r\n" +
"            sortname: 'Date',\r\n" +
"            autowidth: true,\r\n" +
"            height: 'auto',\r\n" +
"            rowNum: 20,\r\n" +
"            scrollOffset: 0,\r\n" +
"            rowList: [20, 30, 50],\r\n" +
"            loadComplete: function (data) {\r\n" +
"                initBsTooltip();\r\n" +
"                var ts = this;\r\n" +
"                if (ts.p.reccount === 0) {\r\n" +
"                    $(this).hide();\r\n" +
"                    emptyMsgSurveyDataDiv.show();\r\n" +
"                } else {\r\n" +
"                    $(this).show();\r\n" +
"                    emptyMsgSurveyDataDiv.hide();\r\n" +
"                }\r\n" +
"            },\r\n" +
"            pager: \"#jqGridSurveyDataPager\",\r\n" +
"        });\r\n" +
"        emptyMsgSurveyDataDiv.insertAfter( $(\"#jqGridSurveyData\").parent());\r\n" +
"        $(\"#jqGridSurveyData\").setGridWidth($(\"#main-content\")[0].offsetWidth);\r\n" +
"        $('#jqGridSurveyData').jqGrid('navGrid', \"#jqGridSurveyDataPager\", {\r\n" +
"            search: false, // show search button on the toolbar\r\n" +
"            add: false,\r\n" +
"            edit: false,\r\n" +
"            del: false,\r\n" +
"            refresh: true\r\n" +
"        });\r\n" +
"    });\r\n" +
"\r\n" +
"    function myActions(cellValue, options, rowObject) {\r\n" +
"        var actionHtml = \"<a data-toggle='tooltip' title='");

// The detail link points to Surveys/Detail/ followed by the row's SurveyDataId and opens in a new
// tab. The tooltip title is the encoded "Detail" resource.
Write(GlobalResources.Global.Detail);

// encodeHtml replaces & first, so entities it adds later are not escaped twice. For example, a<b
// becomes a&lt;b. userFormat and ticketIdRefFormat pass row values through it before building
// their links. createDateFormat ignores cellValue and returns CreateDate as it is.
WriteLiteral("' href='\"+ RQ_URL +\"/Surveys/Detail/\"+rowObject.SurveyDataId+\"' target='_blank' class='jqgrid-bootstrap-table-detail' ><i class='fa fa-info fa-lg'></i></a>\";\r\n" +
"        return actionHtml;\r\n" +
"    }\r\n" +
"\r\n" +
"    function encodeHtml(value) {\r\n" +
"        return String(value).replace(/&/g, \"&amp;\").replace(/</g, \"&lt;\").replace(/>/g, \"&gt;\").replace(/\"/g, \"&quot;\").replace(/'/g, \"&#39;\");\r\n" +
"    }\r\n" +
"\r\n" +
"    function userFormat(cellValue, options, rowObject) {\r\n" +
"        var userHtml = \"<a href='javascript:void(0)' class='user-info' data-userproviderkey='\" + encodeHtml(rowObject.UserProviderKey) + \"'>\" + encodeHtml(rowObject.UserFullName) + \"</a>\";\r\n" +
"        return userHtml;\r\n" +
"    }\r\n" +
"\r\n" +
"    function ticketIdRefFormat(cellValue, options, rowObject) {\r\n" +
"        var subjectHtml = \"<a href='\" + RQ_URL + \"/Tickets/Show/\" + encodeHtml(rowObject.TicketREF) + \"'>\" + encodeHtml(cellValue) + \"</a>\";\r\n" +
"        return subjectHtml;\r\n" +
"    }\r\n" +
"\r\n" +
"    function createDateFormat(cellValue, options, rowObject) {\r\n" +
"        var createDateHtml = rowObject.CreateDate;\r\n" +
"        return createDateHtml;\r\n" +
"    }\r\n" +
"\r\n" +
"    function loadEvaluation(){\r\n" +
"        $(\"#tab_d\").html(\"<div class='loading-32'></div>\")\r\n" +
"        $(\"#tab_d\").load(RQ_URL + \"/Admin/Surveys/EvaluationBase/");

// loadEvaluation first puts a loading spinner in tab_d, then replaces it with the EvaluationBase
// response for this survey id. Each tab click reloads it.
Write(Model.Id);

WriteLiteral("\");\r\n    }\r\n</script>\r\n");

        }
    }
}
