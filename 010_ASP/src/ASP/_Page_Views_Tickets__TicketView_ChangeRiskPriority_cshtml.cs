/*
 * Renders a risk panel for change tickets only, showing the ticket's risk category, probability
 * and impact, with each missing value shown as Medium. Execute writes everything straight to the
 * response in the order the markup appears. It reads its data from the TicketViewModel in Model.
 * Fixed text goes out through WriteLiteral, while values from the model, enums and resources go
 * through Write or WriteAttribute. When the model's canChangeRiskCategory flag is set, it also
 * emits two hidden inputs bound to the model and a dialog with probability and impact sliders,
 * marked with the hidden class.
 */
namespace ASP {
    #line 9 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using LocalResources.Tickets;
    
    #line default
    #line hidden
    
    #line 19 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using Resources;
    
    #line default
    #line hidden
    using System;
    
    #line 3 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using System.IO;
    
    #line default
    #line hidden
    
    #line 6 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 12 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using Requestor.Application.Core.Localization;
    
    #line default
    #line hidden
    
    #line 13 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using Requestor.Domain.Model;
    
    #line default
    #line hidden
    
    #line 8 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line default
    #line hidden
    
    #line 10 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    using RequestorWebMVC;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models;
    
    #line 5 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    
    #line default
    #line hidden
    
