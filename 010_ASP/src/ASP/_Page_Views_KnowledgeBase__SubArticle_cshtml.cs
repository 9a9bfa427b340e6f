/*
 * Renders one knowledge-base article as an HTML menu entry, but only for readers allowed to see
 * it. It loads the current membership user once. It then shows the entry only if that user passes
 * the article's rule check and the article is either not a draft or was written by that user. A
 * shown entry is an outer div holding an item div with an icon and a title block. Clicking either
 * calls selectArticle with the article id and the current category id.
 */
namespace ASP
{
    using RequestorWebMVC;
    using Requestor.Application.Core;
    using Requestor.Application.Core.KnowledgeBase;
    using Requestor.Application.Core.Users;
    using System;
    using System.Web;
    using System.IO;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.ComponentModel.DataAnnotations;
    using Requestor.Domain.Enumerations;
    using Requestor.Domain.Model.Entities;
    using System.Web.Mvc;
    using System.Web.WebPages;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using MvcSiteMapProvider.Web.Html;
    using System.Web.Routing;

    #line 1 "..\..\KnowledgeBase\_SubArticle.cshtml"
    using Requestor.Application.Core;

    #line default
    #line hidden

    #line 2 "..\..\KnowledgeBase\_SubArticle.cshtml"

    #line default
    #line hidden

    #line 3 "..\..\KnowledgeBase\_SubArticle.cshtml"
    using Requestor.Application.Core.KnowledgeBase;

    #line default
    #line hidden

    #line 4 "..\..\KnowledgeBase\_SubArticle.cshtml"
    using Requestor.Application.Core.Users;

    #line default
    #line hidden

    #line 5 "..\..\KnowledgeBase\_SubArticle.cshtml"
    using Requestor.Domain.Enumerations;

    #line default
    #line hidden

    #line 6 "..\..\KnowledgeBase\_SubArticle.cshtml"
    using Requestor.Domain.Model.Entities;

    #line default
    #line hidden

    #line 7 "..\..\KnowledgeBase\_SubArticle.cshtml"

    #line default
    #line hidden

    #line 8 "..\..\KnowledgeBase\_SubArticle.cshtml"

