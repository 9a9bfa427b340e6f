#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    
    #line 1 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using System.Runtime.CompilerServices;
    
    #line default
    #line hidden
    
    #line 2 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.WorkflowEx;
    
    #line default
    #line hidden
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Optimization;
    
    #line 3 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using RequestorWebMVC.Utils;
    
    #line 4 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Newtonsoft.Json;
    
    #line 5 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain;
    
    #line 6 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Model;
    
    #line 7 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Model.Enumerations;
    
    #line 8 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Repository;
    
    #line 9 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Cache;
    
    #line 10 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.IoC;
    
    #line 11 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Security;
    
    #line 12 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Interfaces.Services;
    
    #line 13 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Interfaces.Events;
    
    #line 14 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Interfaces.Localization;
    
    #line 15 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Interfaces.GlobalConfiguration;
    
    #line 16 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Interfaces.ComponentModel;
    
    #line 17 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.Utils;
    
    #line 18 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Interfaces.Services.Tickets;
    
    #line 19 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    
    #line default
    #line hidden
    
    #line 20 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Utils;
    
    #line default
    #line hidden
    
    #line 21 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.Tickets;
    
    #line default
    #line hidden
    
    #line 22 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.Localization;
    
    #line default
    #line hidden
    using System.Linq;
    
    #line 23 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Model.Constants;
    
    #line default
    #line hidden
    
    #line 24 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.Tickets.Handlers;
    
    #line default
    #line hidden
    
    #line 25 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.WorkflowEx.Tickets;
    
    #line default
    #line hidden
    
    #line 26 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Model.Extensions;
    
    #line default
    #line hidden
    
    #line 27 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Extensibility;
    
    #line default
    #line hidden
    
    #line 28 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Domain.Model.GenericTreeItemProvider;
    
    #line default
    #line hidden
    using Trirand.Web.Mvc;
    
    #line 29 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using RequestorWebMVC.Models;
    
    #line default
    #line hidden
    
    #line 2 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
    using Requestor.Application.Core.WorkflowEx.Tickets.ServiceRequests;
    
    #line default
    #line hidden
    
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.WebPages.Razor", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/_WorkflowServiceRequest.cshtml")]
    public class _Page_Views_Shared__WorkflowServiceRequest_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.WorkflowServiceRequestModel>
    {
        public string Active(TicketStateEnum state)
        {
            if (!Model.ActiveTicketState.HasValue)
                return null;
            return state == Model.ActiveTicketState ? "active" : null;
        }

        public string Disabled(TicketStateEnum state)
        {
            return Model.SubmitterCannotDoWfActions && statesNoSubmitterAcceptance.Contains(state) ? "disabled" : null;
        }

        public string Hidden(TicketStateEnum state)
        {
            var active = Model.ActiveTicketState;
            if (Model.WfDisableServiceRequestAssignedState && statesDisableServiceRequestAssignedState.Contains(state)
                && !(active.HasValue && statesDisableServiceRequestAssignedState.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestConfirmedState && statesDisableServiceRequestConfirmedState.Contains(state)
                && !(active.HasValue && statesDisableServiceRequestConfirmedState.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestFinishSolutionAction && statesNoSubmitterAcceptance.Contains(state))
                return "hidden";
            if (Model.WfDisableServiceRequestPostponeAction && statesDisableServiceRequestPostponeAction.Contains(state)
                && !(active.HasValue && statesDisableServiceRequestPostponeAction.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestCompletedState && statesDisableServiceRequestCompletedState.Contains(state)
                && !(active.HasValue && statesDisableServiceRequestCompletedState.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestAcceptedState && statesDisableServiceRequestAcceptedState.Contains(state)
                && !(active.HasValue && statesDisableServiceRequestAcceptedState.Contains(active.Value)))
                return "hidden";
            return null;
        }

        public string ADH(TicketStateEnum state)
        {
            return string.Join(" ", new string[] { Active(state), Disabled(state), Hidden(state) }).Trim();
        }

        public string Disabled(TicketActionEnum action)
        {
            if (!Model.ActiveTicketState.HasValue)
                return null;
            var bySolver = Model.SubmitterCannotDoWfActions && actionsNoSubmitterAcceptance.Contains(action);
            var bySubmitter = !Model.SubmitterCannotDoWfActions && actionsSubmitterAcceptance.Contains(action)
                && !Model.WfDisableServiceRequestFinishSolutionAction;
            return bySolver || bySubmitter ? "disabled" : null;
        }

        public string Hidden(TicketActionEnum action)
        {
            var active = Model.ActiveTicketState;
            if (Model.WfDisableServiceRequestAssignedState && actionsDisableServiceRequestAssignedState.Contains(action)
                && !(active.HasValue && statesDisableServiceRequestAssignedState.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestTakeFromQueueAction && actionsDisableServiceRequestTakeFromQueueAction.Contains(action))
                return "hidden";
            if (Model.WfDisableServiceRequestConfirmedState && actionsDisableServiceRequestConfirmedState.Contains(action)
                && !(active.HasValue && statesDisableServiceRequestConfirmedState.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestFinishSolutionAction && actionsNoSubmitterAcceptance.Contains(action)
                && !(active.HasValue && statesNoSubmitterAcceptance.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestPostponeAction && actionsDisableServiceRequestPostponeAction.Contains(action)
                && !(active.HasValue && statesDisableServiceRequestPostponeAction.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestCompletedState && actionsDisableServiceRequestCompletedState.Contains(action)
                && !(active.HasValue && statesDisableServiceRequestCompletedState.Contains(active.Value)))
                return "hidden";
            if (Model.WfDisableServiceRequestAcceptedState && actionsDisableServiceRequestAcceptedState.Contains(action)
                && !(active.HasValue && statesDisableServiceRequestAcceptedState.Contains(active.Value)))
                return "hidden";
            return null;
        }

        public string DH(TicketActionEnum action)
        {
            return string.Join(" ", new string[] { Disabled(action), Hidden(action) }).Trim();
        }

        public List<TicketStateEnum> statesNoSubmitterAcceptance = new List<TicketStateEnum>()
        {
            TicketStateEnum.FinishedNegativelyAsUnrealizable, TicketStateEnum.Accepted, TicketStateEnum.FinishedNegativelyAsMistake
        };

        public List<TicketActionEnum> actionsNoSubmitterAcceptance = new List<TicketActionEnum>()
        {
            TicketActionEnum.FinishSolution, TicketActionEnum.FinishSolutionNegatively, TicketActionEnum.FinishSolutionNegativelyRequestSubmitter,
            TicketActionEnum.Accept, TicketActionEnum.AcceptNegatively, TicketActionEnum.FinishSolutionByApprovingCoworker, TicketActionEnum.Rejecting
        };

        public List<TicketActionEnum> actionsSubmitterAcceptance = new List<TicketActionEnum>()
        {
            TicketActionEnum.ConfirmBySubmitter
        };

        public List<TicketStateEnum> statesDisableServiceRequestAssignedState = new List<TicketStateEnum>()
        {
            TicketStateEnum.Refused, TicketStateEnum.Finished
        };

        public List<TicketStateEnum> statesDisableServiceRequestConfirmedState = new List<TicketStateEnum>()
        {
            TicketStateEnum.ConfirmedNoAssignedState
        };

        public List<TicketStateEnum> statesDisableServiceRequestPostponeAction = new List<TicketStateEnum>()
        {
            TicketStateEnum.AssignedPostponed
        };

        public List<TicketActionEnum> actionsDisableServiceRequestAssignedState = new List<TicketActionEnum>()
        {
            TicketActionEnum.ConfirmBySingleAssignedUser, TicketActionEnum.Finish, TicketActionEnum.Refuse, TicketActionEnum.ConfirmByOtherAssignedUsers
        };

        public List<TicketActionEnum> actionsDisableServiceRequestTakeFromQueueAction = new List<TicketActionEnum>()
        {
            TicketActionEnum.TakeFromQueue
        };

        public List<TicketActionEnum> actionsDisableServiceRequestConfirmedState = new List<TicketActionEnum>()
        {
            TicketActionEnum.PostponeFromAssigning, TicketActionEnum.TakeFromQueue, TicketActionEnum.ConfirmByOtherAssignedUsers, TicketActionEnum.FinishSolutionAndCloseFromSuspended
        };

        public List<TicketActionEnum> actionsDisableServiceRequestPostponeAction = new List<TicketActionEnum>()
        {
            TicketActionEnum.PostponeBySubmitter, TicketActionEnum.CancelPostponement
        };

        public List<TicketStateEnum> statesDisableServiceRequestCompletedState = new List<TicketStateEnum>()
        {
            TicketStateEnum.FinishedPositively
        };

        public List<TicketActionEnum> actionsDisableServiceRequestCompletedState = new List<TicketActionEnum>()
        {
            TicketActionEnum.Complete, TicketActionEnum.CompletePositively, TicketActionEnum.CompletePostpone
        };

        public List<TicketStateEnum> statesDisableServiceRequestAcceptedState = new List<TicketStateEnum>()
        {
            TicketStateEnum.Accepted
        };

        public List<TicketActionEnum> actionsDisableServiceRequestAcceptedState = new List<TicketActionEnum>()
        {
            TicketActionEnum.Accept, TicketActionEnum.AcceptNegatively
        };

        public _Page_Views_Shared__WorkflowServiceRequest_cshtml()
        {
        }
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
            
            #line 1 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
            
            
            #line default
            #line hidden
WriteLiteral("\r\n<style type=\"text/css\">\r\n\tsvg .ServiceRequest .state { stroke: #3596E3; stroke-width: 2; fill: u" +
"rl(#gradServiceRequestState); filter: url(#shadServiceRequestState); }\r\n\tsvg " +
".ServiceRequest g.active .state { stroke-width: 5; fill: url(#gradServiceReque" +
"stStateActive); }\r\n    svg .ServiceRequest g.disabled .state { stroke: none; " +
"fill: #cccccc; }\r\n    svg .ServiceRequest g.hidden .state { display: none; }" +
"\r\n\tsvg .ServiceRequest .text-state { fill: black; font-family: Arial; font-siz" +
"e:0.9em; text-anchor: middle; }\r\n    svg .ServiceRequest g.active .text-state" +
" { font-weight: normal; }\r\n\tsvg .ServiceRequest g.disabled .text-state { fill" +
": gray; }\r\n    svg .ServiceRequest g.hidden .text-state { display: none; }\r\n\t" +
"svg .ServiceRequest .text-line { fill: black; font-family: Arial; font-size:0.7" +
"em; }\r\n\tsvg .ServiceRequest .text-line-right { fill: black; font-family: Aria" +
"l; font-size:0.7em; text-anchor: end;}\r\n\tsvg .ServiceRequest .text-line-center" +
" { fill: black; font-family: Arial; font-size:0.7em; text-anchor: middle;}\r\n\ts" +
"vg .ServiceRequest g.disabled .text-line, g.disabled .text-line-right, g.disable" +
"d .text-line-center { fill: silver; }\r\n\tsvg .ServiceRequest .line-arrow { mar" +
"ker-end: url(#arrowServiceRequestAction); stroke: #3596E3; stroke-width:2.5; fil" +
"l: none; }\r\n    svg .ServiceRequest .line { stroke: #3596E3; stroke-width: 2.5" +
"; fill: none; }\r\n    svg .ServiceRequest .dashed .line-arrow { stroke-dasharray" +
": 6,5; }\r\n\t.svg-ServiceRequest-line-arrow-marker { fill: #3596E3; }\r\n    svg" +
" .ServiceRequest g.disabled .line-arrow { marker-end: url(#arrowServiceRequestAc" +
"tion-disabled); stroke: silver; } \r\n    .svg-ServiceRequest-line-arrow-marker." +
"disabled { fill: silver; }\r\n</style>\r\n\r\n<svg xmlns=\"http://www.w3.org/2000/s" +
"vg\" version=\"1.1\" width=\"726\" height=\"610\" viewBox=\"0 0 726 610\">\r\n\t<defs>\r\n\t" +
"\t<linearGradient id=\"gradServiceRequestState\" x1=\"0%\" y1=\"0%\" x2=\"100%\" y2=\"0%\">\r" +
"\n\t\t  <stop offset=\"0%\" style=\"stop-color:white;stop-opacity:1;\" />\r\n\t\t  <sto" +
"p offset=\"100%\" style=\"stop-color:#8BC2EE;stop-opacity:1;\" />\r\n\t\t</linearGradie" +
"nt>\r\n\t\t\r\n\t\t<linearGradient id=\"gradServiceRequestStateActive\" x1=\"0%\" y1=\"0%\"" +
" x2=\"100%\" y2=\"0%\">\r\n\t\t  <stop offset=\"0%\" style=\"stop-color:white;stop-opacity" +
":1;\" />\r\n\t\t  <stop offset=\"100%\" style=\"stop-color:#F4F946;stop-opacity:1;\" />" +
"\r\n\t\t</linearGradient>\r\n\r\n        <filter id=\"shadServiceRequestState\" width=" +
"\"200%\" height=\"200%\">\r\n\t\t  <feGaussianBlur result=\"blurOut\" in=\"SourceAlpha\" " +
"stdDeviation=\"3\" />\r\n\t\t  <feOffset result=\"offsetblur\" dx=\"10\" dy=\"10\" />\r\n\t\t " +
" <feBlend in=\"SourceGraphic\" in2=\"blurOut\" mode=\"normal\" />\r\n\t\t</filter>\r\n\t\r\n" +
"\t\t<marker id=\"arrowServiceRequestAction\" viewBox=\"0 0 10 10\" refX=\"10\" refY=\"5\"" +
" \r\n\t\t\tmarkerUnits=\"strokeWidth\" orient=\"auto\" overflow=\"visible\"\r\n\t\t\tmarkerWid" +
"th=\"4\" markerHeight=\"4\" >\r\n\t\t\t<polyline points=\"0,0 10,5 0,10 1,5 0,0 10,5\" cla" +
"ss=\"svg-ServiceRequest-line-arrow-marker\" />\r\n\t\t</marker>\r\n\t\r\n\t\t<marker id=\"ar" +
"rowServiceRequestAction-disabled\" viewBox=\"0 0 10 10\" refX=\"10\" refY=\"5\" \r\n\t\t\tmar" +
"kerUnits=\"strokeWidth\" orient=\"auto\" overflow=\"visible\"\r\n\t\t\tmarkerWidth=\"4\" mar" +
"kerHeight=\"4\" >\r\n\t\t\t<polyline points=\"0,0 10,5 0,10 1,5 0,0 10,5\" class=\"svg-S" +
"erviceRequest-line-arrow-marker disabled\" />\r\n\t\t</marker>\r\n\r\n    </defs>\r\n\r\n  " +
"  <g transform=\"translate(70, 0) scale(0.8)\" class=\"ServiceRequest\">\t\r\n        " +
"<!-- stavy -->\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 3509), Tuple.Create("\"", 3560)
            
            #line 65 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 3517), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.Assigned)
            
            #line default
            #line hidden
, 3517), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"50\" width=\"150\" height=\"50\" rx=\"5\" class=" +
"\"state\"/>\r\n            <text x=\"375\" y=\"80\" class=\"text-state\">");
            
            #line 66 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.Assigned));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\t\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 3788), Tuple.Create("\"", 3877)
, Tuple.Create(Tuple.Create("", 3796), Tuple.Create("WfDisableServiceRequestAssignedState", 3796), true)
            
            #line 68 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 3832), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.Refused)
            
            #line default
            #line hidden
, 3833), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"150\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"375\" y=\"180\" class=\"text-state\">");
            
            #line 69 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.Refused));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 4107), Tuple.Create("\"", 4204)
, Tuple.Create(Tuple.Create("", 4115), Tuple.Create("WfDisableServiceRequestAssignedState", 4115), true)
            
            #line 70 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 4151), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.Finished)
            
            #line default
            #line hidden
, 4152), false));
WriteLiteral(">\r\n            <rect x=\"600\" y=\"150\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"675\" y=\"180\" class=\"text-state\">");
            
            #line 71 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.Finished));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 4442), Tuple.Create("\"", 4533)
, Tuple.Create(Tuple.Create("", 4450), Tuple.Create("WfDisableServiceRequestConfirmedState", 4450), true)
            
            #line 72 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 4487), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.ConfirmedNoAssignedState)
            
            #line default
            #line hidden
, 4488), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"250\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"375\" y=\"280\" class=\"text-state\">");
            
            #line 73 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.ConfirmedNoAssignedState));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 4764), Tuple.Create("\"", 4816)
            
            #line 74 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 4772), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.Postponed)
            
            #line default
            #line hidden
