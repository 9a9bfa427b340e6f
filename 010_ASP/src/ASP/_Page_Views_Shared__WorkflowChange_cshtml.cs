/*
 * Renders the change-ticket workflow as an inline SVG diagram. The output is a style block, shared
 * gradient, shadow and arrow definitions, then one group per state box and one per transition
 * arrow, each labelled with text from Languages.GetText. While writing each group's class
 * attribute, Execute calls AH for state boxes and H for arrows; those combine Active and the two
 * Hidden overloads. The helpers read the WorkflowChangeModel (the ticket's current state, its
 * subtype and the WfDisable… flags) against fixed state and action lists held in fields, and
 * return "active" and/or "hidden". A last set of alternative arrows is shown only under particular
 * flag combinations and draws shortcut transitions past the stages those flags disable.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using Requestor;
    using Requestor.Application.Core;
    using Requestor.Application.Core.Exports.Models;
    using Requestor.Application.Core.Localization;
    using Requestor.Application.Core.Tickets;
    using Requestor.Application.Core.Workflows;
    using Requestor.Application.Security.Extensions;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Domain.Model.ObjectModels;
    using Requestor.Domain.Model.Security;
    using RequestorWebMVC;
    using RequestorWebMVC.ActionFilters;
    using RequestorWebMVC.Controllers;
    using RequestorWebMVC.HtmlHelpers;
    using RequestorWebMVC.Models;
    using RequestorWebMVC.ViewModels;
    
    #line 2 "..\..\Views\Shared\_WorkflowChange.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    using RequestorWebMVC.Models.Helpers;
    using RequestorWebMVC.ViewModels.Base;
    using RequestorWebMVC.ViewModels.Dashboards;
    using RequestorWebMVC.ViewModels.Exports;
    using RequestorWebMVC.ViewModels.Indexes;
    using RequestorWebMVC.ViewModels.Security;
    using RequestorWebMVC.ViewModels.Settings;
    using RequestorWebMVC.ViewModels.Ticket;
    using RequestorWebMVC.ViewModels.Workflows;
    using Trirand.Web.Mvc;
 
    /// <summary>
    /// Strongly typed over WorkflowChangeModel. Every helper below dereferences Model without a
    /// null check, so the page needs a model to render; Model.Ticket, by contrast, is checked for
    /// null wherever its subtype is read.
    /// </summary>
    public class _Page_Views_Shared__WorkflowChange_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.WorkflowChangeModel>
    {

        /// <summary>
        /// Gives the highlight class for one state box: "active" only when the model carries a
        /// current state equal to state, otherwise null, which AH turns into nothing.
        /// </summary>
        public string Active(TicketStateEnum state)
        {
            // With no current state no box is highlighted, and .Value is never read on an empty
            // nullable.
            if (!Model.ActiveTicketState.HasValue)
                return null;
            return state == Model.ActiveTicketState.Value ? "active" : null;
        }

        /// <summary>
        /// Decides whether a state box gets the "hidden" class, which the g.hidden rule in the
        /// style block turns into display:none. Rules are tried in order and the first match
        /// returns. Every rule except the Standard one yields to the ticket's current state: if the
        /// ticket already sits in one of a disabled stage's states, the whole stage stays drawn so
        /// the diagram can still show where the ticket is.
        /// </summary>
        public string Hidden(TicketStateEnum state)
        {
            // Assigned stage disabled: hides the ChangeAssigned box unless the ticket is currently
            // in ChangeAssigned. With no current state the exception cannot apply, so the box is
            // hidden.
            if (Model.WfDisableChangeAssignedState && statesDisableChangeAssignedState.Contains(state)
                && !(Model.ActiveTicketState.HasValue && statesDisableChangeAssignedState.Contains(Model.ActiveTicketState.Value)))
                return "hidden";

            // Preparation/approval stage disabled: hides ChangePreparation, ChangeApproval,
            // ChangeApproved and ChangeRejected together, but keeps all four when the current
            // state is any of them. Example: flag set, current state ChangeApproval, asked about
            // ChangePreparation → the exception holds, not hidden.
            if (Model.WfDisableChangeStartPreparationAction && statesDisableChangeStartPreparationAction.Contains(state)
                && !(Model.ActiveTicketState.HasValue && statesDisableChangeStartPreparationAction.Contains(Model.ActiveTicketState.Value)))
                return "hidden";

            // Standard tickets: hides each full-workflow state once the ticket is in a state
            // outside that list. Unlike the other rules this one needs a current state; with none,
            // nothing is hidden here. A null subtype compares unequal to Standard, so it never
            // triggers this rule.
            if (Model.Ticket != null && Model.Ticket.TicketSubType == TicketSubTypeEnum.Standard
                && statesStandardChangeWithout.Contains(state)
                && Model.ActiveTicketState.HasValue
                && !statesStandardChangeWithout.Contains(Model.ActiveTicketState.Value))
                return "hidden";

            // Testing stage disabled: hides ChangeTesting and ChangeTestFailed unless the ticket
            // is in one of them.
            if (Model.WfDisableChangeTestingState && statesChangeDisableTestingState.Contains(state)
                && !(Model.ActiveTicketState.HasValue && statesChangeDisableTestingState.Contains(Model.ActiveTicketState.Value)))
                return "hidden";

            // No rule matched, so AH ends up with the Active result alone.
            return null;
        }

        /// <summary>
        /// Builds the full class value for a state group from the highlight and the visibility
        /// rule.
        /// </summary>
        public string AH(TicketStateEnum state)
        {
            // string.Join treats null elements as empty strings and Trim drops the separator left
            // behind: ("active", null) → "active " → "active"; (null, "hidden") → "hidden"; (null,
            // null) → ""; both set → "active hidden". The result is therefore never null.
            return string.Join(" ", new string[] { Active(state), Hidden(state) }).Trim();
        }

        /// <summary>
        /// Visibility rule for a transition arrow, returning "hidden" or null. Each stage flag
        /// hides its own action list; the current-state exceptions test the matching state lists,
        /// because the ticket's position is a state, not an action.
        /// </summary>
        public string Hidden(TicketActionEnum action)
        {
            // Assigned stage disabled hides ChangeStartPreparation and ChangeImplementStandard,
            // the two arrows leaving the Assigned box. They stay while the ticket is in
            // ChangeAssigned, so it can still leave that state.
            if (Model.WfDisableChangeAssignedState && actionsDisableChangeAssignedState.Contains(action)
                && !(Model.ActiveTicketState.HasValue && statesDisableChangeAssignedState.Contains(Model.ActiveTicketState.Value)))
                return "hidden";

            // Take-from-queue disabled hides ChangeTakeFromQueue outright; there is no
            // current-state exception for this one.
            if (Model.WfDisableChangeTakeFromQueueAction && actionsDisableChangeTakeFromQueueAction.Contains(action))
                return "hidden";

            // Preparation/approval stage disabled hides the six arrows of that stage, including
            // ChangeStartImplementation out of ChangeApproved, unless the ticket is in one of that
            // stage's four states.
            if (Model.WfDisableChangeStartPreparationAction && actionsDisableChangeStartPreparationAction.Contains(action)
                && !(Model.ActiveTicketState.HasValue && statesDisableChangeStartPreparationAction.Contains(Model.ActiveTicketState.Value)))
                return "hidden";

            // Both subtype rules need a ticket, a current state and a known subtype. If any is
            // missing, the block is skipped and the action falls through to the testing rule.
            if (Model.Ticket != null && Model.ActiveTicketState.HasValue && Model.Ticket.TicketSubType.HasValue)
            {
                // Standard tickets lose every full-workflow action unless they currently sit in a
                // full-workflow state, in which case the normal arrows remain so the ticket can
                // move on.
                if (Model.Ticket.TicketSubType == TicketSubTypeEnum.Standard && actionsStandardChangeWithout.Contains(action)
                    && !statesStandardChangeWithout.Contains(Model.ActiveTicketState.Value))
                    return "hidden";

                // Tickets of any other known subtype lose the two Standard shortcuts, except when
                // the preparation stage is disabled; then the shortcuts remain drawn.
                if (Model.Ticket.TicketSubType != TicketSubTypeEnum.Standard && actionsStandardChange.Contains(action)
                    && !Model.WfDisableChangeStartPreparationAction)
                    return "hidden";
            }

            // Testing stage disabled hides the four testing arrows unless the ticket is in
            // ChangeTesting or ChangeTestFailed.
            if (Model.WfDisableChangeTestingState && actionsChangeDisableTestingState.Contains(action)
                && !(Model.ActiveTicketState.HasValue && statesChangeDisableTestingState.Contains(Model.ActiveTicketState.Value)))
                return "hidden";

            return null;
        }

        /// <summary>
        /// Arrow counterpart of AH with no highlight part, because arrows never carry "active". It
        /// returns "hidden" or "".
        /// </summary>
        public string H(TicketActionEnum action)
        {
            // Joining a one-element array yields that element, with null mapped to "", so a null
            // from Hidden becomes an empty class value.
            return string.Join(" ", new string[] { Hidden(action) }).Trim();
        }

        /// <summary>
        /// States of the optional Assigned stage. Both Hidden overloads use this list for the
        /// current-state exception when WfDisableChangeAssignedState is set.
        /// </summary>
        public List<TicketStateEnum> statesDisableChangeAssignedState = new List<TicketStateEnum>()
        {
            TicketStateEnum.ChangeAssigned
        };

        /// <summary>
        /// The preparation/approval stage. A ticket in any of these keeps the stage and its six
        /// arrows drawn even when WfDisableChangeStartPreparationAction is set.
        /// </summary>
        public List<TicketStateEnum> statesDisableChangeStartPreparationAction = new List<TicketStateEnum>()
        {
            TicketStateEnum.ChangePreparation,
            TicketStateEnum.ChangeApproval,
            TicketStateEnum.ChangeApproved,
            TicketStateEnum.ChangeRejected
        };

        /// <summary>
        /// States that exist only in the full workflow. A Standard ticket outside them has these
        /// boxes and the arrows in actionsStandardChangeWithout hidden; a Standard ticket inside
        /// them keeps the full diagram.
        /// </summary>
        public List<TicketStateEnum> statesStandardChangeWithout = new List<TicketStateEnum>()
        {
            TicketStateEnum.ChangePreparation,
            TicketStateEnum.ChangeApproval,
            TicketStateEnum.ChangeApproved,
            TicketStateEnum.ChangeRejected,
            TicketStateEnum.ChangeTesting,
            TicketStateEnum.ChangeTestFailed,
            TicketStateEnum.ChangeReview,
            TicketStateEnum.ChangeEvaluation,
            TicketStateEnum.ChangeReviewFailed
        };

        /// <summary>
        /// The testing stage, gated by WfDisableChangeTestingState.
        /// </summary>
        public List<TicketStateEnum> statesChangeDisableTestingState = new List<TicketStateEnum>()
        {
            TicketStateEnum.ChangeTesting,
            TicketStateEnum.ChangeTestFailed
        };

        /// <summary>
        /// Arrows leaving the Assigned box: down to Preparation, and the left-side Standard
        /// shortcut to Implementation.
        /// </summary>
        public List<TicketActionEnum> actionsDisableChangeAssignedState = new List<TicketActionEnum>()
        {
            TicketActionEnum.ChangeStartPreparation,
            TicketActionEnum.ChangeImplementStandard
        };

        /// <summary>
        /// The single arrow hidden by WfDisableChangeTakeFromQueueAction.
        /// </summary>
        public List<TicketActionEnum> actionsDisableChangeTakeFromQueueAction = new List<TicketActionEnum>()
        {
            TicketActionEnum.ChangeTakeFromQueue
        };

        /// <summary>
        /// Every arrow into, inside or out of the preparation/approval stage, from
        /// ChangeStartPreparation through ChangeStartImplementation.
        /// </summary>
        public List<TicketActionEnum> actionsDisableChangeStartPreparationAction = new List<TicketActionEnum>()
        {
            TicketActionEnum.ChangeStartPreparation,
            TicketActionEnum.ChangeReturnToPreparation,
            TicketActionEnum.ChangeSendForApproval,
            TicketActionEnum.ChangeReject,
            TicketActionEnum.ChangeApprove,
            TicketActionEnum.ChangeStartImplementation
        };

        /// <summary>
        /// Full-workflow arrows from preparation through closing, paired with
        /// statesStandardChangeWithout for Standard tickets.
        /// </summary>
        public List<TicketActionEnum> actionsStandardChangeWithout = new List<TicketActionEnum>()
        {
            TicketActionEnum.ChangeStartPreparation,
            TicketActionEnum.ChangeReturnToPreparation,
            TicketActionEnum.ChangeSendForApproval,
            TicketActionEnum.ChangeReject,
            TicketActionEnum.ChangeApprove,
            TicketActionEnum.ChangeStartImplementation,
            TicketActionEnum.ChangeStartTesting,
            TicketActionEnum.ChangeFailTesting,
            TicketActionEnum.ChangeReturnFromTesting,
            TicketActionEnum.ChangePassTesting,
            TicketActionEnum.ChangeFailReview,
            TicketActionEnum.ChangeReturnFromReview,
            TicketActionEnum.ChangePassReview,
            TicketActionEnum.ChangeClose
        };

        /// <summary>
        /// The two Standard shortcuts drawn down the left side of the diagram. They are hidden for
        /// tickets with a known non-Standard subtype.
        /// </summary>
        public List<TicketActionEnum> actionsStandardChange = new List<TicketActionEnum>()
        {
            TicketActionEnum.ChangeImplementStandard,
            TicketActionEnum.ChangeCloseStandard
        };

        /// <summary>
        /// Arrows of the testing stage, paired with statesChangeDisableTestingState.
        /// </summary>
        public List<TicketActionEnum> actionsChangeDisableTestingState = new List<TicketActionEnum>()
        {
            TicketActionEnum.ChangeStartTesting,
            TicketActionEnum.ChangeFailTesting,
            TicketActionEnum.ChangeReturnFromTesting,
            TicketActionEnum.ChangePassTesting
        };

        public _Page_Views_Shared__WorkflowChange_cshtml()
        {
        }
        
        /// <summary>
        /// Typed access to the running application object. The cast throws InvalidCastException if
        /// Context.ApplicationInstance is not a global_asax.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Writes the markup in document order: style, the svg root with its defs, then one scaled
        /// group holding the state boxes, the transitions and the alternatives. Later elements
        /// paint over earlier ones, so arrows are drawn on top of boxes.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n<style");

WriteLiteral(" type=\"text/css\"");

// The classes from AH take effect through these rules: g.active thickens the box border from 2 to
// 5 and swaps in the gradChangeStateActive fill, and g.hidden sets display:none on the box and its
// label. Arrows are paths stroked 2.5 wide and ending in the arrowChangeAction marker.
WriteLiteral(">\r\n\tsvg .Change .state { stroke: #75C861; stroke-width: 2; fill: url(#gradChangeS" +
"tate); filter: url(#shadChangeState); }\r\n\tsvg .Change g.active .state { strok" +
"e-width: 5; fill: url(#gradChangeStateActive); }\r\n    svg .Change g.disabled ." +
"state { stroke: none; fill: #cccccc; }\r\n    svg .Change g.hidden .state { disp" +
"lay: none; }\r\n\tsvg .Change .text-state { fill: black; font-family: Arial; fo" +
"nt-size:0.9em; text-anchor: middle; }\r\n    svg .Change g.active .text-state {" +
" font-weight: normal; }\r\n\tsvg .Change g.disabled .text-state { fill: gray; }" +
"\r\n    svg .Change g.hidden .text-state { display: none; }\r\n\tsvg .Change .te" +
"xt-line { fill: black; font-family: Arial; font-size:0.7em; }\r\n\tsvg .Change ." +
"text-line-right { fill: black; font-family: Arial; font-size:0.7em; text-anchor" +
": end;}\r\n\tsvg .Change .text-line-center { fill: black; font-family: Arial; fo" +
"nt-size:0.7em; text-anchor: middle;}\r\n\tsvg .Change g.disabled .text-line, g.d" +
"isabled .text-line-right, g.disabled .text-line-center { fill: silver; }\r\n\tsv" +
"g .Change .line-arrow { marker-end: url(#arrowChangeAction); stroke: #75C861; s" +
"troke-width:2.5; fill: none; }\r\n\t.svg-change-line-arrow-marker { fill: #75C86" +
"1; }\r\n    svg .Change g.disabled .line-arrow { marker-end: url(#arrowChangeActi" +
"on-disabled); stroke: silver; } \r\n    .svg-change-line-arrow-marker.disabled {" +
" fill: silver; }\r\n</style>\r\n\r\n<svg");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" version=\"1.1\"");

WriteLiteral(" width=\"780\"");

WriteLiteral(" height=\"830\"");

WriteLiteral(" viewBox=\"0 0 780 830\"");

// Both gradients run left to right (x1 0% to x2 100% with y fixed) from white to a tint. The
// .state rule fills normal boxes with the first and active boxes with the second.
WriteLiteral(">\r\n\t<defs>\r\n\t\t<linearGradient");

WriteLiteral(" id=\"gradChangeState\"");

WriteLiteral(" x1=\"0%\"");

WriteLiteral(" y1=\"0%\"");

WriteLiteral(" x2=\"100%\"");

WriteLiteral(" y2=\"0%\"");

WriteLiteral(">\r\n\t\t  <stop");

WriteLiteral(" offset=\"0%\"");

WriteLiteral(" style=\"stop-color:white;stop-opacity:1;\"");

WriteLiteral(" />\r\n\t\t  <stop");

WriteLiteral(" offset=\"100%\"");

WriteLiteral(" style=\"stop-color:#AEDFA2;stop-opacity:1;\"");

WriteLiteral(" />\r\n\t\t</linearGradient>\r\n\t\t\r\n\t\t<linearGradient");

WriteLiteral(" id=\"gradChangeStateActive\"");

WriteLiteral(" x1=\"0%\"");

WriteLiteral(" y1=\"0%\"");

WriteLiteral(" x2=\"100%\"");

WriteLiteral(" y2=\"0%\"");

WriteLiteral(">\r\n\t\t  <stop");

WriteLiteral(" offset=\"0%\"");

WriteLiteral(" style=\"stop-color:white;stop-opacity:1;\"");

WriteLiteral(" />\r\n\t\t  <stop");

WriteLiteral(" offset=\"100%\"");

WriteLiteral(" style=\"stop-color:#F4F946;stop-opacity:1;\"");

// Shadow for state boxes, referenced by the .state rule: the shape's alpha is blurred with
// standard deviation 3 and blended under the source graphic. The 200% size keeps the blur from
// being clipped at the box edge.
WriteLiteral(" />\r\n\t\t</linearGradient>\r\n\r\n        <filter");

WriteLiteral(" id=\"shadChangeState\"");

WriteLiteral(" width=\"200%\"");

WriteLiteral(" height=\"200%\"");

WriteLiteral(">\r\n\t\t  <feGaussianBlur");

WriteLiteral(" result=\"blurOut\"");

WriteLiteral(" in=\"SourceAlpha\"");

WriteLiteral(" stdDeviation=\"3\"");

WriteLiteral(" />\r\n\t\t  <feOffset");

WriteLiteral(" result=\"offsetblur\"");

WriteLiteral(" dx=\"10\"");

WriteLiteral(" dy=\"10\"");

WriteLiteral(" />\r\n\t\t  <feBlend");

WriteLiteral(" in=\"SourceGraphic\"");

WriteLiteral(" in2=\"blurOut\"");

WriteLiteral(" mode=\"normal\"");

// refX=10 and refY=5 place the polyline's tip at the end of each path, and orient=auto turns it
// along the path's last segment. markerUnits=strokeWidth scales the marker by the stroke, so 4
// units × 2.5 stroke = 10 user units.
WriteLiteral(" />\r\n\t\t</filter>\r\n\t\r\n\t\t<marker");

WriteLiteral(" id=\"arrowChangeAction\"");

WriteLiteral(" viewBox=\"0 0 10 10\"");

WriteLiteral(" refX=\"10\"");

WriteLiteral(" refY=\"5\"");

WriteLiteral(" \r\n\t\t\tmarkerUnits=\"strokeWidth\"");

WriteLiteral(" orient=\"auto\"");

WriteLiteral(" overflow=\"visible\"");

WriteLiteral("\r\n\t\t\tmarkerWidth=\"4\"");

WriteLiteral(" markerHeight=\"4\"");

WriteLiteral(" >\r\n\t\t\t<polyline");

WriteLiteral(" points=\"0,0 10,5 0,10 1,5 0,0 10,5\"");

WriteLiteral(" class=\"svg-change-line-arrow-marker\"");

WriteLiteral(" />\r\n\t\t</marker>\r\n\t\r\n\t\t<marker");

WriteLiteral(" id=\"arrowChangeAction-disabled\"");

WriteLiteral(" viewBox=\"0 0 10 10\"");

WriteLiteral(" refX=\"10\"");

WriteLiteral(" refY=\"5\"");

WriteLiteral(" \r\n\t\t\tmarkerUnits=\"strokeWidth\"");

WriteLiteral(" orient=\"auto\"");

WriteLiteral(" overflow=\"visible\"");

WriteLiteral("\r\n\t\t\tmarkerWidth=\"4\"");

WriteLiteral(" markerHeight=\"4\"");

WriteLiteral(" >\r\n\t\t\t<polyline");

WriteLiteral(" points=\"0,0 10,5 0,10 1,5 0,0 10,5\"");

WriteLiteral(" class=\"svg-change-line-arrow-marker disabled\"");

WriteLiteral(" />\r\n\t\t</marker>\r\n\r\n    </defs>\r\n    \r\n    <g");

// Every coordinate below is multiplied by 0.8; translate(0, 0) leaves the origin where it is.
WriteLiteral(" transform=\"translate(0, 0) scale(0.8)\"");

WriteLiteral(" class=\"Change\"");

WriteLiteral(">\t\r\n        <!-- stavy -->\r\n        <g");

// ChangeNew is in no state list, so AH can only add "active" here and this box is never hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 3116), Tuple.Create("\"", 3161)
, Tuple.Create(Tuple.Create("", 3124), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeNew), 3124), false)
);

WriteLiteral(">\r\n            <rect");

// Boxes are 150 by 50 with rounded corners. Labels sit at the horizontal centre, 300 + 75 = 375,
// anchored middle by .text-state, and 30 below the top edge, 50 + 30 = 80.
WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"50\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"80\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 27 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  // Write HTML-encodes the localized state name before
                                                  // it enters the text element.
                                                  Write(Languages.GetText(TicketStateEnum.ChangeNew));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\t              \r\n        <g");

// The flag name WfDisableChangeAssignedState is always written as a fixed class, whatever the
// flag's value. Only the AH part depends on the model.
WriteAttribute("class", Tuple.Create(" class=\"", 3398), Tuple.Create("\"", 3470)
, Tuple.Create(Tuple.Create("", 3406), Tuple.Create("WfDisableChangeAssignedState", 3406), true)
, Tuple.Create(Tuple.Create(" ", 3434), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeAssigned), 3435), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"150\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"180\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 30 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeAssigned));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");

// The four preparation/approval boxes each carry the WfDisableChangeStartPreparationAction class
// and hide or show together through the same rule in Hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 3692), Tuple.Create("\"", 3776)
, Tuple.Create(Tuple.Create("", 3700), Tuple.Create("WfDisableChangeStartPreparationAction", 3700), true)
, Tuple.Create(Tuple.Create(" ", 3737), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangePreparation), 3738), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"250\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"280\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 33 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangePreparation));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 4003), Tuple.Create("\"", 4091)
, Tuple.Create(Tuple.Create("", 4011), Tuple.Create("WfDisableChangeStartPreparationAction", 4011), true)
, Tuple.Create(Tuple.Create(" ", 4048), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeApproval), 4049), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"350\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"380\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 36 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeApproval));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 4322), Tuple.Create("\"", 4414)
, Tuple.Create(Tuple.Create("", 4330), Tuple.Create("WfDisableChangeStartPreparationAction", 4330), true)
, Tuple.Create(Tuple.Create(" ", 4367), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeRejected), 4368), false)
);

WriteLiteral(">\r\n            <rect");

// Rejected sits beside Approval at x=600 on the same row, so the reject arrow is a straight
// horizontal line between them.
WriteLiteral(" x=\"600\"");

WriteLiteral(" y=\"350\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"675\"");

WriteLiteral(" y=\"380\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 39 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeRejected));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>       \r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 4656), Tuple.Create("\"", 4748)
, Tuple.Create(Tuple.Create("", 4664), Tuple.Create("WfDisableChangeStartPreparationAction", 4664), true)
, Tuple.Create(Tuple.Create(" ", 4701), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeApproved), 4702), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"450\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"480\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 42 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeApproved));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n               \r\n        <g");

// ChangeImplementation is in no state list, so this box always shows. Every shortcut and return
// arrow in the diagram ends on it.
WriteAttribute("class", Tuple.Create(" class=\"", 4998), Tuple.Create("\"", 5047)
, Tuple.Create(Tuple.Create("", 5006), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeImplementation), 5006), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"550\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"580\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 45 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeImplementation));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

// Testing and TestFailed carry the testing flag's name and are hidden together unless the ticket
// is in one of them.
WriteAttribute("class", Tuple.Create(" class=\"", 5277), Tuple.Create("\"", 5347)
, Tuple.Create(Tuple.Create("", 5285), Tuple.Create("WfDisableChangeTestingState", 5285), true)
, Tuple.Create(Tuple.Create(" ", 5312), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeTesting), 5313), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"650\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"680\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 48 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeTesting));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 5570), Tuple.Create("\"", 5643)
, Tuple.Create(Tuple.Create("", 5578), Tuple.Create("WfDisableChangeTestingState", 5578), true)
, Tuple.Create(Tuple.Create(" ", 5605), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeTestFailed), 5606), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"600\"");

WriteLiteral(" y=\"650\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"675\"");

WriteLiteral(" y=\"680\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 51 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeTestFailed));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>       \r\n\r\n        <g");

// Review, ReviewFailed and Evaluation have no flag; AH hides them only through the Standard-ticket
// rule.
WriteAttribute("class", Tuple.Create(" class=\"", 5876), Tuple.Create("\"", 5929)
, Tuple.Create(Tuple.Create("", 5884), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeReview), 5884), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"750\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"780\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 54 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeReview));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 6163), Tuple.Create("\"", 6220)
, Tuple.Create(Tuple.Create("", 6171), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeReviewFailed), 6171), false)
);

WriteLiteral(">\r\n            <rect");

// ReviewFailed starts at x=700 and reaches 850, further right than the other side boxes; scaled,
// that edge is at 680.
WriteLiteral(" x=\"700\"");

WriteLiteral(" y=\"750\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"775\"");

WriteLiteral(" y=\"780\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 57 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeReviewFailed));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>       \r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 6465), Tuple.Create("\"", 6522)
, Tuple.Create(Tuple.Create("", 6473), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeEvaluation), 6473), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"850\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"880\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 60 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeEvaluation));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n      \r\n        <g");

// ChangeClosed is in no state list, so the Closed box always shows; Reopen and Restart start from
// its right edge.
WriteAttribute("class", Tuple.Create(" class=\"", 6766), Tuple.Create("\"", 6807)
, Tuple.Create(Tuple.Create("", 6774), Tuple.Create<System.Object, System.Int32>(AH(TicketStateEnum.ChangeClosed), 6774), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"950\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"980\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

            
            #line 63 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                  Write(Languages.GetText(TicketStateEnum.ChangeClosed));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <!-- prechody -->\r\n        <g>\r\n        " +
"    <path");

// Entry arrow into the top of the New box. Its group has no class and its label is empty, so it is
// drawn for every ticket.
WriteLiteral(" d=\"M375,0 V50\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"25\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral("></text>\t\r\n        </g>\r\n      \r\n        <g");

// H(ChangeAssign) is always empty because ChangeAssign is in none of the action lists. The third
// part gives this arrow "hidden" whenever WfDisableChangeAssignedState is set, regardless of the
// current state.
WriteAttribute("class", Tuple.Create(" class=\"", 7208), Tuple.Create("\"", 7332)
, Tuple.Create(Tuple.Create("", 7216), Tuple.Create("WfDisableChangeAssignedState", 7216), true)
, Tuple.Create(Tuple.Create(" ", 7244), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeAssign), 7245), false)
, Tuple.Create(Tuple.Create(" ", 7278), Tuple.Create<System.Object, System.Int32>((Model.WfDisableChangeAssignedState?"hidden":""), 7279), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M355,100 V150\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"350\"");

WriteLiteral(" y=\"125\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

            
            #line 72 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                     Write(Languages.GetText(TicketActionEnum.ChangeAssign));

            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n      \r\n        <g");

// This arrow gets "hidden" two ways. H adds it when take-from-queue is disabled, and the last part
// adds it when the Assigned stage is disabled while take-from-queue stays enabled, the case served
// by the alternative arrows. Trace: WfDisableChangeAssignedState true and
// WfDisableChangeTakeFromQueueAction false → !(true && true) is false → "hidden".
WriteAttribute("class", Tuple.Create(" class=\"", 7544), Tuple.Create("\"", 7755)
, Tuple.Create(Tuple.Create("", 7552), Tuple.Create("WfDisableChangeAssignedState", 7552), true)
, Tuple.Create(Tuple.Create(" ", 7580), Tuple.Create("WfDisableChangeTakeFromQueueAction", 7581), true)
, Tuple.Create(Tuple.Create(" ", 7615), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeTakeFromQueue), 7616), false)
, Tuple.Create(Tuple.Create(" ", 7656), Tuple.Create<System.Object, System.Int32>((!(Model.WfDisableChangeAssignedState && !Model.WfDisableChangeTakeFromQueueAction)?"":"hidden"), 7657), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M395,100 V150\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"400\"");

WriteLiteral(" y=\"125\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 76 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeTakeFromQueue));

            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n      \r\n        <g");

// H can hide this through the Assigned rule, the preparation rule or the Standard-ticket rule,
// whichever matches first.
WriteAttribute("class", Tuple.Create(" class=\"", 7968), Tuple.Create("\"", 8086)
, Tuple.Create(Tuple.Create("", 7976), Tuple.Create("WfDisableChangeAssignedState", 7976), true)
, Tuple.Create(Tuple.Create(" ", 8004), Tuple.Create("WfDisableChangeStartPreparationAction", 8005), true)
, Tuple.Create(Tuple.Create(" ", 8042), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeStartPreparation), 8043), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,200 V250\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"225\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 80 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeStartPreparation));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n      \r\n        <g");

// For a ticket with a known non-Standard subtype, H hides this shortcut unless the preparation
// stage is disabled. With the Assigned stage disabled, it is also hidden unless the ticket is in
// ChangeAssigned.
WriteAttribute("class", Tuple.Create(" class=\"", 8301), Tuple.Create("\"", 8397)
, Tuple.Create(Tuple.Create("", 8309), Tuple.Create("WfDisableChangeAssignedState", 8309), true)
, Tuple.Create(Tuple.Create(" ", 8337), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeImplementStandard), 8338), false)
);

WriteLiteral(">\r\n            <path");

// Route: from the Assigned box bottom at x=355 (y=200) down to 230, left to x=230, down to 575
// (the middle of Implementation, 550 + 25), then right to its left edge at 300.
WriteLiteral(" d=\"M355,200 V230 H230 V575 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"225\"");

// The label sits at the middle of the long vertical run: (230 + 575) / 2 = 402.5, right-aligned
// just left of the line at x=230.
WriteLiteral(" y=\"402.5\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

            
            #line 84 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                          Write(Languages.GetText(TicketActionEnum.ChangeImplementStandard));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        \r\n        <g");

// Send, Reject, Return, Approve and Start Implementation all carry the preparation flag's class
// and are governed by the same two rules in Hidden(action).
WriteAttribute("class", Tuple.Create(" class=\"", 8653), Tuple.Create("\"", 8743)
, Tuple.Create(Tuple.Create("", 8661), Tuple.Create("WfDisableChangeStartPreparationAction", 8661), true)
, Tuple.Create(Tuple.Create(" ", 8698), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeSendForApproval), 8699), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,300 V350\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"325\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 88 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeSendForApproval));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 8953), Tuple.Create("\"", 9043)
, Tuple.Create(Tuple.Create("", 8961), Tuple.Create("WfDisableChangeStartPreparationAction", 8961), true)
, Tuple.Create(Tuple.Create(" ", 8998), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeReject), 8999), false)
);

WriteLiteral(">\r\n            <path");

// Straight from Approval's right edge (450) to Rejected's left edge (600) at the row's middle,
// y=375; the label is centred at (450 + 600) / 2 = 525.
WriteLiteral(" d=\"M450,375 H600\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"525\"");

WriteLiteral(" y=\"370\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 92 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeReject));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 9260), Tuple.Create("\"", 9354)
, Tuple.Create(Tuple.Create("", 9268), Tuple.Create("WfDisableChangeStartPreparationAction", 9268), true)
, Tuple.Create(Tuple.Create(" ", 9305), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeReturnToPreparation), 9306), false)
);

WriteLiteral(">\r\n            <path");

// From Rejected's top centre (675, 350) up to 275, the middle of Preparation (250 + 25), then left
// to Preparation's right edge at 450.
WriteLiteral(" d=\"M675,350 V275 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

// The label is centred on the horizontal run: (675 + 450) / 2 = 562.5.
WriteLiteral(" x=\"562.5\"");

WriteLiteral(" y=\"270\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 96 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeReturnToPreparation));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 9582), Tuple.Create("\"", 9672)
, Tuple.Create(Tuple.Create("", 9590), Tuple.Create("WfDisableChangeStartPreparationAction", 9590), true)
, Tuple.Create(Tuple.Create(" ", 9627), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeApprove), 9628), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,400 V450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"425\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 100 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeApprove));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 9882), Tuple.Create("\"", 9974)
, Tuple.Create(Tuple.Create("", 9890), Tuple.Create("WfDisableChangeStartPreparationAction", 9890), true)
, Tuple.Create(Tuple.Create(" ", 9927), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeStartImplementation), 9928), false)
);

WriteLiteral(">\r\n            <path");

// This arrow links Approved to Implementation and is the last one gated by the preparation flag;
// ChangeStartImplementation is in that stage's action list.
WriteLiteral(" d=\"M375,500 V550\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"525\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 104 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeStartImplementation));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 10186), Tuple.Create("\"", 10269)
, Tuple.Create(Tuple.Create("", 10194), Tuple.Create("WfDisableChangeTestingState", 10194), true)
, Tuple.Create(Tuple.Create(" ", 10221), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeStartTesting), 10222), false)
);

// From the Implementation bottom (600) to the Testing top (650). When testing is disabled, the
// alternative at the end draws Implementation straight to Review instead.
WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,600 V650\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"625\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 108 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeStartTesting));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 10484), Tuple.Create("\"", 10557)
, Tuple.Create(Tuple.Create("", 10492), Tuple.Create("WfDisableChangeTestingState", 10492), true)
, Tuple.Create(Tuple.Create(" ", 10519), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeFailTesting), 10520), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,675 H600\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"525\"");

WriteLiteral(" y=\"670\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 112 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeFailTesting));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 10767), Tuple.Create("\"", 10869)
, Tuple.Create(Tuple.Create("", 10775), Tuple.Create("WfDisableChangeTestingState", 10775), true)
, Tuple.Create(Tuple.Create(" ", 10802), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeReturnFromTesting), 10803), false)
);

WriteLiteral(">\r\n            <path");

// From TestFailed's top centre (675, 650) up to 590, inside Implementation's 550 to 600 span, then
// left to its right edge at 450.
WriteLiteral(" d=\"M675,650 V590 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"562.5\"");

WriteLiteral(" y=\"605\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 116 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeReturnFromTesting));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 11115), Tuple.Create("\"", 11188)
, Tuple.Create(Tuple.Create("", 11123), Tuple.Create("WfDisableChangeTestingState", 11123), true)
, Tuple.Create(Tuple.Create(" ", 11150), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangePassTesting), 11151), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,700 V750\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"725\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 120 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangePassTesting));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n\r\n        <g");

// The review arrows have no flag; H hides them only through the Standard-ticket rule.
WriteAttribute("class", Tuple.Create(" class=\"", 11393), Tuple.Create("\"", 11448)
, Tuple.Create(Tuple.Create("", 11401), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeFailReview), 11401), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,775 H700\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"575\"");

WriteLiteral(" y=\"770\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 124 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeFailReview));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 11668), Tuple.Create("\"", 11727)
, Tuple.Create(Tuple.Create("", 11676), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeReturnFromReview), 11676), false)
);

WriteLiteral(">\r\n            <path");

// From ReviewFailed's top centre (775, 750) up to 575, Implementation's middle, then left to 450.
WriteLiteral(" d=\"M775,750 V575 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

// Centred on the horizontal run: (775 + 450) / 2 = 612.5.
WriteLiteral(" x=\"612.5\"");

WriteLiteral(" y=\"570\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 128 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeReturnFromReview));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n         \r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 11967), Tuple.Create("\"", 12022)
, Tuple.Create(Tuple.Create("", 11975), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangePassReview), 11975), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,800 V850\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"825\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 132 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangePassReview));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

// ChangeClose is in actionsStandardChangeWithout, so a Standard ticket outside the full-workflow
// states uses the Standard close shortcut below instead.
WriteAttribute("class", Tuple.Create(" class=\"", 12235), Tuple.Create("\"", 12275)
, Tuple.Create(Tuple.Create("", 12243), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeClose), 12243), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,900 V950\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"925\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 136 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeClose));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

// Shown for Standard tickets and for tickets without a known subtype or current state; hidden by H
// for other known subtypes unless the preparation stage is disabled.
WriteAttribute("class", Tuple.Create(" class=\"", 12473), Tuple.Create("\"", 12523)
, Tuple.Create(Tuple.Create("", 12481), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeCloseStandard), 12481), false)
);

WriteLiteral(">\r\n            <path");

// From the Implementation bottom at x=355 (y=600) down to 630, left to x=230, down to 975 (the
// middle of Closed, 950 + 25), then right to 300.
WriteLiteral(" d=\"M355,600 V630 H230 V975 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"225\"");

// Midpoint of the vertical run: (630 + 975) / 2 = 802.5.
WriteLiteral(" y=\"802.5\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

            
            #line 140 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                          Write(Languages.GetText(TicketActionEnum.ChangeCloseStandard));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

// ChangeReopen is in no action list, so H returns "" and this arrow gets no hidden class for any
// ticket.
WriteAttribute("class", Tuple.Create(" class=\"", 12754), Tuple.Create("\"", 12809)
, Tuple.Create(Tuple.Create("", 12762), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeReopen), 12762), false)
);

WriteLiteral(">\r\n            <path");

// Leaves Closed's right edge at y=965, goes out to x=880, up to 560 beside Implementation, and
// back left to its right edge at 450.
WriteLiteral(" d=\"M450,965 H880 V560 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"615\"");

WriteLiteral(" y=\"960\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 143 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeReopen));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

// ChangeRestart is likewise in no action list, so this arrow's class is always empty.
WriteAttribute("class", Tuple.Create(" class=\"", 13039), Tuple.Create("\"", 13095)
, Tuple.Create(Tuple.Create("", 13047), Tuple.Create<System.Object, System.Int32>(H(TicketActionEnum.ChangeRestart), 13047), false)
);

WriteLiteral(">\r\n            <path");

// Leaves Closed at y=985, runs out to x=900, the widest point of the drawing, then up to 75 (New's
// middle, 50 + 25) and left to New's right edge at 450.
WriteLiteral(" d=\"M450,985 H900 V75 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"625\"");

WriteLiteral(" y=\"980\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

            
            #line 147 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                  Write(Languages.GetText(TicketActionEnum.ChangeRestart));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <!-- alternatives -->\r\n        <g");

// Take-from-queue shortcut to Implementation. It shows when the Assigned stage is disabled,
// take-from-queue is enabled, and the ticket is not one with a known non-Standard subtype. Trace:
// flags true/false and Ticket null → the inner test is false → its negation is true → "".
WriteAttribute("class", Tuple.Create(" class=\"", 13356), Tuple.Create("\"", 13667)
, Tuple.Create(Tuple.Create("", 13364), Tuple.Create<System.Object, System.Int32>(((Model.WfDisableChangeAssignedState && !Model.WfDisableChangeTakeFromQueueAction && !(Model.Ticket!= null && Model.Ticket.TicketSubType.HasValue && Model.Ticket.TicketSubType != TicketSubTypeEnum.Standard))?"":"hidden"), 13364), false)
, Tuple.Create(Tuple.Create(" ", 13592), Tuple.Create("WfDisableChangeAssignedStateAlternative", 13593), true)
, Tuple.Create(Tuple.Create(" ", 13632), Tuple.Create("WfDisableChangeTakeFromQueueAction", 13633), true)
);

WriteLiteral(">\r\n            <path");

// Starts at New's bottom (355, 100), steps down to 170 so it clears the Assigned arrows, runs left
// to x=250, then down to 565 inside Implementation and right to its left edge at 300.
WriteLiteral(" d=\"M355,100 V170 H250 V565 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"255\"");

WriteLiteral(" y=\"190\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 151 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeTakeFromQueue));

            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n      \r\n        <g");

// Take-from-queue shortcut to Preparation, for non-Standard tickets when the Assigned stage is
// disabled and both take-from-queue and preparation are enabled. A null Ticket or null subtype
// counts as not Standard, so in that case this arrow and the one above can both show.
WriteAttribute("class", Tuple.Create(" class=\"", 13895), Tuple.Create("\"", 14291)
, Tuple.Create(Tuple.Create("", 13903), Tuple.Create<System.Object, System.Int32>(((Model.WfDisableChangeAssignedState && !Model.WfDisableChangeTakeFromQueueAction && !Model.WfDisableChangeStartPreparationAction && !(Model.Ticket!= null && Model.Ticket.TicketSubType == TicketSubTypeEnum.Standard))?"":"hidden"), 13903), false)
, Tuple.Create(Tuple.Create(" ", 14178), Tuple.Create("WfDisableChangeAssignedStateAlternative", 14179), true)
, Tuple.Create(Tuple.Create(" ", 14218), Tuple.Create("WfDisableChangeTakeFromQueueAction", 14219), true)
, Tuple.Create(Tuple.Create(" ", 14253), Tuple.Create("WfDisableChangeStartPreparationAction", 14254), true)
);

WriteLiteral(">\r\n            <path");

// A straight drop from New's bottom at x=395 past the hidden Assigned box to Preparation's top at
// 250; the label is at the midpoint, 175.
WriteLiteral(" d=\"M395,100 V250\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"400\"");

WriteLiteral(" y=\"175\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 159 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeTakeFromQueue));

            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n      \r\n        <g");

// Assign shortcut to Preparation, under the same conditions as the previous arrow except that
// take-from-queue plays no part.
WriteAttribute("class", Tuple.Create(" class=\"", 14504), Tuple.Create("\"", 14821)
, Tuple.Create(Tuple.Create("", 14512), Tuple.Create<System.Object, System.Int32>(((Model.WfDisableChangeAssignedState && !Model.WfDisableChangeStartPreparationAction && !(Model.Ticket!= null && Model.Ticket.TicketSubType == TicketSubTypeEnum.Standard))?"":"hidden"), 14512), false)
, Tuple.Create(Tuple.Create(" ", 14743), Tuple.Create("WfDisableChangeAssignedStateAlternative", 14744), true)
, Tuple.Create(Tuple.Create(" ", 14783), Tuple.Create("WfDisableChangeStartPreparationAction", 14784), true)
);

WriteLiteral(">\r\n            <path");

// Runs down the centre line x=375 from 100 to 250. The label is right-aligned at x=370, just left
// of the line, and at y=220, near the arrow head.
WriteLiteral(" d=\"M375,100 V250\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"370\"");

WriteLiteral(" y=\"220\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

            
            #line 168 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                     Write(Languages.GetText(TicketActionEnum.ChangeAssign));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n      \r\n        <g");

// Assign shortcut to Implementation, shown whenever the Assigned stage is disabled unless the
// ticket has a known non-Standard subtype.
WriteAttribute("class", Tuple.Create(" class=\"", 15032), Tuple.Create("\"", 15264)
, Tuple.Create(Tuple.Create("", 15040), Tuple.Create<System.Object, System.Int32>(((Model.WfDisableChangeAssignedState && !(Model.Ticket!= null && Model.Ticket.TicketSubType.HasValue && Model.Ticket.TicketSubType != TicketSubTypeEnum.Standard))?"":"hidden"), 15040), false)
, Tuple.Create(Tuple.Create(" ", 15224), Tuple.Create("WfDisableChangeAssignedStateAlternative", 15225), true)
);

WriteLiteral(">\r\n            <path");

// Starts at New's bottom (335, 100), goes down to 150, left to x=230, down to 585 inside
// Implementation, then right to 300. Its label shares the left-side position used by the Standard
// shortcut.
WriteLiteral(" d=\"M335,100 V150 H230 V585 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"225\"");

WriteLiteral(" y=\"402.5\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

            
            #line 172 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                                          Write(Languages.GetText(TicketActionEnum.ChangeAssign));

            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

// Only this alternative depends on the testing flag: it is shown exactly when
// WfDisableChangeTestingState is set, replacing the Testing stage with a direct arrow.
WriteAttribute("class", Tuple.Create(" class=\"", 15486), Tuple.Create("\"", 15585)
, Tuple.Create(Tuple.Create("", 15494), Tuple.Create<System.Object, System.Int32>((Model.WfDisableChangeTestingState?"":"hidden"), 15494), false)
, Tuple.Create(Tuple.Create(" ", 15546), Tuple.Create("WfDisableChangeTestingStateAlternative", 15547), true)
);

WriteLiteral(">\r\n            <path");

// A straight line from Implementation's bottom (600) to Review's top (750), with the label at the
// midpoint, (600 + 750) / 2 = 675.
WriteLiteral(" d=\"M375,600 V750\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"675\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

            
            #line 176 "..\..\Views\Shared\_WorkflowChange.cshtml"
                                                              Write(Languages.GetText(TicketActionEnum.ChangeStartTesting));

            
            #line default
            #line hidden
// Closes the scaled Change group and the svg element; nothing after it depends on the model.
WriteLiteral("</text>\r\n        </g>\r\n\r\n\r\n     </g>\r\n\r\n</svg>\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
