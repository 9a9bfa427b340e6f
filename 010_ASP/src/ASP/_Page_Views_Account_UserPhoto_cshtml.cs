/*
 * Renders a page for uploading or deleting a user's photo, typed to UserImageUploadModel whose
 * User must be non-null. Whether ViewBag.UserProviderKey is set controls three things: the page
 * title, an account heading, and which Account action the form posts to. The form is multipart so
 * a chosen file is sent. It shows the user's avatar, a file input bound to File with its
 * validation message, an upload button, a delete button when the user has a photo, and a hidden
 * UserKey.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.WebPages.Html;
    using Requestor.Domain.Model.Entities;
    using Requestor.Properties;
    using RequestorWebMVC.Helpers;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.ViewModels;
    using Trirand.Web.Mvc;
    using System.Resources;
    
    /// <summary>
    /// Model.User is read for FullName, UserProviderKey and HasPhoto without a null check, so a
    /// null User throws while the page renders.
    /// </summary>
    public class _Page_Views_Account_UserPhoto_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.UserImageUploadModel> {
        public _Page_Views_Account_UserPhoto_cshtml() {
        }
        /// <summary>
        /// Casts the running application object to global_asax; the cast throws if the application
        /// is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get  {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        public override void Execute() {
            // A non-null key means another user's photo is shown, so the title is UsersPhoto;
            // without it, for the signed-in user's own page, the title is MyPhoto.
            ViewBag.Title = ((bool)(ViewBag.UserProviderKey != null) ? LocalResources.Account.UserPhoto.UsersPhoto : LocalResources.Account.UserPhoto.MyPhoto);

WriteLiteral("\r\n\r\n");
            
            #line 6 "..\..\Views\Account\UserPhoto.cshtml"
  
    // The heading with the account label and the quoted full name appears only in the key case;
    // Write HTML-encodes the name.
    if (ViewBag.UserProviderKey != null)
    {

            
            #line default
            #line hidden
WriteLiteral("    <h1>");

            
            #line 10 "..\..\Views\Account\UserPhoto.cshtml"
   Write(LocalResources.Account.Index.Account);

            
            #line default
            #line hidden
WriteLiteral(" &quot;");

            
            #line 10 "..\..\Views\Account\UserPhoto.cshtml"
                                              Write(Model.User.FullName);

            
            #line default
            #line hidden
WriteLiteral("&quot;</h1>\r\n");

            
            #line 11 "..\..\Views\Account\UserPhoto.cshtml"
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n");
            
            #line 12 "..\..\Views\Account\UserPhoto.cshtml"
  
    // Uses the same test as the title, so a set key posts to Account/UserPhotoAdmin and no key
    // posts to Account/UserPhoto.
    string action = ViewBag.UserProviderKey != null ? "UserPhotoAdmin" : "UserPhoto";
    string controller = "Account";
    // The anonymous object's property name, UserProviderKey, becomes the route value name. The
    // multipart enctype is required for the file content to be posted. Disposing the form at the
    // end of the using block writes the closing form tag, so every field below must stay inside
    // the block.
    using (Html.BeginForm(action, controller, new { ViewBag.UserProviderKey }, FormMethod.Post, new { @enctype = "multipart/form-data" }))
    {

            
            #line default
            #line hidden
WriteLiteral("    <section");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n\t    <div");

WriteLiteral(" class=\"block-header-clean\"");

WriteLiteral("></div>\r\n\r\n\t    <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n\t\t    <h2>\r\n");

WriteLiteral("                ");

            
            #line 25 "..\..\Views\Account\UserPhoto.cshtml"
           Write(LocalResources.Account.UserPhoto.Photograph);

            
            #line default
            #line hidden
WriteLiteral("\r\n\t\t    </h2>\r\n            <table");

WriteLiteral(" class=\"body-form\"");

WriteLiteral(">\r\n                <tr>\r\n                    <th");

WriteLiteral(" class=\"vertical-top\"");

WriteLiteral(">\r\n");

            
            #line 31 "..\..\Views\Account\UserPhoto.cshtml"
                         // The avatar partial gets the user's key for lookup and the full name as
                         // its title text.
                         Html.RenderPartial("~/Views/Shared/_UserAvatar.cshtml", new RequestorWebMVC.Models.UserAvatarModel()
                        {
                            UserProviderKey = Model.User.UserProviderKey,
                            Class = "timeline-badge",
                            Title = Model.User.FullName
                        });

            
            #line default
            #line hidden
WriteLiteral("                        \r\n                    </th>\r\n                    <td");

WriteLiteral(" class=\"form-required\"");

WriteLiteral(">\r\n                        <div>\r\n                            <div>\r\n");

WriteLiteral("                                ");

            
            #line 40 "..\..\Views\Account\UserPhoto.cshtml"
                           Write(Html.LabelFor(m => m.File));

            
            #line default
            #line hidden
WriteLiteral("\r\n                            </div>\r\n                            <div>\r\n                                <input");

WriteLiteral(" type=\"file\"");

// The name must stay "File" so the posted file binds to the model's File property and lines up
// with the label and validation message for m.File.
WriteLiteral(" name=\"File\"");

WriteLiteral(" class=\"input-text radius\"");

WriteLiteral(" size=\"50\"");

WriteLiteral(" />\r\n                            </div>\r\n                        </div>\r\n                        <div>\r\n                            <strong>");

            
            #line 50 "..\..\Views\Account\UserPhoto.cshtml"
                               // Shows any ModelState error recorded for File, for example after a
                               // post with no file or an invalid file.
                               Write(Html.ValidationMessageFor(m => m.File));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <th></th>\r\n                    <td>\r\n                        <button");

WriteLiteral(" type=\"submit\"");

// Both buttons share the name "action". A form submission includes only the pressed button's pair,
// so the handler receives either "upload" or "delete".
WriteLiteral(" name=\"action\"");

WriteLiteral(" value=\"upload\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-upload\"");

WriteLiteral("></i> ");

            
            #line 58 "..\..\Views\Account\UserPhoto.cshtml"
                                                                                                                     Write(GlobalResources.Global.Upload);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 59 "..\..\Views\Account\UserPhoto.cshtml"
                // The delete button is offered only when HasPhoto is true, so a user with no photo
                // sees upload alone.
                if (Model.User.HasPhoto)
                {

            
            #line default
            #line hidden
WriteLiteral("                        <button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" name=\"action\"");

WriteLiteral(" value=\"delete\"");

WriteLiteral(" class=\"btn btn-default\"");

WriteLiteral("><i");

WriteLiteral(" class=\"fa fa-times\"");

WriteLiteral("></i> ");

            
            #line 61 "..\..\Views\Account\UserPhoto.cshtml"
                                                                                                                   Write(GlobalResources.Global.Delete);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n");

            
            #line 62 "..\..\Views\Account\UserPhoto.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n    </section>        \r\n");

            
            #line 67 "..\..\Views\Account\UserPhoto.cshtml"
          // Writes UserKey as a hidden field inside the form so the post carries the user's key
          // back with the file or the delete request.
          Write(Html.HiddenFor(m => m.UserKey));

            
            #line default
            #line hidden
            
            #line 67 "..\..\Views\Account\UserPhoto.cshtml"
                                              
    }

            
            #line default
            #line hidden
// Written after the form has closed, so it falls outside the form element.
WriteLiteral("    \r\n\r\n");

        }
    }
}
#pragma warning restore 1591