, 4772), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"400\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"375\" y=\"430\" class=\"text-state\">");
            
            #line 75 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.Postponed));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 5046), Tuple.Create("\"", 5099)
            
            #line 76 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 5054), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.ForAccepting)
            
            #line default
            #line hidden
, 5054), false));
WriteLiteral(">\r\n            <rect x=\"0\" y=\"450\" width=\"150\" height=\"50\" rx=\"5\" class=\"s" +
"tate\"/>\r\n            <text x=\"75\" y=\"480\" class=\"text-state\">");
            
            #line 77 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(StringUtils.Truncate(Languages.GetText(TicketStateEnum.ForAccepting), 20, true));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 5403), Tuple.Create("\"", 5494)
, Tuple.Create(Tuple.Create("", 5411), Tuple.Create("WfDisableServiceRequestCompletedState", 5411), true)
            
            #line 78 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 5448), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.FinishedPositively)
            
            #line default
            #line hidden
, 5449), false));
WriteLiteral(">\r\n            <rect x=\"0\" y=\"350\" width=\"150\" height=\"50\" rx=\"5\" class=\"s" +
"tate\"/>\r\n            <text x=\"75\" y=\"380\" class=\"text-state\">");
            
            #line 79 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.FinishedPositively));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 5722), Tuple.Create("\"", 5813)