    /// <summary>
    /// The view page is strongly typed to TicketViewModel, so Model is that type throughout
    /// Execute.
    /// </summary>
    public class _Page_Views_Tickets__TicketView_ChangeRiskPriority_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.TicketViewModel> {
        public _Page_Views_Tickets__TicketView_ChangeRiskPriority_cshtml() {
        }
        /// <summary>
        /// Casts the current HttpContext's application instance to global_asax. The cast throws
        /// InvalidCastException if the running application object is of any other type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Only the leading newline is written for every ticket. All other output sits inside the
        /// change-ticket check, so any other ticket type gets just that newline.
        /// </summary>
        public override void Execute() {
            this.WriteLiteral("\r\n");
            
            #line 4 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
  

#line default
#line hidden
            
            #line 5 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
 // A ticket that is not a Change skips both the display panel and the edit dialog, whatever
 // canChangeRiskCategory says.
 if (Model.TicketType == TicketTypeEnum.Change)
{
    // Each of the three nullable ticket values falls back to its enum's Medium member. An unset
    // ticket therefore shows Medium for probability, impact and risk category, not an empty cell.
    var changeProbability = Model.TicketViewResult.ticket.ChangeRiskProbability ?? Requestor.Domain.Model.Enumerations.ProbabilityEnum.Medium;
    var changeImpact = Model.TicketViewResult.ticket.ChangeImpact ?? ImpactEnum.Medium;
    var riskCategory = Model.TicketViewResult.ticket.ChangeRiskCategory ?? RiskCategoryEnum.Medium;

#line default
#line hidden
            this.WriteLiteral("    <aside");
            this.WriteLiteral(" class=\"priorityOrRiskCategory block\"");
            this.WriteLiteral(">\r\n        <h2");
            this.WriteLiteral(" class=\"block-header\"");
            this.WriteLiteral(">\r\n");
            this.WriteLiteral("            ");
            
            #line 15 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
       // Write HTML-encodes the header text. WriteLiteral output is not encoded.
       Write(_TicketView.RiskCategory);

            
            #line default
            #line hidden
            this.WriteLiteral("\r\n        </h2>\r\n\r\n        <div");
            this.WriteLiteral(" class=\"block-body\"");
            this.WriteLiteral(">\r\n            <table>\r\n                <tr>\r\n                    <td");
            this.WriteLiteral(" rowspan=\"3\"");
            
            #line 21 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
// The cell's class joins "ticket-priority-" with the risk category's underlying integer. For
// example, an enum value whose integer is 2 gives class "ticket-priority-2". The same integer
// prefixed with R fills the span, so the CSS class and the shown label stay tied to one number.
WriteAttribute("class", Tuple.Create(" class=\"", 763), Tuple.Create("\"", 813), Tuple.Create(Tuple.Create("", 771), Tuple.Create("ticket-priority-", 771), true), Tuple.Create(Tuple.Create("", 787), Tuple.Create<System.Object, System.Int32>((int)riskCategory, 787), false));

            
            #line default
            #line hidden
            this.WriteLiteral("><strong><span>R");
            
            #line 21 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                                                                                                       // Writes the numeric value after the literal "R"
                                                                                                       // already emitted, producing a label such as "R2".
                                                                                                       Write((int)riskCategory);

            
            #line default
            #line hidden
            this.WriteLiteral("</span><br />");
            
            #line 21 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                                                                                                                           // The enum's display text comes from its GetText
                                                                                                                           // extension and appears under the R-number on its
                                                                                                                           // own line.
                                                                                                                           Write(riskCategory.GetText());

            
            #line default
            #line hidden
            this.WriteLiteral("</strong></td>\r\n                    <th>");
            
            #line 22 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                   Write(Resources.Others.Probability);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                    <td><strong");
            
            #line 23 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
// Probability uses the "ticket-priority-small-" class prefix plus its enum integer, the same
// scheme as the risk cell but with the small variant.
WriteAttribute("class", Tuple.Create(" class=\"", 1014), Tuple.Create("\"", 1073), Tuple.Create(Tuple.Create("", 1022), Tuple.Create("ticket-priority-small-", 1022), true), Tuple.Create(Tuple.Create("", 1044), Tuple.Create<System.Object, System.Int32>((int)changeProbability, 1044), false));

            
            #line default
            #line hidden
            this.WriteLiteral(">");
            
            #line 23 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                                                                                           // Shows the text of the resolved probability, which
                                                                                           // is Medium when the ticket has none.
                                                                                           Write(changeProbability.GetText());

            
            #line default
            #line hidden
            this.WriteLiteral("</strong></td>\r\n                </tr>\r\n                <tr>\r\n                    <th>");
            
            #line 26 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                   Write(Resources.Others.Impact);

            
            #line default
            #line hidden
            this.WriteLiteral("</th>\r\n                    <td><strong");
            
            #line 27 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
// Impact follows the same class pattern as probability, using the impact enum's integer.
WriteAttribute("class", Tuple.Create(" class=\"", 1263), Tuple.Create("\"", 1313), Tuple.Create(Tuple.Create("", 1271), Tuple.Create("ticket-priority-small-", 1271), true), Tuple.Create(Tuple.Create("", 1293), Tuple.Create<System.Object, System.Int32>((int)changeImpact, 1293), false));

            
            #line default
            #line hidden
            this.WriteLiteral(">");
            
            #line 27 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                                                                                   // Shows the text of the resolved impact, which is
                                                                                   // Medium when the ticket has none.
                                                                                   Write(changeImpact.GetText());

            
            #line default
            #line hidden
            this.WriteLiteral("</strong></td>\r\n                </tr>\r\n                <tr>\r\n                    <td");
            this.WriteLiteral(" colspan=\"2\"");
            // The empty two-column cell fills the third row. It balances the rowspan of 3 on the
            // risk category cell, which only spans two filled rows.
            this.WriteLiteral("></td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n    </aside>\r\n");
            
            #line 35 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"

    // The hidden inputs and the dialog are written only when the model allows changing the risk
    // category. The panel above is shown either way.
    if (Model.canChangeRiskCategory)
    {

#line default
#line hidden
            
            #line 37 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
// The explicit id replaces the id MVC would build from the property name. The name attribute still
// comes from the lambda, so a posted form binds the value back to
// HiddenChangeRiskCategory_Probability.
Write(Html.HiddenFor(m => m.HiddenChangeRiskCategory_Probability, new { id = "hiddenChangeRiskCategoryProbability" }));

            
            #line default
            #line hidden
            
            #line 38 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
// The same holds for impact: the element id is custom, and the posted name binds to
// HiddenChangeRiskCategory_Impact.
Write(Html.HiddenFor(m => m.HiddenChangeRiskCategory_Impact, new { id = "hiddenChangeRiskCategoryImpact" }));

            
            #line default
            #line hidden
            this.WriteLiteral("        <div");
            this.WriteLiteral(" id=\"dialog-changeRiskCategory\"");
            
            #line 39 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
// The dialog's title attribute is filled from the _TicketView.ChangeRiskCategory resource string,
// and the hidden class keeps the dialog out of the initial layout.
WriteAttribute("title", Tuple.Create(" title=\"", 1852), Tuple.Create("\"", 1914), Tuple.Create(Tuple.Create("", 1860), Tuple.Create<System.Object, System.Int32>(_TicketView.ChangeRiskCategory, 1860), false));

            
            #line default
            #line hidden
            this.WriteLiteral(" class=\"hidden\"");
            this.WriteLiteral(">\r\n            <p>");
            
            #line 40 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
          Write(_TicketView.SelectRiskCategory);

            
            #line default
            #line hidden
            this.WriteLiteral("</p>\r\n\r\n            <div");
            this.WriteLiteral(" class=\"tables-float-left\"");
            this.WriteLiteral(">\r\n                <table");
            this.WriteLiteral(" class=\"ticket-slider-table\"");
            this.WriteLiteral(">\r\n                    <tr>\r\n                        <td><strong>");
            
            #line 44 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                               Write(Resources.Others.Probability);

            
            #line default
            #line hidden
            this.WriteLiteral("</strong></td>\r\n                        <td>\r\n                            <div");
            this.WriteLiteral(" class=\"ticket-slider\"");
            // The slider div is empty markup. The id sliderProbability-changeRiskCategory is the
            // hook any script building the slider must target.
            this.WriteLiteral(" id=\"sliderProbability-changeRiskCategory\"");
            this.WriteLiteral("></div>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n               " +
"         <td></td>\r\n                        <td");
            this.WriteLiteral(" class=\"slider-labels\"");
            this.WriteLiteral(">\r\n                            <em");
            this.WriteLiteral(" class=\"left\"");
            this.WriteLiteral(">");
            
            #line 49 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                                          // The Low, Medium and High labels under the probability
                                          // slider come from the ProbabilityEnum resource strings.
                                          // The left and right classes mark the two outer labels.
                                          Write(Resources.ProbabilityEnum.Low);

            
            #line default
            #line hidden
            this.WriteLiteral("</em>\r\n                            <em>");
            
            #line 50 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                           Write(Resources.ProbabilityEnum.Medium);

            
            #line default
            #line hidden
            this.WriteLiteral("</em>\r\n                            <em");
            this.WriteLiteral(" class=\"right\"");
            this.WriteLiteral(">");
            
            #line 51 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                                           Write(Resources.ProbabilityEnum.High);

            
            #line default
            #line hidden
            this.WriteLiteral("</em>\r\n                        </td>\r\n                    </tr>\r\n                    <tr>\r\n          " +
"              <td><strong>");
            
            #line 55 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
                               Write(Resources.Others.Impact);

            
            #line default
            #line hidden
            this.WriteLiteral("</strong></td>\r\n                        <td>\r\n                            <div");
            this.WriteLiteral(" class=\"ticket-slider\"");
            // The impact slider has its own id. Unlike probability, it has no row of labels
            // beneath it.
            this.WriteLiteral(" id=\"sliderImpact-changeRiskCategory\"");
            this.WriteLiteral("></div>\r\n                        </td>\r\n                    </tr>\r\n                </ta" +
"ble>\r\n\r\n                <table");
            this.WriteLiteral(" class=\"margin-top-small\"");
            this.WriteLiteral(">\r\n                    <tr>\r\n                        <td");
            // The id on this cell lets its class be changed after rendering.
            this.WriteLiteral(" id=\"tdTicketRiskCategory-changeRiskCategory\"");
            this.WriteLiteral(" rowspan=\"3\"");
            // The dialog's result cell starts as a fixed "ticket-priority-3" and "R3" with an
            // empty text element. Nothing here sets it from the ticket's current risk category.
            this.WriteLiteral(" class=\"ticket-priority-3\"");
            this.WriteLiteral("><strong><span");
            this.WriteLiteral(" id=\"riskCategory-changeRiskCategory\"");
            // The spans riskCategory-changeRiskCategory and riskCategoryText-changeRiskCategory
            // are the only targets for showing a recalculated number and text inside the dialog.
            this.WriteLiteral(">R3</span><br /><em");
            this.WriteLiteral(" id=\"riskCategoryText-changeRiskCategory\"");
            this.WriteLiteral("></em></strong></td>\r\n                    </tr>\r\n                </table>\r\n        " +
"    </div>\r\n        </div>\r\n");
            
            #line 66 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
    }
}

#line default
#line hidden
            
            #line 70 "..\..\Views\Tickets\_TicketView_ChangeRiskPriority.cshtml"
  

#line default
#line hidden
        }
    }
}
#pragma warning restore 1591