    #line default
    #line hidden

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _Page_Views_KnowledgeBase__SubArticle_cshtml : System.Web.Mvc.WebViewPage<Requestor.Domain.Model.Entities.KbArticle>
    {
        #line hidden

        public _Page_Views_KnowledgeBase__SubArticle_cshtml()
        {
        }
        /// <summary>
        /// Casts the request's application object to global_asax, so the cast throws if the running
        /// application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the fragment straight to the page output in source order, so the opening and
        /// closing tags written below must stay balanced.
        /// </summary>
        public override void Execute()
        {
#line 1 "..\..\KnowledgeBase\_SubArticle.cshtml"

    // Fetched once and reused by the visibility check below.
    MembershipUserR userData = MembershipR.GetUser();


#line default
#line hidden

            // This line break is written even when the entry is hidden, so a hidden article still
            // emits whitespace.
            WriteLiteral("\r\n");

#line 10 "..\..\KnowledgeBase\_SubArticle.cshtml"
 // CheckRule runs first, and the draft test is reached only if it passes. For example, a draft
 // whose author key differs from the user's is skipped, while a non-draft is shown to any user who
 // passes the rule.
 if (userData.CheckRule(Model) && (!Model.Draft || Model.AuthorUserProviderKey == userData.UserProviderKey))
{


#line default
#line hidden

            WriteLiteral("    <div");

            WriteLiteral(" class=\"knowledge-base-margin-article\"");

            WriteLiteral(">\r\n        <div");

            // Joins the literal prefix with Model.Id, so Id 42 gives id="articleItem42". The true
            // flag marks literal text and false marks a value that is attribute-encoded.
            WriteAttribute("id", Tuple.Create(" id=\"", 415), Tuple.Create("\"", 442)
                     , Tuple.Create(Tuple.Create("", 420), Tuple.Create("articleItem", 420), true)

#line 11 "..\..\KnowledgeBase\_SubArticle.cshtml"
, Tuple.Create(Tuple.Create("", 431), Tuple.Create<System.Object, System.Int32>(Model.Id

#line default
#line hidden
, 431), false)
);

            WriteLiteral(" class=\"knowledge-menu-div-item\"");

            WriteLiteral(" style=\"width:calc(100% - 30px)\"");

            WriteLiteral(">\r\n            <i");

            WriteLiteral(" class=\"fa fa-file-o fa-fw\"");

            WriteLiteral(" style=\"margin-top: 2px;float:left;\"");

            WriteLiteral(" aria-hidden=\"true\"");

            // Builds the handler from pieces. With Id 42 and ViewBag.CategoryId 7 it gives
            // onclick="selectArticle(42, 7)", and the space comes from the prefix of the category
            // piece.
            WriteAttribute("onclick", Tuple.Create(" onclick=\"", 606), Tuple.Create("\"", 661)
                     , Tuple.Create(Tuple.Create("", 616), Tuple.Create("selectArticle(", 616), true)

#line 12 "..\..\KnowledgeBase\_SubArticle.cshtml"
, Tuple.Create(Tuple.Create("", 630), Tuple.Create<System.Object, System.Int32>(Model.Id

#line default
#line hidden
, 630), false)
                     , Tuple.Create(Tuple.Create("", 639), Tuple.Create(",", 639), true)

#line 12 "..\..\KnowledgeBase\_SubArticle.cshtml"
, Tuple.Create(Tuple.Create(" ", 640), Tuple.Create<System.Object, System.Int32>(ViewBag.CategoryId

#line default
#line hidden
, 641), false)
                     , Tuple.Create(Tuple.Create("", 660), Tuple.Create(")", 660), true)
);

            WriteLiteral("></i>\r\n            <div");

            WriteLiteral(" style=\"float:left;width: calc(100% - 1.28571429em);\"");

            // Repeats the icon's handler on the title block, so clicking either the icon or the
            // text selects the article.
            WriteAttribute("onclick", Tuple.Create(" onclick=\"", 738), Tuple.Create("\"", 793)
                     , Tuple.Create(Tuple.Create("", 748), Tuple.Create("selectArticle(", 748), true)

#line 13 "..\..\KnowledgeBase\_SubArticle.cshtml"
, Tuple.Create(Tuple.Create("", 762), Tuple.Create<System.Object, System.Int32>(Model.Id

#line default
#line hidden
, 762), false)
                     , Tuple.Create(Tuple.Create("", 771), Tuple.Create(",", 771), true)

#line 13 "..\..\KnowledgeBase\_SubArticle.cshtml"
, Tuple.Create(Tuple.Create(" ", 772), Tuple.Create<System.Object, System.Int32>(ViewBag.CategoryId

#line default
#line hidden
, 773), false)
                     , Tuple.Create(Tuple.Create("", 792), Tuple.Create(")", 792), true)
);

            WriteLiteral(">\r\n                <span");

            WriteLiteral(" class=\"knowldge-menu-name\"");

            WriteLiteral(" style=\"margin-left:5px;width: calc(100% - 15px);display: block;white-space: pre-wrap;\"");

            WriteLiteral(">");


#line 14 "..\..\KnowledgeBase\_SubArticle.cshtml"
                                                                                                                                  // Write HTML-encodes the title. The ?? falls back to
                                                                                                                                  // Title only when TitleForTree is null, so an empty
                                                                                                                                  // TitleForTree still yields an empty label.
                                                                                                                                  Write(Model.TitleForTree ?? Model.Title);

#line default
#line hidden

            WriteLiteral(" </span>\r\n            </div>\r\n            <div");

            WriteLiteral(" style=\"clear:both;\"");

            // Closes the title span's block, the item div and the outer margin div opened above,
            // after a clearing div that ends the two floats.
            WriteLiteral("></div>\r\n        </div>\r\n    </div>\r\n");


#line 18 "..\..\KnowledgeBase\_SubArticle.cshtml"
}

#line default
#line hidden

        }
    }
}
#pragma warning restore 1591