, Tuple.Create(Tuple.Create("", 5730), Tuple.Create("WfDisableServiceRequestPostponeAction", 5730), true)
            
            #line 80 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 5767), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.AssignedPostponed)
            
            #line default
            #line hidden
, 5768), false));
WriteLiteral(">\r\n            <rect x=\"600\" y=\"385\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"675\" y=\"415\" class=\"text-state\">");
            
            #line 81 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.AssignedPostponed));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 6044), Tuple.Create("\"", 6138)
, Tuple.Create(Tuple.Create("", 6052), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 6052), true)
            
            #line 82 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 6095), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.FinishedNegativelyAsUnrealizable)
            
            #line default
            #line hidden
, 6096), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"500\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"375\" y=\"530\" class=\"text-state\">");
            
            #line 83 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.FinishedNegativelyAsUnrealizable));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 6366), Tuple.Create("\"", 6462)
, Tuple.Create(Tuple.Create("", 6374), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 6374), true)
            
            #line 84 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 6417), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.FinishedNegativelyAsMistake)
            
            #line default
            #line hidden
, 6418), false));
WriteLiteral(">\r\n            <rect x=\"600\" y=\"500\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"675\" y=\"530\" class=\"text-state\">");
            
            #line 85 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.FinishedNegativelyAsMistake));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 6692), Tuple.Create("\"", 6825)
