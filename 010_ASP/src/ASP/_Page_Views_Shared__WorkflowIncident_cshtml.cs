/*
 * Renders a ticket's incident workflow as an inline SVG diagram of state boxes and labelled
 * transition arrows, drawn from the page's WorkflowIncidentModel. Each box sits in a group whose
 * class list comes from ADH, which combines Active, Disabled and Hidden. Each arrow group gets its
 * class list from DH, which combines Disabled and Hidden. Both test the model's flags and its
 * current ticket state against the fixed state and action lists held in the fields. Execute writes
 * a stylesheet keyed on the classes active, disabled, hidden and dashed, then the SVG defs, the
 * boxes, the base arrows, and finally extra arrows that appear only when model flags hide some
 * boxes. Every helper reads Model, so the page must be rendered with a model set.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// The state and action lists are instance fields, so each page object builds its own copies
    /// when it is constructed. The helpers only read them, and nothing here changes them.
    /// </summary>
    public class _Page_Views_Shared__WorkflowIncident_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.WorkflowIncidentModel> {
        
        /// <summary>
        /// ActiveTicketState is nullable. When it has no value, the lifted comparison is false for
        /// every state, so no box is marked active.
        /// </summary>
        public string Active(Requestor.Domain.Model.Enumerations.TicketStateEnum state) {
            return (this.Model.ActiveTicketState == state) ? "active" : null;
        }

        /// <summary>
        /// Only ReadyToComplete, Closed and InProgress can be greyed out, and only when the
        /// submitter may not perform workflow actions. The active state is not consulted. So if the
        /// ticket currently sits in one of these three states under that rule, its box is both
        /// active and disabled.
        /// </summary>
        public string Disabled(Requestor.Domain.Model.Enumerations.TicketStateEnum state) {
            return (Model.SubmitterCannotDoWfActions && statesNoSubmitterAcceptance.Contains(state)) ? "disabled" : null;
        }
        /// <summary>
        /// Each clause ties one model flag to one state list. A box is hidden when its flag is set
        /// and the ticket's current state is not in that same list, so a group stays visible while
        /// the ticket is inside it. Example: with WfDisableIncidentAssignedState set and the ticket
        /// Created, both Assigned and Rejected are hidden; with the ticket Rejected, neither is.
        /// The finish-solution clause has no such exception and hides ReadyToComplete, Closed and
        /// InProgress even when one of them is current. Closed belongs to two lists, and either
        /// matching clause hides it.
        /// </summary>
        public string Hidden(Requestor.Domain.Model.Enumerations.TicketStateEnum state) {
            return ((this.Model.WfDisableIncidentAssignedState && statesDisableIncidentAssignedState.Contains(state) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentAssignedState.Contains(this.Model.ActiveTicketState.Value))) ||
                (this.Model.WfDisableIncidentConfirmedState && statesDisableIncidentConfirmedState.Contains(state) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentConfirmedState.Contains(this.Model.ActiveTicketState.Value))) ||
                (this.Model.WfDisableIncidentFinishSolutionAction && statesNoSubmitterAcceptance.Contains(state)) ||
                (this.Model.WfDisableIncidentPostponeAction && statesDisableIncidentPostponeAction.Contains(state) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentPostponeAction.Contains(this.Model.ActiveTicketState.Value))) ||
                (this.Model.WfDisableIncidentCompletedState && statesDisableIncidentCompletedState.Contains(state) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentCompletedState.Contains(this.Model.ActiveTicketState.Value))) ||
                (this.Model.WfDisableIncidentAcceptedState && statesDisableIncidentAcceptedState.Contains(state) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentAcceptedState.Contains(this.Model.ActiveTicketState.Value)))
                ) ? "hidden" : null;
		}
        /// <summary>
        /// string.Join writes a null element as empty text, so missing parts leave bare separators,
        /// and Trim removes only the ones at the ends. Example: active alone gives "active". Active
        /// and hidden without disabled gives "active  hidden" with two inner spaces, which a class
        /// list still reads as two classes. None of the three gives an empty string.
        /// WaitingForAssigning, Completed, PostponedByUser and Created are in no state list, so
        /// their result is only ever "active" or empty.
        /// </summary>
        public string ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum state) {
            return string.Join(" ", Active(state), Disabled(state), Hidden(state)).Trim();
        }

        /// <summary>
        /// No arrow is disabled until the ticket has a current state. After that, the submitter
        /// flag selects one list. If the submitter cannot act, the finishing, accepting and closing
        /// actions in actionsNoSubmitterAcceptance are disabled. If the submitter can act,
        /// IncidentComplete is disabled instead, unless WfDisableIncidentFinishSolutionAction is
        /// set. Example: submitter may act, finish flag off, ticket InProgress, action
        /// IncidentComplete gives "disabled"; the same inputs with the finish flag on give null.
        /// </summary>
        public string Disabled(Requestor.Application.Core.Tickets.TicketActionEnum action) {
            return (this.Model.ActiveTicketState.HasValue && ((Model.SubmitterCannotDoWfActions && actionsNoSubmitterAcceptance.Contains(action)) ||
                 (!Model.SubmitterCannotDoWfActions && actionsSubmitterAcceptance.Contains(action) && !Model.WfDisableIncidentFinishSolutionAction))) ? "disabled" : null;
        }
        /// <summary>
        /// Each clause pairs a flag and an action list with the state list of the boxes those
        /// arrows touch. An arrow is hidden unless the ticket's current state is in the paired
        /// state list, so arrows around the present state stay drawn. The take-from-queue clause
        /// has no state list and hides IncidentTakeFromQueue whenever its flag is set. Unlike
        /// Hidden(state), the finish-solution clause here spares its arrows while the ticket is
        /// ReadyToComplete, Closed or InProgress. Actions listed in more than one list are hidden
        /// as soon as any one clause holds.
        /// </summary>
        public string Hidden(Requestor.Application.Core.Tickets.TicketActionEnum action) {
            return ((this.Model.WfDisableIncidentAssignedState && actionsDisableIncidentAssignedState.Contains(action) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentAssignedState.Contains(this.Model.ActiveTicketState.Value))) ||
                (this.Model.WfDisableIncidentTakeFromQueueAction && actionsDisableIncidentTakeFromQueueAction.Contains(action)) ||
                 (this.Model.WfDisableIncidentConfirmedState && actionsDisableIncidentConfirmedState.Contains(action) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentConfirmedState.Contains(this.Model.ActiveTicketState.Value))) ||
                 (this.Model.WfDisableIncidentFinishSolutionAction && actionsNoSubmitterAcceptance.Contains(action) && (!this.Model.ActiveTicketState.HasValue || !statesNoSubmitterAcceptance.Contains(this.Model.ActiveTicketState.Value))) ||
                 (this.Model.WfDisableIncidentPostponeAction && actionsDisableIncidentPostponeAction.Contains(action) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentPostponeAction.Contains(this.Model.ActiveTicketState.Value))) ||
                 (this.Model.WfDisableIncidentCompletedState && actionsDisableIncidentCompletedState.Contains(action) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentCompletedState.Contains(this.Model.ActiveTicketState.Value))) ||
                 (this.Model.WfDisableIncidentAcceptedState && actionsDisableIncidentAcceptedState.Contains(action) && (!this.Model.ActiveTicketState.HasValue || !statesDisableIncidentAcceptedState.Contains(this.Model.ActiveTicketState.Value)))
                ) ? "hidden" : null;
        }
        /// <summary>
        /// DH joins the two parts the same way ADH does, without the active part. IncidentPostpone,
        /// IncidentReopen and IncidentTakeFromQueueCanceled are in no action list, so their arrows
        /// always get an empty result. The take-from-queue bypass group further down compares this
        /// result to exactly "hidden", which is true only when Disabled contributes nothing.
        /// </summary>
        public string DH(Requestor.Application.Core.Tickets.TicketActionEnum action) {
            return string.Join(" ", Disabled(action), Hidden(action)).Trim();
        }

        /// <summary>
        /// This list is used in three places. Disabled(state) uses it for the submitter rule.
        /// Hidden(state) uses it for the finish-solution flag. Hidden(action) uses it as the set of
        /// current states that keep the finish-solution arrows visible.
        /// </summary>
        public List<Requestor.Domain.Model.Enumerations.TicketStateEnum> statesNoSubmitterAcceptance = new List<Requestor.Domain.Model.Enumerations.TicketStateEnum> ( new Requestor.Domain.Model.Enumerations.TicketStateEnum[] {
            Requestor.Domain.Model.Enumerations.TicketStateEnum.ReadyToComplete,
            Requestor.Domain.Model.Enumerations.TicketStateEnum.Closed,
            Requestor.Domain.Model.Enumerations.TicketStateEnum.InProgress,
        });

        /// <summary>
        /// These actions are disabled when the submitter cannot act, and Hidden(action) hides them
        /// under WfDisableIncidentFinishSolutionAction. IncidentAcceptSolution and IncidentClose
        /// are also in actionsDisableIncidentAcceptedState, so the accepted flag can hide them too.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsNoSubmitterAcceptance = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolution,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolutionAndClose,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndClose,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolution,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentClose,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentRejectSolutionAndClose,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended,
        });

        /// <summary>
        /// Disabled(action) checks this single entry only when the submitter may act.
        /// IncidentComplete is in no hide list, so its arrow can be greyed out but is never hidden.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsSubmitterAcceptance = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentComplete,
        });

        /// <summary>
        /// These are the boxes governed by WfDisableIncidentAssignedState. The same list keeps the
        /// arrows in actionsDisableIncidentAssignedState visible while the ticket is Assigned or
        /// Rejected.
        /// </summary>
        public List<Requestor.Domain.Model.Enumerations.TicketStateEnum> statesDisableIncidentAssignedState = new List<Requestor.Domain.Model.Enumerations.TicketStateEnum> ( new Requestor.Domain.Model.Enumerations.TicketStateEnum[] {
            Requestor.Domain.Model.Enumerations.TicketStateEnum.Assigned,
            Requestor.Domain.Model.Enumerations.TicketStateEnum.Rejected,
        });

        /// <summary>
        /// This is the single state governed by WfDisableIncidentConfirmedState. It is paired with
        /// actionsDisableIncidentConfirmedState in Hidden(action).
        /// </summary>
        public List<Requestor.Domain.Model.Enumerations.TicketStateEnum> statesDisableIncidentConfirmedState = new List<Requestor.Domain.Model.Enumerations.TicketStateEnum> ( new Requestor.Domain.Model.Enumerations.TicketStateEnum[] {
            Requestor.Domain.Model.Enumerations.TicketStateEnum.PotentiallyCompleted,
        });

        /// <summary>
        /// This is the single state governed by WfDisableIncidentPostponeAction. Both postponement
        /// arrows stay visible while the ticket is AcceptedByUser.
        /// </summary>
        public List<Requestor.Domain.Model.Enumerations.TicketStateEnum> statesDisableIncidentPostponeAction = new List<Requestor.Domain.Model.Enumerations.TicketStateEnum> ( new Requestor.Domain.Model.Enumerations.TicketStateEnum[] {
            Requestor.Domain.Model.Enumerations.TicketStateEnum.AcceptedByUser,
        });

        /// <summary>
        /// These arrows are hidden together with the Assigned and Rejected boxes.
        /// IncidentConfirmAssigning is also in actionsDisableIncidentConfirmedState, so either flag
        /// removes its base arrow, and the bypass groups at the end draw a replacement path.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsDisableIncidentAssignedState = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.WaitingForAssigning,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirm,
            Requestor.Application.Core.Tickets.TicketActionEnum.Assign,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirmAssigning,
        });

        /// <summary>
        /// Its clause in Hidden(action) has no paired state list, so the current state never keeps
        /// this arrow visible.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsDisableIncidentTakeFromQueueAction = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueue,
        });

        /// <summary>
        /// These arrows touch PotentiallyCompleted. IncidentStartSolution appears only here, so
        /// Hidden(IncidentStartSolution) depends on this list alone; the take-from-queue bypass
        /// group relies on that.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsDisableIncidentConfirmedState = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentStartSolution,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueue,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirmAssigning,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentCancel,
        });

        /// <summary>
        /// These are the two arrows between Completed and AcceptedByUser, one in each direction.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsDisableIncidentPostponeAction = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.AwaitInformationFromAuthorizedPerson,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentCancelPostponement,
        });

        /// <summary>
        /// The WfDisableIncidentCompletedState flag hides the PostponedDueToIncident box. The
        /// Completed box itself is in no state list.
        /// </summary>
        public List<Requestor.Domain.Model.Enumerations.TicketStateEnum> statesDisableIncidentCompletedState = new List<Requestor.Domain.Model.Enumerations.TicketStateEnum> ( new Requestor.Domain.Model.Enumerations.TicketStateEnum[] {
            Requestor.Domain.Model.Enumerations.TicketStateEnum.PostponedDueToIncident,
        });

        /// <summary>
        /// These arrows run around PostponedDueToIncident and are hidden with it. The
        /// actionIncidentComplete group at the end draws a direct route when the flag is set.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsDisableIncidentCompletedState = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndComplete,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolutionAndReject,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentRejectSolutionAndReject,
        });

        /// <summary>
        /// Closed is also in statesNoSubmitterAcceptance, so its box answers to both the accepted
        /// flag and the finish-solution flag.
        /// </summary>
        public List<Requestor.Domain.Model.Enumerations.TicketStateEnum> statesDisableIncidentAcceptedState = new List<Requestor.Domain.Model.Enumerations.TicketStateEnum> ( new Requestor.Domain.Model.Enumerations.TicketStateEnum[] {
            Requestor.Domain.Model.Enumerations.TicketStateEnum.Closed,
        });

        /// <summary>
        /// These are the arrows into and out of the Closed box. When only the accepted flag is set,
        /// the NoAcceptedState group bridges from ReadyToComplete straight to Created.
        /// </summary>
        public List<Requestor.Application.Core.Tickets.TicketActionEnum> actionsDisableIncidentAcceptedState = new List<Requestor.Application.Core.Tickets.TicketActionEnum> ( new Requestor.Application.Core.Tickets.TicketActionEnum[] {
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolution,
            Requestor.Application.Core.Tickets.TicketActionEnum.IncidentClose,
        });

        protected global_asax ApplicationInstance {
            get {
                // This is a plain cast of the request's application object. If that object is of
                // any other type, reading the property throws InvalidCastException.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the whole markup in one pass and in drawing order: stylesheet, defs, state boxes,
        /// base arrows, then the bypass arrows. Later SVG elements paint over earlier ones, so
        /// every arrow lies on top of the boxes.
        /// </summary>
        public override void Execute() {
WriteLiteral("\r\n<style");

WriteLiteral(" type=\"text/css\"");

// The rules react to classes the helpers put on each group. Active thickens the box outline and
// uses the active gradient. Disabled greys the box, its labels and its stroke, and swaps in the
// grey arrowhead marker. Hidden sets display none on the box shape and its title. Dashed gives an
// arrow a 6,5 dash pattern. Most selectors sit under svg .Incident, the class of the outer drawing
// group.
WriteLiteral(">\r\n\tsvg .Incident .state { stroke: #AE3A3A; stroke-width: 2; fill: url(#gradInci" +
"dentState); filter: url(#shadIncidentState); }\r\n\tsvg .Incident g.active .state" +
" { stroke-width: 5; fill: url(#gradIncidentStateActive); }\r\n    svg .Incident " +
"g.disabled .state { stroke: none; fill: #cccccc; }\r\n    svg .Incident g.hidden" +
" .state { display: none; }\r\n\tsvg .Incident .text-state { fill: black; font-fam" +
"ily: Arial; font-size:0.9em; text-anchor: middle; }\r\n    svg .Incident g.activ" +
"e .text-state { font-weight: normal; }\r\n\tsvg .Incident g.disabled .text-state" +
" { fill: gray; }\r\n    svg .Incident g.hidden .text-state { display: none; }\r\n\t" +
"svg .Incident .text-line { fill: black; font-family: Arial; font-size:0.7em; }\r" +
"\n\tsvg .Incident .text-line-right { fill: black; font-family: Arial; font-size:0" +
".7em; text-anchor: end;}\r\n\tsvg .Incident .text-line-center { fill: black; font" +
"-family: Arial; font-size:0.7em; text-anchor: middle;}\r\n\tsvg .Incident g.disab" +
"led .text-line, g.disabled .text-line-right, g.disabled .text-line-center { fill" +
": silver; }\r\n\tsvg .Incident .line-arrow { marker-end: url(#arrowIncidentAction" +
"); stroke: #AE3A3A; stroke-width:2.5; fill: none; }\r\n    svg .Incident .line { " +
"stroke: #AE3A3A; stroke-width: 2.5; fill: none; }\r\n    svg .Incident .dashed .l" +
"ine-arrow { stroke-dasharray: 6,5; }\r\n\t.svg-incident-line-arrow-marker { fill:" +
" #AE3A3A; }\r\n    svg .Incident g.disabled .line-arrow { marker-end: url(#arrowI" +
"ncidentAction-disabled); stroke: silver; } \r\n    .svg-incident-line-arrow-marker" +
".disabled { fill: silver; }\r\n</style>\r\n\r\n<svg");

WriteLiteral(" xmlns=\"http://www.w3.org/2000/svg\"");

WriteLiteral(" version=\"1.1\"");

WriteLiteral(" width=\"726\"");

WriteLiteral(" height=\"610\"");

// Drawing coordinates reach x 810 and y 750. The outer group's translate(70, 0) scale(0.8) maps
// them into this 726 by 610 view box: 810 × 0.8 + 70 = 718, and 750 × 0.8 = 600.
WriteLiteral(" viewBox=\"0 0 726 610\"");

WriteLiteral(">\r\n\t<defs>\r\n\t\t<linearGradient");

// Both gradients run left to right (x1 0% to x2 100% at a fixed y), from white to a tint.
// gradIncidentState fills ordinary boxes, and gradIncidentStateActive fills the box of the current
// state.
WriteLiteral(" id=\"gradIncidentState\"");

WriteLiteral(" x1=\"0%\"");

WriteLiteral(" y1=\"0%\"");

WriteLiteral(" x2=\"100%\"");

WriteLiteral(" y2=\"0%\"");

WriteLiteral(">\r\n\t\t  <stop");

WriteLiteral(" offset=\"0%\"");

WriteLiteral(" style=\"stop-color:white;stop-opacity:1;\"");

WriteLiteral(" />\r\n\t\t  <stop");

WriteLiteral(" offset=\"100%\"");

WriteLiteral(" style=\"stop-color:#D08E8E;stop-opacity:1;\"");

WriteLiteral(" />\r\n\t\t</linearGradient>\r\n\t\t\r\n\t\t<linearGradient");

WriteLiteral(" id=\"gradIncidentStateActive\"");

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

WriteLiteral(" />\r\n\t\t</linearGradient>\r\n\r\n        <filter");

// The shadow filter blurs the shape's alpha channel and blends the source graphic over that blur
// in normal mode. The filter region is set to twice the box size.
WriteLiteral(" id=\"shadIncidentState\"");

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

WriteLiteral(" />\r\n\t\t</filter>\r\n\t\r\n\t\t<marker");

// refX 10 and refY 5 pin the polyline's tip (10,5) to the end of each path, so the arrowhead
// touches the edge of the target box. With markerUnits strokeWidth, the 4 by 4 marker scales with
// the stroke: at the 2.5 width set for .line-arrow, it spans 10 user units. orient auto turns it
// along the last segment of the path.
WriteLiteral(" id=\"arrowIncidentAction\"");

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

WriteLiteral(" class=\"svg-incident-line-arrow-marker\"");

WriteLiteral(" />\r\n\t\t</marker>\r\n\t\r\n\t\t<marker");

// The geometry matches the normal arrowhead. Only the extra disabled class changes the fill, and
// the g.disabled .line-arrow rule points marker-end at this id, so disabled arrows get a silver
// head to match their silver stroke.
WriteLiteral(" id=\"arrowIncidentAction-disabled\"");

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

WriteLiteral(" class=\"svg-incident-line-arrow-marker disabled\"");

WriteLiteral(" />\r\n\t\t</marker>\r\n\r\n    </defs>\r\n\r\n    <g");

// All coordinates below are in this scaled space. Each state box is a 150 by 50 rounded rectangle,
// and its title is centred 75 right of the box's x and 30 below its y. For example, the box at
// (300, 50) has its text at (375, 80).
WriteLiteral(" transform=\"translate(70, 0) scale(0.8)\"");

WriteLiteral(" class=\"Incident\"");

WriteLiteral(">\t\r\n        <!-- stavy -->\r\n        <g");

// WriteAttribute writes the class attribute from a prefix and its parts. Parts marked true are
// written as literal text, and parts marked false, such as the ADH result, are HTML-encoded.
// WaitingForAssigning is in no state list, so this group can only be active or unclassed.
WriteAttribute("class", Tuple.Create(" class=\"", 3316), Tuple.Create("\"", 3361)
, Tuple.Create(Tuple.Create("", 3324), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.WaitingForAssigning)
, 3324), false)
);

WriteLiteral(">\r\n            <rect");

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

// Languages.GetText gives the localized title for the state value, and Write HTML-encodes it into
// the text element.
Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.WaitingForAssigning));

WriteLiteral("</text>\r\n        </g>\t              \r\n        <g");

// Groups governed by a model flag also carry that flag's name as a fixed class, written whatever
// the flag's value; only the ADH part changes with the model. Assigned and Rejected sit side by
// side at y 150, and WfDisableIncidentAssignedState hides them together.
WriteAttribute("class", Tuple.Create(" class=\"", 3597), Tuple.Create("\"", 3674)
, Tuple.Create(Tuple.Create("", 3605), Tuple.Create("WfDisableIncidentAssignedState"
, 3605), true)
, Tuple.Create(Tuple.Create(" ", 3635), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.Assigned)
, 3636), false)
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

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.Assigned));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 3898), Tuple.Create("\"", 3983)
, Tuple.Create(Tuple.Create("", 3906), Tuple.Create("WfDisableIncidentAssignedState"
, 3906), true)
, Tuple.Create(Tuple.Create(" ", 3936), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.Rejected)
, 3937), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"600\"");

WriteLiteral(" y=\"150\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"675\"");

WriteLiteral(" y=\"180\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.Rejected));

WriteLiteral("</text>\r\n        </g>        \r\n        <g");

// PotentiallyCompleted sits under Assigned at y 250. IncidentConfirmAssigning and
// IncidentTakeFromQueue enter it, and IncidentStartSolution and IncidentCancel leave it.
WriteAttribute("class", Tuple.Create(" class=\"", 4223), Tuple.Create("\"", 4302)
, Tuple.Create(Tuple.Create("", 4231), Tuple.Create("WfDisableIncidentConfirmedState"
, 4231), true)
, Tuple.Create(Tuple.Create(" ", 4262), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.PotentiallyCompleted)
, 4263), false)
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

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.PotentiallyCompleted));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Completed is the hub of the diagram at (300, 400). Most solution, postponement and reopen arrows
// end on its top edge at y 400 or leave its bottom edge at y 450.
WriteAttribute("class", Tuple.Create(" class=\"", 4527), Tuple.Create("\"", 4573)
, Tuple.Create(Tuple.Create("", 4535), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.Completed)
, 4535), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"400\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"430\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.Completed));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// PostponedByUser sits in the left column at (0, 450), directly under PostponedDueToIncident at
// (0, 350).
WriteAttribute("class", Tuple.Create(" class=\"", 4797), Tuple.Create("\"", 4844)
, Tuple.Create(Tuple.Create("", 4805), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.PostponedByUser)
, 4805), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"0\"");

WriteLiteral(" y=\"450\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"75\"");

WriteLiteral(" y=\"480\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

// This title goes through StringUtils.Truncate with 20 and true before it is written. Every other
// box prints its localized title unchanged.
Write(Requestor.Application.Core.Utils.StringUtils.Truncate(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.PostponedByUser), 20, true));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// WfDisableIncidentCompletedState hides this box. The fixed class names that flag, not the state.
WriteAttribute("class", Tuple.Create(" class=\"", 5143), Tuple.Create("\"", 5222)
, Tuple.Create(Tuple.Create("", 5151), Tuple.Create("WfDisableIncidentCompletedState"
, 5151), true)
, Tuple.Create(Tuple.Create(" ", 5182), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.PostponedDueToIncident)
, 5183), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"0\"");

WriteLiteral(" y=\"350\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"75\"");

WriteLiteral(" y=\"380\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.PostponedDueToIncident));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// AcceptedByUser sits right of Completed at (600, 385). The two postponement-related arrows join
// them.
WriteAttribute("class", Tuple.Create(" class=\"", 5445), Tuple.Create("\"", 5524)
, Tuple.Create(Tuple.Create("", 5453), Tuple.Create("WfDisableIncidentPostponeAction"
, 5453), true)
, Tuple.Create(Tuple.Create(" ", 5484), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.AcceptedByUser)
, 5485), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"600\"");

WriteLiteral(" y=\"385\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"675\"");

WriteLiteral(" y=\"415\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.AcceptedByUser));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// ReadyToComplete, InProgress and Closed carry the finish-solution flag class. Hidden(state)
// removes them whenever that flag is set, even if one of them is the current state.
WriteAttribute("class", Tuple.Create(" class=\"", 5749), Tuple.Create("\"", 5831)
, Tuple.Create(Tuple.Create("", 5757), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 5757), true)
, Tuple.Create(Tuple.Create(" ", 5794), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.ReadyToComplete)
, 5795), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"500\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"530\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.ReadyToComplete));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// InProgress sits to the right of ReadyToComplete on the same row at y 500.
WriteAttribute("class", Tuple.Create(" class=\"", 6053), Tuple.Create("\"", 6137)
, Tuple.Create(Tuple.Create("", 6061), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 6061), true)
, Tuple.Create(Tuple.Create(" ", 6098), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.InProgress)
, 6099), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"600\"");

WriteLiteral(" y=\"500\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"675\"");

WriteLiteral(" y=\"530\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.InProgress));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Closed carries two flag classes because it belongs to both the finish-solution list and the
// accepted-state list.
WriteAttribute("class", Tuple.Create(" class=\"", 6361), Tuple.Create("\"", 6476)
, Tuple.Create(Tuple.Create("", 6369), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 6369), true)
, Tuple.Create(Tuple.Create(" ", 6406), Tuple.Create("WfDisableIncidentAcceptedState"
, 6407), true)
, Tuple.Create(Tuple.Create(" ", 6437), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.Closed)
, 6438), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"600\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"630\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.Closed));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Created is the bottom box at (300, 700). IncidentClose and IncidentComplete arrive at it, and
// IncidentTakeFromQueueCanceled leaves its right edge.
WriteAttribute("class", Tuple.Create(" class=\"", 6700), Tuple.Create("\"", 6744)
, Tuple.Create(Tuple.Create("", 6708), Tuple.Create<System.Object, System.Int32>(ADH(Requestor.Domain.Model.Enumerations.TicketStateEnum.Created)
, 6708), false)
);

WriteLiteral(">\r\n            <rect");

WriteLiteral(" x=\"300\"");

WriteLiteral(" y=\"700\"");

WriteLiteral(" width=\"150\"");

WriteLiteral(" height=\"50\"");

WriteLiteral(" rx=\"5\"");

WriteLiteral(" class=\"state\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"375\"");

WriteLiteral(" y=\"730\"");

WriteLiteral(" class=\"text-state\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Domain.Model.Enumerations.TicketStateEnum.Created));

// Transition arrows follow, each as a path plus a label. A text-line label sits at the path's x
// plus 5 beside a vertical run. A text-line-right label sits at x minus 5, left of a vertical run.
// A text-line-center label sits at the midpoint of a horizontal run, 5 above the line.
WriteLiteral("</text>\r\n        </g>\r\n       \r\n\r\n        <!-- prechody -->\r\n        <g>\r\n       " +
"     <path");

// This entry arrow comes down from the top edge into WaitingForAssigning. It has no class and an
// empty label, so it is always drawn.
WriteLiteral(" d=\"M375,0 V50\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"25\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral("></text>\t\r\n        </g>\r\n        <g");

// Runs from WaitingForAssigning's bottom at y 100 to Assigned's top at y 150, with its label 5 to
// the right at x 380, midway at y 125.
WriteAttribute("class", Tuple.Create(" class=\"", 7148), Tuple.Create("\"", 7223)
, Tuple.Create(Tuple.Create("", 7156), Tuple.Create("WfDisableIncidentAssignedState"
, 7156), true)
, Tuple.Create(Tuple.Create(" ", 7186), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.WaitingForAssigning)
, 7187), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,100 V150\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"125\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

// The same GetText lookup exists for action values, giving the arrow's localized label.
Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.WaitingForAssigning));

WriteLiteral("</text>\t\r\n        </g>\r\n        <g");

// The group id is fixed; its class comes only from DH. IncidentConfirmAssigning is in both the
// assigned and the confirmed hide lists, so either flag hides this arrow from Assigned to
// PotentiallyCompleted.
WriteLiteral(" id=\"actionIncidentConfirmAssigning\"");

WriteAttribute("class", Tuple.Create(" class=\"", 7459), Tuple.Create("\"", 7513)
, Tuple.Create(Tuple.Create("", 7467), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirmAssigning)
, 7467), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,200 V250\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"225\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirmAssigning));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Assign and IncidentConfirm are opposite horizontal arrows between Assigned and Rejected, at y
// 190 and y 160. Each label is centred at x 525, midway between 450 and 600, 5 above its line.
WriteAttribute("class", Tuple.Create(" class=\"", 7722), Tuple.Create("\"", 7806)
, Tuple.Create(Tuple.Create("", 7730), Tuple.Create("WfDisableIncidentAssignedState"
, 7730), true)
, Tuple.Create(Tuple.Create(" ", 7760), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.Assign)
, 7761), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,190 H600\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"525\"");

WriteLiteral(" y=\"185\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.Assign));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

WriteAttribute("class", Tuple.Create(" class=\"", 8021), Tuple.Create("\"", 8101)
, Tuple.Create(Tuple.Create("", 8029), Tuple.Create("WfDisableIncidentAssignedState"
, 8029), true)
, Tuple.Create(Tuple.Create(" ", 8059), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirm)
, 8060), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M600,160 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"525\"");

WriteLiteral(" y=\"155\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirm));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Leaves WaitingForAssigning's left edge at (300, 75), goes out to x 250, down to y 275, and
// enters PotentiallyCompleted's left edge. The label is right-aligned at 245 and sits midway at y
// 175.
WriteLiteral(" id=\"actionIncidentTakeFromQueue\"");

WriteAttribute("class", Tuple.Create(" class=\"", 8345), Tuple.Create("\"", 8396)
, Tuple.Create(Tuple.Create("", 8353), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueue)
, 8353), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M300,75 H250 V275 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral("/>\r\n            <text");

WriteLiteral(" x=\"245\"");

WriteLiteral(" y=\"175\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueue));

WriteLiteral("</text>\t\r\n        </g>\r\n        <g");

// Runs from PotentiallyCompleted's right edge out to x 790 and down to Created's right edge. The
// cubic segment between y 340 and 350 bulges out to x 795, a hop where the IncidentReopen path
// crosses at y 345.
WriteAttribute("class", Tuple.Create(" class=\"", 8617), Tuple.Create("\"", 8705)
, Tuple.Create(Tuple.Create("", 8625), Tuple.Create("WfDisableIncidentConfirmedState"
, 8625), true)
, Tuple.Create(Tuple.Create(" ", 8656), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentCancel)
, 8657), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,275 H790 V340 C795,340 795,350 790,350 V710 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"610\"");

WriteLiteral(" y=\"270\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentCancel));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from PotentiallyCompleted's bottom at y 300 to Completed's top at y 400. The
// take-from-queue bypass group reads this action's DH result.
WriteAttribute("class", Tuple.Create(" class=\"", 8963), Tuple.Create("\"", 9040)
, Tuple.Create(Tuple.Create("", 8971), Tuple.Create("WfDisableIncidentConfirmedState"
, 8971), true)
, Tuple.Create(Tuple.Create(" ", 9002), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentStartSolution)
, 9003), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,300 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"325\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentStartSolution));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from Completed's bottom at (335, 450) down to y 475, then left into PostponedByUser's right
// edge at x 150. The label at 242.5 is the midpoint of 335 and 150. DH is always empty here, so
// this arrow is never disabled or hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 9240), Tuple.Create("\"", 9285)
, Tuple.Create(Tuple.Create("", 9248), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentPostpone)
, 9248), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M335,450 V475 H150\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"242.5\"");

WriteLiteral(" y=\"470\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentPostpone));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Besides DH, this adds dashed when WfDoIncidentCompleteActionBySubmittersMessage is true, and
// always writes that flag's name as a fixed class. The arrow runs up at x 65 from
// PostponedByUser's top to PostponedDueToIncident's bottom. It runs beside the reverse arrow at x
// 85.
WriteAttribute("class", Tuple.Create(" class=\"", 9499), Tuple.Create("\"", 9694)
, Tuple.Create(Tuple.Create("", 9507), Tuple.Create("WfDisableIncidentCompletedState"
, 9507), true)
, Tuple.Create(Tuple.Create(" ", 9538), Tuple.Create("WfDoIncidentCompleteActionBySubmittersMessage"
, 9539), true)
, Tuple.Create(Tuple.Create(" ", 9584), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndComplete)
, 9585), false)
, Tuple.Create(Tuple.Create(" ", 9623), Tuple.Create<System.Object, System.Int32>((this.Model.WfDoIncidentCompleteActionBySubmittersMessage ? "dashed" : "")
, 9624), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M65,450 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"60\"");

WriteLiteral(" y=\"425\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndComplete));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs down at x 85 from PostponedDueToIncident's bottom to PostponedByUser's top, opposite the
// arrow at x 65.
WriteAttribute("class", Tuple.Create(" class=\"", 9899), Tuple.Create("\"", 9981)
, Tuple.Create(Tuple.Create("", 9907), Tuple.Create("WfDisableIncidentCompletedState"
, 9907), true)
, Tuple.Create(Tuple.Create(" ", 9938), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolutionAndReject)
, 9939), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M85,400 V450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"90\"");

WriteLiteral(" y=\"425\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolutionAndReject));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from PostponedDueToIncident's right edge at (150, 375) across to x 335 and down into
// Completed's top. The label at 242.5 is the midpoint of 150 and 335.
WriteAttribute("class", Tuple.Create(" class=\"", 10184), Tuple.Create("\"", 10271)
, Tuple.Create(Tuple.Create("", 10192), Tuple.Create("WfDisableIncidentCompletedState"
, 10192), true)
, Tuple.Create(Tuple.Create(" ", 10223), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentRejectSolutionAndReject)
, 10224), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M150,375 H335 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"242.5\"");

WriteLiteral(" y=\"370\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentRejectSolutionAndReject));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from Completed's right edge at y 425 to AcceptedByUser's left edge. The box spans y 385 to
// 435, so the arrow meets it near its lower end.
WriteAttribute("class", Tuple.Create(" class=\"", 10495), Tuple.Create("\"", 10573)
, Tuple.Create(Tuple.Create("", 10503), Tuple.Create("WfDisableIncidentPostponeAction"
, 10503), true)
, Tuple.Create(Tuple.Create(" ", 10534), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.AwaitInformationFromAuthorizedPerson)
, 10535), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,425 H600\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"525\"");

WriteLiteral(" y=\"420\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.AwaitInformationFromAuthorizedPerson));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// This is the return arrow from AcceptedByUser to Completed. Like FinishSolutionAndComplete, it
// turns dashed when its own submitter-message flag is true. The label at 535 is the midpoint of
// the 600 to 470 run.
WriteAttribute("class", Tuple.Create(" class=\"", 10781), Tuple.Create("\"", 11006)
, Tuple.Create(Tuple.Create("", 10789), Tuple.Create("WfDisableIncidentPostponeAction"
, 10789), true)
, Tuple.Create(Tuple.Create(" ", 10820), Tuple.Create("WfDoIncidentCancelPostponementActionBySubmittersMessage"
, 10821), true)
, Tuple.Create(Tuple.Create(" ", 10876), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentCancelPostponement)
, 10877), false)
, Tuple.Create(Tuple.Create(" ", 10925), Tuple.Create<System.Object, System.Int32>((this.Model.WfDoIncidentCancelPostponementActionBySubmittersMessage ? "dashed" : "")
, 10926), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M600,395 H470 V410 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"535\"");

WriteLiteral(" y=\"390\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentCancelPostponement));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from Completed's bottom at y 450 to ReadyToComplete's top at y 500.
WriteAttribute("class", Tuple.Create(" class=\"", 11234), Tuple.Create("\"", 11324)
, Tuple.Create(Tuple.Create("", 11242), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 11242), true)
, Tuple.Create(Tuple.Create(" ", 11279), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolution)
, 11280), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,450 V500\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"475\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolution));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from ReadyToComplete's right edge to InProgress's left edge, both at y 525.
WriteAttribute("class", Tuple.Create(" class=\"", 11531), Tuple.Create("\"", 11621)
, Tuple.Create(Tuple.Create("", 11539), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 11539), true)
, Tuple.Create(Tuple.Create(" ", 11576), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolutionAndClose)
, 11577), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,525 H600\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"525\"");

WriteLiteral(" y=\"520\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolutionAndClose));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from InProgress's right edge out to the x 770 channel, up to y 365, left, and down into
// Completed's top at x 415. The label at 592.5 is the midpoint of 770 and 415.
WriteAttribute("class", Tuple.Create(" class=\"", 11835), Tuple.Create("\"", 11923)
, Tuple.Create(Tuple.Create("", 11843), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 11843), true)
, Tuple.Create(Tuple.Create(" ", 11880), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndClose)
, 11881), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M750,525 H770 V365 H415 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"592.5\"");

WriteLiteral(" y=\"360\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndClose));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// This short loop leaves ReadyToComplete's right edge at y 510, goes out to x 470, and enters
// Completed's right edge at y 440.
WriteAttribute("class", Tuple.Create(" class=\"", 12152), Tuple.Create("\"", 12248)
, Tuple.Create(Tuple.Create("", 12160), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 12160), true)
, Tuple.Create(Tuple.Create(" ", 12197), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended)
, 12198), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,510 H470 V440 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"475\"");

WriteLiteral(" y=\"475\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndCloseFromSuspended));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from ReadyToComplete's bottom to Closed's top. It carries both flag classes because
// IncidentAcceptSolution is in both the finish-solution and accepted-state action lists.
WriteAttribute("class", Tuple.Create(" class=\"", 12471), Tuple.Create("\"", 12592)
, Tuple.Create(Tuple.Create("", 12479), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 12479), true)
, Tuple.Create(Tuple.Create(" ", 12516), Tuple.Create("WfDisableIncidentAcceptedState"
, 12517), true)
, Tuple.Create(Tuple.Create(" ", 12547), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolution)
, 12548), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,550 V600\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"575\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolution));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Runs from Closed's bottom at y 650 to Created's top at y 700. It has the same two-list
// membership as IncidentAcceptSolution.
WriteAttribute("class", Tuple.Create(" class=\"", 12799), Tuple.Create("\"", 12911)
, Tuple.Create(Tuple.Create("", 12807), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 12807), true)
, Tuple.Create(Tuple.Create(" ", 12844), Tuple.Create("WfDisableIncidentAcceptedState"
, 12845), true)
, Tuple.Create(Tuple.Create(" ", 12875), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentClose)
, 12876), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,650 V700\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"675\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentClose));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Leaves Completed's bottom at x 355, goes down to y 487.5, left to the x 250 channel, and down
// into Created's left edge at y 725. DH can only make this arrow disabled, never hidden.
WriteAttribute("class", Tuple.Create(" class=\"", 13109), Tuple.Create("\"", 13169)
, Tuple.Create(Tuple.Create("", 13117), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentComplete)
, 13117), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M355,450 V487.5 H250 V725 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"245\"");

WriteLiteral(" y=\"576.25\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentComplete));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Starts at (810, 345) on the vertical x 810 run of the take-from-queue-canceled path and ends on
// Completed's top at x 395. No label text is written here, and DH is always empty for
// IncidentReopen.
WriteAttribute("class", Tuple.Create(" class=\"", 13410), Tuple.Create("\"", 13468)
, Tuple.Create(Tuple.Create("", 13418), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentReopen)
, 13418), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M810,345 H395 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            ");

WriteLiteral("\r\n        </g>\r\n        <g");

// Leaves Created's right edge at (450, 740), goes out to x 810, up to y 75, and back into
// WaitingForAssigning's right edge. The label at 630 is the midpoint of 450 and 810. DH is always
// empty for this action.
WriteAttribute("class", Tuple.Create(" class=\"", 13697), Tuple.Create("\"", 13756)
, Tuple.Create(Tuple.Create("", 13705), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueueCanceled)
, 13705), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M450,740 H810 V75 H450\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"630\"");

WriteLiteral(" y=\"735\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueueCanceled));

WriteLiteral("</text>\r\n        </g>\r\n        <g");

// Leaves PostponedByUser's bottom at x 75, goes down to y 525, and right into ReadyToComplete's
// left edge. The cubic segment from x 245 to 255 rises to y 520, hopping over the IncidentComplete
// arrow, whose vertical run at x 250 crosses this height. The label at 187.5 is the midpoint of 75
// and 300.
WriteAttribute("class", Tuple.Create(" class=\"", 13986), Tuple.Create("\"", 14089)
, Tuple.Create(Tuple.Create("", 13994), Tuple.Create("WfDisableIncidentFinishSolutionAction"
, 13994), true)
, Tuple.Create(Tuple.Create(" ", 14031), Tuple.Create<System.Object, System.Int32>(DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentRejectSolutionAndClose)
, 14032), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M75,500 V525 H245 C245,520 255,520 255,525 H300\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"187.5\"");

WriteLiteral(" y=\"520\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentRejectSolutionAndClose));

// The groups below are shown or hidden straight from model flags rather than through DH. Each
// draws a longer arrow across boxes that those flags remove, so the remaining states stay
// connected. Three groups cover the assigned and confirmed flags set alone or together; with
// neither set, only the base arrows appear.
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <!-- alternatives -->\r\n        <g");

WriteLiteral(" id=\"actionIncidentConfirmAssigningNoAssignedState\"");

// Shown only when the assigned flag is on and the confirmed flag is off. It spans y 100 to 250,
// from WaitingForAssigning straight to PotentiallyCompleted across the Assigned row, with the
// WaitingForAssigning action text.
WriteAttribute("class", Tuple.Create(" class=\"", 14436), Tuple.Create("\"", 14541)
, Tuple.Create(Tuple.Create("", 14444), Tuple.Create<System.Object, System.Int32>((this.Model.WfDisableIncidentAssignedState && !this.Model.WfDisableIncidentConfirmedState) ? "" : "hidden"
, 14444), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,100 V250\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"175\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.WaitingForAssigning));

WriteLiteral("</text>\t\r\n        </g>\r\n\r\n        <g");

WriteLiteral(" id=\"actionIncidentConfirmAssigningNoConfirmedState\"");

// Shown only when the confirmed flag is on and the assigned flag is off. It spans y 200 to 400,
// from Assigned's bottom past the PotentiallyCompleted row to Completed's top, with the
// IncidentConfirmAssigning text.
WriteAttribute("class", Tuple.Create(" class=\"", 14795), Tuple.Create("\"", 14900)
, Tuple.Create(Tuple.Create("", 14803), Tuple.Create<System.Object, System.Int32>((!this.Model.WfDisableIncidentAssignedState && this.Model.WfDisableIncidentConfirmedState) ? "" : "hidden"
, 14803), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,200 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"275\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentConfirmAssigning));

WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteLiteral(" id=\"actionIncidentIncidentFinishSolutionAndCloseFromSuspendedNoConfirmedState\"");

// Shown whenever WfDisableIncidentFinishSolutionAction is set. Class line has no marker-end, so
// this stub has no arrowhead. It follows the start of the RejectSolutionAndClose path and stops at
// x 250, on the IncidentComplete arrow's vertical run.
WriteAttribute("class", Tuple.Create(" class=\"", 15190), Tuple.Create("\"", 15260)
, Tuple.Create(Tuple.Create("", 15198), Tuple.Create<System.Object, System.Int32>((this.Model.WfDisableIncidentFinishSolutionAction ? "" : "hidden")
, 15198), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M75,500 V525 H250\"");

WriteLiteral(" class=\"line\"");

WriteLiteral(" />\r\n        </g>\r\n\r\n        <g");

WriteLiteral(" id=\"actionIncidentConfirmAssigningNoAssignedStateNoConfirmedState\"");

// Shown only when both flags are set. It draws one arrow from WaitingForAssigning's bottom at y
// 100 straight to Completed's top at y 400.
WriteAttribute("class", Tuple.Create(" class=\"", 15414), Tuple.Create("\"", 15518)
, Tuple.Create(Tuple.Create("", 15422), Tuple.Create<System.Object, System.Int32>((this.Model.WfDisableIncidentAssignedState && this.Model.WfDisableIncidentConfirmedState) ? "" : "hidden"
, 15422), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,100 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"225\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.WaitingForAssigning));

WriteLiteral("</text>\t\r\n        </g>\r\n\r\n        <g");

WriteLiteral(" id=\"actionIncidentTakeFromQueueNoConfirmedState\"");

// IncidentStartSolution is in neither submitter list, so Disabled adds nothing, and the equality
// test reduces to Hidden(IncidentStartSolution). That is true when the confirmed flag is set and
// the ticket is not PotentiallyCompleted. With the take-from-queue flag also off, this group draws
// the queue path onward from y 275 to x 355 and down into Completed's top.
WriteAttribute("class", Tuple.Create(" class=\"", 15769), Tuple.Create("\"", 15891)
, Tuple.Create(Tuple.Create("", 15777), Tuple.Create<System.Object, System.Int32>((DH(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentStartSolution) == "hidden" && !this.Model.WfDisableIncidentTakeFromQueueAction) ? "" : "hidden"
, 15777), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M300,75 H250 V275 H355 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" /> \r\n            <text");

WriteLiteral(" x=\"245\"");

WriteLiteral(" y=\"175\"");

WriteLiteral(" class=\"text-line-right\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentTakeFromQueue));

WriteLiteral("</text>\t\r\n        </g>\r\n\r\n        <g");

WriteLiteral(" id=\"actionIncidentComplete\"");

// Shown when WfDisableIncidentCompletedState is set, the flag that hides PostponedDueToIncident.
// The path rises from PostponedByUser's top through that box's area to y 375, then goes right and
// down into Completed at x 335. It reuses the FinishSolutionAndComplete label at 205, the midpoint
// of 75 and 335, and applies the same dashed rule as the base arrow.
WriteAttribute("class", Tuple.Create(" class=\"", 16149), Tuple.Create("\"", 16330)
, Tuple.Create(Tuple.Create("", 16157), Tuple.Create("WfDoIncidentCompleteActionBySubmittersMessage"
, 16157), true)
, Tuple.Create(Tuple.Create(" ", 16202), Tuple.Create<System.Object, System.Int32>((this.Model.WfDisableIncidentCompletedState ? "" : "hidden")
, 16203), false)
, Tuple.Create(Tuple.Create(" ", 16259), Tuple.Create<System.Object, System.Int32>((this.Model.WfDoIncidentCompleteActionBySubmittersMessage ? "dashed" : "")
, 16260), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M75,450 V375 H335 V400\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"205\"");

WriteLiteral(" y=\"370\"");

WriteLiteral(" class=\"text-line-center\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentFinishSolutionAndComplete));

WriteLiteral("</text>\r\n        </g>\r\n\r\n        <g");

WriteLiteral(" id=\"actionIncidentConfirmAssigningNoAcceptedState\"");

// Shown only when the accepted flag is on and the finish-solution flag is off. It runs from
// ReadyToComplete's bottom at y 550 to Created's top at y 700, across the Closed row, with the
// IncidentAcceptSolution text.
WriteAttribute("class", Tuple.Create(" class=\"", 16600), Tuple.Create("\"", 16711)
, Tuple.Create(Tuple.Create("", 16608), Tuple.Create<System.Object, System.Int32>((this.Model.WfDisableIncidentAcceptedState && !this.Model.WfDisableIncidentFinishSolutionAction) ? "" : "hidden"
, 16608), false)
);

WriteLiteral(">\r\n            <path");

WriteLiteral(" d=\"M375,550 V700\"");

WriteLiteral(" class=\"line-arrow\"");

WriteLiteral(" />\r\n            <text");

WriteLiteral(" x=\"380\"");

WriteLiteral(" y=\"625\"");

WriteLiteral(" class=\"text-line\"");

WriteLiteral(">");

Write(Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Tickets.TicketActionEnum.IncidentAcceptSolution));

// Closes the .Incident drawing group and the svg element, which were opened before the first box.
WriteLiteral("</text>\r\n        </g>\r\n\r\n    </g>\r\n</svg>\r\n\r\n\r\n");

        }
    }
}