, Tuple.Create(Tuple.Create("", 6700), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 6700), true)
, Tuple.Create(Tuple.Create(" ", 6743), Tuple.Create("WfDisableServiceRequestAcceptedState", 6744), true)
            
            #line 86 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 6780), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.Accepted)
            
            #line default
            #line hidden
, 6781), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"600\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"375\" y=\"630\" class=\"text-state\">");
            
            #line 87 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.Accepted));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 7055), Tuple.Create("\"", 7105)
            
            #line 88 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 7063), Tuple.Create<System.Object, System.Int32>(ADH(TicketStateEnum.FinishedNegativelyAsAllRejected)
            
            #line default
            #line hidden
, 7063), false));
WriteLiteral(">\r\n            <rect x=\"300\" y=\"700\" width=\"150\" height=\"50\" rx=\"5\" class" +
"=\"state\"/>\r\n            <text x=\"375\" y=\"730\" class=\"text-state\">");
            
            #line 89 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketStateEnum.FinishedNegativelyAsAllRejected));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        \r\n        <!-- prechody -->\r\n        <g>\r\n  " +
"          <path d=\"M375,0 V50\" class=\"line-arrow\" />\r\n            <text x=\"3" +
"80\" y=\"25\" class=\"text-line\"></text>\t\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 7514), Tuple.Create("\"", 7601)
, Tuple.Create(Tuple.Create("", 7522), Tuple.Create("WfDisableServiceRequestAssignedState", 7522), true)
            
            #line 93 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 7558), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.ConfirmBySingleAssignedUser)
            
            #line default
            #line hidden
, 7559), false));
WriteLiteral(">\r\n            <path d=\"M375,100 V150\" class=\"line-arrow\" />\r\n            <text x=\"" +
"380\" y=\"125\" class=\"text-line\">");
            
            #line 95 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.ConfirmBySingleAssignedUser));
            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n        <g id=\"actionServiceRequestConfirmAssigning\"");
WriteAttribute("class", Tuple.Create(" class=\"", 7849), Tuple.Create("\"", 7909)
            
            #line 97 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 7857), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.ConfirmByOtherAssignedUsers)
            
            #line default
            #line hidden
, 7857), false));
WriteLiteral(">\r\n            <path d=\"M375,200 V250\" class=\"line-arrow\" />\r\n            <text x" +
"=\"380\" y=\"225\" class=\"text-line\">");
            
            #line 99 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.ConfirmByOtherAssignedUsers));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 8124), Tuple.Create("\"", 8220)
, Tuple.Create(Tuple.Create("", 8132), Tuple.Create("WfDisableServiceRequestAssignedState", 8132), true)
            
            #line 100 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 8168), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.Refuse)
            
            #line default
            #line hidden
, 8169), false));
WriteLiteral(">\r\n            <path d=\"M450,190 H600\" class=\"line-arrow\" />\r\n            <text" +
" x=\"525\" y=\"185\" class=\"text-line-center\">");
            
            #line 102 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.Refuse));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 8441), Tuple.Create("\"", 8533)
, Tuple.Create(Tuple.Create("", 8449), Tuple.Create("WfDisableServiceRequestAssignedState", 8449), true)
            
            #line 103 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 8485), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.Finish)
            
            #line default
            #line hidden
, 8486), false));
WriteLiteral(">\r\n            <path d=\"M600,160 H450\" class=\"line-arrow\" />\r\n            <text" +
" x=\"525\" y=\"155\" class=\"text-line-center\">");
            
            #line 105 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.Finish));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g id=\"actionServiceRequestTakeFromQueue\"");
WriteAttribute("class", Tuple.Create(" class=\"", 8789), Tuple.Create("\"", 8846)
, Tuple.Create(Tuple.Create("", 8797), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.TakeFromQueue)
            
            #line default
            #line hidden
, 8797), false));
WriteLiteral(">\r\n            <path d=\"M300,75 H250 V275 H300\" class=\"line-arrow\"/>\r\n     " +
"       <text x=\"245\" y=\"175\" class=\"text-line-right\">");
            
            #line 108 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                   Write(Languages.GetText(TicketActionEnum.TakeFromQueue));
            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 9073), Tuple.Create("\"", 9173)
, Tuple.Create(Tuple.Create("", 9081), Tuple.Create("WfDisableServiceRequestConfirmedState", 9081), true)
            
            #line 109 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 9118), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.FinishSolutionAndCloseFromSuspended)
            
            #line default
            #line hidden
, 9119), false));
WriteLiteral(">\r\n            <path d=\"M450,275 H790 V340 C795,340 795,350 790,350 V710 H450" +
"\" class=\"line-arrow\" />\r\n            <text x=\"610\" y=\"270\" class=\"text-line-c" +
"enter\">");
            
            #line 111 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.FinishSolutionAndCloseFromSuspended));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 9437), Tuple.Create("\"", 9526)
, Tuple.Create(Tuple.Create("", 9445), Tuple.Create("WfDisableServiceRequestConfirmedState", 9445), true)
            
            #line 112 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 9482), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.PostponeFromAssigning)
            
            #line default
            #line hidden
, 9483), false));
WriteLiteral(">\r\n            <path d=\"M375,300 V400\" class=\"line-arrow\" />\r\n            <text" +
" x=\"380\" y=\"325\" class=\"text-line\">");
            
            #line 114 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.PostponeFromAssigning));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 9732), Tuple.Create("\"", 9783)
, Tuple.Create(Tuple.Create("", 9740), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.Postpone)
            
            #line default
            #line hidden
, 9740), false));
WriteLiteral(">\r\n            <path d=\"M335,450 V475 H150\" class=\"line-arrow\" />\r\n       " +
"     <text x=\"242.5\" y=\"470\" class=\"text-line-center\">");
            
            #line 116 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                         Write(Languages.GetText(TicketActionEnum.Postpone));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 10003), Tuple.Create("\"", 10222)
, Tuple.Create(Tuple.Create("", 10011), Tuple.Create("WfDisableServiceRequestCompletedState", 10011), true)
, Tuple.Create(Tuple.Create(" ", 10048), Tuple.Create("WfDoServiceRequestCompleteActionBySubmittersMessage", 10049), true)
            
            #line 117 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 10100), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.Complete)
            
            #line default
            #line hidden
, 10101), false), Tuple.Create(Tuple.Create(" ", 10145), Tuple.Create<System.Object, System.Int32>(Model.WfDoServiceRequestCompleteActionBySubmittersMessage ? "dashed" : ""
            
            #line default
            #line hidden
, 10146), false));
WriteLiteral(">\r\n            <path d=\"M65,450 V400\" class=\"line-arrow\" />\r\n            <tex" +
"t x=\"60\" y=\"425\" class=\"text-line-right\">");
            
            #line 119 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                     Write(Languages.GetText(TicketActionEnum.Complete));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 10433), Tuple.Create("\"", 10527)
, Tuple.Create(Tuple.Create("", 10441), Tuple.Create("WfDisableServiceRequestCompletedState", 10441), true)
            
            #line 120 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 10478), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.CompletePositively)
            
            #line default
            #line hidden
, 10479), false));
WriteLiteral(">\r\n            <path d=\"M85,400 V450\" class=\"line-arrow\" />\r\n            <tex" +
"t x=\"90\" y=\"425\" class=\"text-line\">");
            
            #line 122 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.CompletePositively));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 10736), Tuple.Create("\"", 10835)
, Tuple.Create(Tuple.Create("", 10744), Tuple.Create("WfDisableServiceRequestCompletedState", 10744), true)
            
            #line 123 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 10781), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.CompletePostpone)
            
            #line default
            #line hidden
, 10782), false));
WriteLiteral(">\r\n            <path d=\"M150,375 H335 V400\" class=\"line-arrow\" />\r\n            <" +
"text x=\"242.5\" y=\"370\" class=\"text-line-center\">");
            
            #line 125 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                           Write(Languages.GetText(TicketActionEnum.CompletePostpone));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 11065), Tuple.Create("\"", 11155)
, Tuple.Create(Tuple.Create("", 11073), Tuple.Create("WfDisableServiceRequestPostponeAction", 11073), true)
            
            #line 126 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 11110), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.PostponeBySubmitter)
            
            #line default
            #line hidden
, 11111), false));
WriteLiteral(">\r\n            <path d=\"M450,425 H600\" class=\"line-arrow\" />\r\n            <text" +
" x=\"525\" y=\"420\" class=\"text-line-center\">");
            
            #line 128 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.PostponeBySubmitter));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 11369), Tuple.Create("\"", 11618)
, Tuple.Create(Tuple.Create("", 11377), Tuple.Create("WfDisableServiceRequestPostponeAction", 11377), true)
, Tuple.Create(Tuple.Create(" ", 11414), Tuple.Create("WfDoServiceRequestCancelPostponementActionBySubmittersMessage", 11415), true)
            
            #line 129 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 11476), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.CancelPostponement)
            
            #line default
            #line hidden
, 11477), false), Tuple.Create(Tuple.Create(" ", 11531), Tuple.Create<System.Object, System.Int32>(Model.WfDoServiceRequestCancelPostponementActionBySubmittersMessage ? "dashed" : ""
            
            #line default
            #line hidden
, 11532), false));
WriteLiteral(">\r\n            <path d=\"M600,395 H470 V410 H450\" class=\"line-arrow\" />\r\n       " +
"     <text x=\"535\" y=\"390\" class=\"text-line-center\">");
            
            #line 131 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.CancelPostponement));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 11852), Tuple.Create("\"", 11954)
, Tuple.Create(Tuple.Create("", 11860), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 11860), true)
            
            #line 132 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 11903), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.FinishSolution)
            
            #line default
            #line hidden
, 11904), false));
WriteLiteral(">\r\n            <path d=\"M375,450 V500\" class=\"line-arrow\" />\r\n            <text " +
"x=\"380\" y=\"475\" class=\"text-line\">");
            
            #line 134 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.FinishSolution));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 12167), Tuple.Create("\"", 12269)
, Tuple.Create(Tuple.Create("", 12175), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 12175), true)
            
            #line 135 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 12218), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.FinishSolutionNegatively)
            
            #line default
            #line hidden
, 12219), false));
WriteLiteral(">\r\n            <path d=\"M450,525 H600\" class=\"line-arrow\" />\r\n            <text" +
" x=\"525\" y=\"520\" class=\"text-line-center\">");
            
            #line 137 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.FinishSolutionNegatively));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 12489), Tuple.Create("\"", 12589)
, Tuple.Create(Tuple.Create("", 12497), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 12497), true)
            
            #line 138 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 12540), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.FinishSolutionNegativelyRequestSubmitter)
            
            #line default
            #line hidden
, 12541), false));
WriteLiteral(">\r\n            <path d=\"M750,525 H770 V365 H415 V400\" class=\"line-arrow\" />\r\n    " +
"        <text x=\"592.5\" y=\"360\" class=\"text-line-center\">");
            
            #line 140 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.FinishSolutionNegativelyRequestSubmitter));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 12824), Tuple.Create("\"", 12932)
, Tuple.Create(Tuple.Create("", 12832), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 12832), true)
            
            #line 141 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 12875), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.Rejecting)
            
            #line default
            #line hidden
, 12876), false));
WriteLiteral(">\r\n            <path d=\"M450,510 H470 V440 H450\" class=\"line-arrow\" />\r\n      " +
"      <text x=\"475\" y=\"475\" class=\"text-line\">");
            
            #line 143 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                             Write(Languages.GetText(TicketActionEnum.Rejecting));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 13161), Tuple.Create("\"", 13300)
, Tuple.Create(Tuple.Create("", 13169), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 13169), true)
, Tuple.Create(Tuple.Create(" ", 13212), Tuple.Create("WfDisableServiceRequestAcceptedState", 13213), true)
            
            #line 144 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 13249), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.Accept)
            
            #line default
            #line hidden
, 13250), false));
WriteLiteral(">\r\n            <path d=\"M375,550 V600\" class=\"line-arrow\" />\r\n            <text " +
"x=\"380\" y=\"575\" class=\"text-line\">");
            
            #line 146 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.Accept));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 13513), Tuple.Create("\"", 13643)
, Tuple.Create(Tuple.Create("", 13521), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 13521), true)
, Tuple.Create(Tuple.Create(" ", 13564), Tuple.Create("WfDisableServiceRequestAcceptedState", 13565), true)
            
            #line 147 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 13601), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.AcceptNegatively)
            
            #line default
            #line hidden
, 13602), false));
WriteLiteral(">\r\n            <path d=\"M375,650 V700\" class=\"line-arrow\" />\r\n            <text " +
"x=\"380\" y=\"675\" class=\"text-line\">");
            
            #line 149 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.AcceptNegatively));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 13847), Tuple.Create("\"", 13913)
            
            #line 150 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 13855), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.ConfirmBySubmitter)
            
            #line default
            #line hidden
, 13855), false));
WriteLiteral(">\r\n            <path d=\"M355,450 V487.5 H250 V725 H300\" class=\"line-arrow\" />\r\n    " +
"        <text x=\"245\" y=\"576.25\" class=\"text-line-right\">");
            
            #line 152 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                        Write(Languages.GetText(TicketActionEnum.ConfirmBySubmitter));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 14160), Tuple.Create("\"", 14224)
            
            #line 153 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 14168), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.TakeFromAcceptingQueue)
            
            #line default
            #line hidden
, 14168), false));
WriteLiteral(">\r\n            <path d=\"M810,345 H395 V400\" class=\"line-arrow\" />\r\n            ");
WriteLiteral("\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 14459), Tuple.Create("\"", 14524)
            
            #line 156 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 14467), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.TransferWithoutState)
            
            #line default
            #line hidden
, 14467), false));
WriteLiteral(">\r\n            <path d=\"M450,740 H810 V75 H450\" class=\"line-arrow\" />\r\n            <t" +
"ext x=\"630\" y=\"735\" class=\"text-line-center\">");
            
            #line 158 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                          Write(Languages.GetText(TicketActionEnum.TransferWithoutState));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n        <g");
WriteAttribute("class", Tuple.Create(" class=\"", 14760), Tuple.Create("\"", 14875)
, Tuple.Create(Tuple.Create("", 14768), Tuple.Create("WfDisableServiceRequestFinishSolutionAction", 14768), true)
            
            #line 159 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create(" ", 14811), Tuple.Create<System.Object, System.Int32>(DH(TicketActionEnum.FinishSolutionByApprovingCoworker)
            
            #line default
            #line hidden
, 14812), false));
WriteLiteral(">\r\n            <path d=\"M75,500 V525 H245 C245,520 255,520 255,525 H300\" class=\"l" +
"ine-arrow\" />\r\n            <text x=\"187.5\" y=\"520\" class=\"text-line-center\">");
            
            #line 161 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                            Write(Languages.GetText(TicketActionEnum.FinishSolutionByApprovingCoworker));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n\r\n        <!-- alternatives -->\r\n        <g");
WriteLiteral(" id=\"actionServiceRequestConfirmAssigningNoAssignedState\"");
WriteAttribute("class", Tuple.Create(" class=\"", 15234), Tuple.Create("\"", 15351)
, Tuple.Create(Tuple.Create("", 15242), Tuple.Create<System.Object, System.Int32>((Model.WfDisableServiceRequestAssignedState && !Model.WfDisableServiceRequestConfirmedState) ? "" : "hidden"
            
            #line default
            #line hidden
, 15242), false));
WriteLiteral(">\r\n            <path d=\"M375,100 V250\" class=\"line-arrow\" />\r\n            <text x" +
"=\"380\" y=\"175\" class=\"text-line\">");
            
            #line 165 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.ConfirmBySingleAssignedUser));
            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n\r\n        <g");
WriteLiteral(" id=\"actionServiceRequestConfirmAssigningNoConfirmedState\"");
WriteAttribute("class", Tuple.Create(" class=\"", 15617), Tuple.Create("\"", 15734)
, Tuple.Create(Tuple.Create("", 15625), Tuple.Create<System.Object, System.Int32>((!Model.WfDisableServiceRequestAssignedState && Model.WfDisableServiceRequestConfirmedState) ? "" : "hidden"
            
            #line default
            #line hidden
, 15625), false));
WriteLiteral(">\r\n            <path d=\"M375,200 V400\" class=\"line-arrow\" />\r\n            <text x" +
"=\"380\" y=\"275\" class=\"text-line\">");
            
            #line 169 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.ConfirmByOtherAssignedUsers));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n                \r\n        <g");
WriteLiteral(" id=\"actionServiceRequestFinishSolutionAndCloseFromSuspendedNoConfirmedSt" +
"ate\"");
WriteAttribute("class", Tuple.Create(" class=\"", 16044), Tuple.Create("\"", 16120)
            
            #line 172 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 16052), Tuple.Create<System.Object, System.Int32>(Model.WfDisableServiceRequestFinishSolutionAction ? "" : "hidden"
            
            #line default
            #line hidden
, 16052), false));
WriteLiteral(">\r\n            <path d=\"M75,500 V525 H250\" class=\"line\" />\r\n        </g>\r\n\r\n        <g" +
" id=\"actionServiceRequestConfirmAssigningNoAssignedStateNoConfirmedState\"");
WriteAttribute("class", Tuple.Create(" class=\"", 16280), Tuple.Create("\"", 16396)
, Tuple.Create(Tuple.Create("", 16288), Tuple.Create<System.Object, System.Int32>((Model.WfDisableServiceRequestAssignedState && Model.WfDisableServiceRequestConfirmedState) ? "" : "hidden"
            
            #line default
            #line hidden
, 16288), false));
WriteLiteral(">\r\n            <path d=\"M375,100 V400\" class=\"line-arrow\" />\r\n            <text x" +
"=\"380\" y=\"225\" class=\"text-line\">");
            
            #line 176 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.ConfirmBySingleAssignedUser));
            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n\r\n        <g");
WriteLiteral(" id=\"actionServiceRequestTakeFromQueueNoConfirmedState\"");
WriteAttribute("class", Tuple.Create(" class=\"", 16659), Tuple.Create("\"", 16793)
            
            #line 179 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 16667), Tuple.Create<System.Object, System.Int32>((DH(TicketActionEnum.PostponeFromAssigning) == "hidden" && !Model.WfDisableServiceRequestTakeFromQueueAction) ? "" : "hidden"
            
            #line default
            #line hidden
, 16667), false));
WriteLiteral(">\r\n            <path d=\"M300,75 H250 V275 H355 V400\" class=\"line-arrow\" /> \r\n   " +
"         <text x=\"245\" y=\"175\" class=\"text-line-right\">");
            
            #line 181 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                   Write(Languages.GetText(TicketActionEnum.TakeFromQueue));
            
            #line default
            #line hidden
WriteLiteral("</text>\t\r\n        </g>\r\n\r\n        <g");
WriteLiteral(" id=\"actionServiceRequestComplete\"");
WriteAttribute("class", Tuple.Create(" class=\"", 17063), Tuple.Create("\"", 17262)
, Tuple.Create(Tuple.Create("", 17071), Tuple.Create("WfDoServiceRequestCompleteActionBySubmittersMessage", 17071), true)
, Tuple.Create(Tuple.Create(" ", 17122), Tuple.Create<System.Object, System.Int32>(Model.WfDisableServiceRequestCompletedState ? "" : "hidden"
            
            #line default
            #line hidden
, 17123), false), Tuple.Create(Tuple.Create(" ", 17185), Tuple.Create<System.Object, System.Int32>(Model.WfDoServiceRequestCompleteActionBySubmittersMessage ? "dashed" : ""
            
            #line default
            #line hidden
, 17186), false));
WriteLiteral(">\r\n            <path d=\"M75,450 V375 H335 V400\" class=\"line-arrow\" />\r\n           " +
" <text x=\"205\" y=\"370\" class=\"text-line-center\">");
            
            #line 184 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                         Write(Languages.GetText(TicketActionEnum.Complete));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n    \r\n        <g");
WriteLiteral(" id=\"actionServiceRequestConfirmAssigningNoAcceptedState\"");
WriteAttribute("class", Tuple.Create(" class=\"", 17548), Tuple.Create("\"", 17671)
            
            #line 187 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
, Tuple.Create(Tuple.Create("", 17556), Tuple.Create<System.Object, System.Int32>((Model.WfDisableServiceRequestAcceptedState && !Model.WfDisableServiceRequestFinishSolutionAction) ? "" : "hidden"
            
            #line default
            #line hidden
, 17556), false));
WriteLiteral(">\r\n            <path d=\"M375,550 V700\" class=\"line-arrow\" />\r\n            <text " +
"x=\"380\" y=\"625\" class=\"text-line\">");
            
            #line 189 "c:\Projects\Requestor\Source\Requestor\RequestorWebMVC\Views\Shared\_WorkflowServiceRequest.cshtml"
                                Write(Languages.GetText(TicketActionEnum.Accept));
            
            #line default
            #line hidden
WriteLiteral("</text>\r\n        </g>\r\n    </g>\r\n</svg>\r\n\r\n\r\n");
        }
    }
}
#pragma warning restore 1591
