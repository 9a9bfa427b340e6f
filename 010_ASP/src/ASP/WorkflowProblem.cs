/*
 * Renders the problem-ticket workflow as an inline SVG state diagram inside an MVC view page.
 * Execute writes a fixed style block and SVG definitions, then draws nine state boxes through
 * WriteState and the arrows between them through WriteTransition, then closes the markup.
 * WriteState asks Active whether its state matches the model's ActiveTicketState, so only a
 * matching box is highlighted. Labels come from Languages.GetText, so the text follows
 * localization while all geometry stays hard-coded. The literal calls must stay in this order
 * because they open the group that the helpers write into and close it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Tickets;
using RequestorWebMVC.Models;
using Requestor.Application.Core.Localization;

public class WorkflowProblem : System.Web.Mvc.WebViewPage<WorkflowProblemModel>
{
    public string Active(Requestor.Domain.Model.Enumerations.TicketStateEnum state)
    {
        // Returning null rather than an empty string lets WriteState skip the class attribute
        // entirely; when ActiveTicketState has no value, every state gets null and no box is
        // highlighted.
        return Model.ActiveTicketState.HasValue && state == Model.ActiveTicketState.GetValueOrDefault() ? "active" : null;
    }

    public override void Execute()
    {
        // The selectors are scoped under svg .Problem and match the class names the helpers emit
        // (state, text-state, line-arrow, the text-line variants and active), so renaming a class
        // here or in a helper breaks the match.
        WriteLiteral("\r\n<style type=\"text/css\">\r\n"
            + "\tsvg .Problem .state { stroke: #B461C8; stroke-width: 2; fill: url(#gradProblemState); filter: url(#shadProblemState); }\r\n"
            + "\tsvg .Problem g.active .state { stroke-width: 5; fill: url(#gradProblemStateActive); }\r\n"
            + "    svg .Problem g.disabled .state { stroke: none; fill: #cccccc; }\r\n"
            + "    svg .Problem g.hidden .state { display: none; }\r\n"
            + "\tsvg .Problem .text-state { fill: black; font-family: Arial; font-size:0.9em; text-anchor: middle; }\r\n"
            + "    svg .Problem g.active .text-state { font-weight: normal; }\r\n"
            + "\tsvg .Problem g.disabled .text-state { fill: gray; }\r\n"
            + "    svg .Problem g.hidden .text-state { display: none; }\r\n"
            + "\tsvg .Problem .text-line { fill: black; font-family: Arial; font-size:0.7em; }\r\n"
            + "\tsvg .Problem .text-line-right { fill: black; font-family: Arial; font-size:0.7em; text-anchor: end;}\r\n"
            + "\tsvg .Problem .text-line-center { fill: black; font-family: Arial; font-size:0.7em; text-anchor: middle;}\r\n"
            + "\tsvg .Problem g.disabled .text-line, g.disabled .text-line-right, g.disabled .text-line-center { fill: silver; }\r\n"
            + "\tsvg .Problem .line-arrow { marker-end: url(#arrowProblemAction); stroke: #B461C8; stroke-width:2.5; fill: none; }\r\n"
            + "\t.svg-problem-line-arrow-marker { fill: #B461C8; }\r\n"
            + "    svg .Problem g.disabled .line-arrow { marker-end: url(#arrowProblemAction-disabled); stroke: silver; } \r\n"
            + "    .svg-problem-line-arrow-marker.disabled { fill: silver; }\r\n"
            + "</style>\r\n\r\n");

        // The group is scaled by 0.8, so drawing coordinates must stay within 780 by 640 to fit
        // the 624 by 512 viewBox; for example, the Closed box ends at y 580 + 50 = 630, which
        // becomes 504, and the rightmost path point 770 becomes 616.
        WriteLiteral("<svg xmlns=\"http://www.w3.org/2000/svg\" version=\"1.1\" width=\"624\" height=\"512\" viewBox=\"0 0 624 512\">\r\n"
            + "\t<defs>\r\n"
            + "\t\t<linearGradient id=\"gradProblemState\" x1=\"0%\" y1=\"0%\" x2=\"100%\" y2=\"0%\">\r\n"
            + "\t\t  <stop offset=\"0%\" style=\"stop-color:white;stop-opacity:1;\" />\r\n"
            + "\t\t  <stop offset=\"100%\" style=\"stop-color:#D4A5E0;stop-opacity:1;\" />\r\n"
            + "\t\t</linearGradient>\r\n\t\t\r\n"
            + "\t\t<linearGradient id=\"gradProblemStateActive\" x1=\"0%\" y1=\"0%\" x2=\"100%\" y2=\"0%\">\r\n"
            + "\t\t  <stop offset=\"0%\" style=\"stop-color:white;stop-opacity:1;\" />\r\n"
            + "\t\t  <stop offset=\"100%\" style=\"stop-color:#F4F946;stop-opacity:1;\" />\r\n"
            + "\t\t</linearGradient>\r\n\r\n"
            + "        <filter id=\"shadProblemState\" width=\"200%\" height=\"200%\">\r\n"
            + "\t\t  <feGaussianBlur result=\"blurOut\" in=\"SourceAlpha\" stdDeviation=\"3\" />\r\n"
            + "\t\t  <feOffset result=\"offsetblur\" dx=\"10\" dy=\"10\" />\r\n"
            + "\t\t  <feBlend in=\"SourceGraphic\" in2=\"blurOut\" mode=\"normal\" />\r\n"
            + "\t\t</filter>\r\n\t\r\n"
            + "\t\t<marker id=\"arrowProblemAction\" viewBox=\"0 0 10 10\" refX=\"10\" refY=\"5\" \r\n"
            + "\t\t\tmarkerUnits=\"strokeWidth\" orient=\"auto\" overflow=\"visible\"\r\n"
            + "\t\t\tmarkerWidth=\"4\" markerHeight=\"4\" >\r\n"
            + "\t\t\t<polyline points=\"0,0 10,5 0,10 1,5 0,0 10,5\" class=\"svg-problem-line-arrow-marker\" />\r\n"
            + "\t\t</marker>\r\n\t\r\n"
            + "\t\t<marker id=\"arrowProblemAction-disabled\" viewBox=\"0 0 10 10\" refX=\"10\" refY=\"5\" \r\n"
            + "\t\t\tmarkerUnits=\"strokeWidth\" orient=\"auto\" overflow=\"visible\"\r\n"
            + "\t\t\tmarkerWidth=\"4\" markerHeight=\"4\" >\r\n"
            + "\t\t\t<polyline points=\"0,0 10,5 0,10 1,5 0,0 10,5\" class=\"svg-problem-line-arrow-marker disabled\" />\r\n"
            + "\t\t</marker>\r\n\r\n"
            + "    </defs>\r\n\r\n"
            + "    <g transform=\"translate(0, 0) scale(0.8)\" class=\"Problem\">\t\r\n"
            + "        <!-- stavy -->");

        // states
        WriteState(TicketStateEnum.ProblemNew, 300, 50);
        // The main flow runs down the column at x 300 and side states sit at x 600; the transition
        // paths below assume these positions and the 150 by 50 box size.
        WriteState(TicketStateEnum.ProblemAccepted, 300, 150);
        WriteState(TicketStateEnum.ProblemInvestigation, 300, 280);
        WriteState(TicketStateEnum.ProblemSuspended, 600, 280);
        WriteState(TicketStateEnum.ProblemKnownError, 300, 380);
        WriteState(TicketStateEnum.ProblemWorkaround, 600, 380);
        WriteState(TicketStateEnum.ProblemSolved, 300, 480);
        WriteState(TicketStateEnum.ProblemSolutionRejected, 600, 480);
        WriteState(TicketStateEnum.ProblemClosed, 300, 580);

        WriteLiteral("\r\n\r\n        <!-- prechody -->");

        // transitions
        WriteTransition("M375,0 V50", "380", "25", "text-line", null);
        // Paths are SVG path data in the unscaled space; M375,100 V150 runs from the bottom of New
        // (50 + 50) to the top of Accepted at the box centre 300 + 75, and the label at x 380 sits
        // just right of the line.
        WriteTransition("M375,100 V150", "380", "125", "text-line", TicketActionEnum.ProblemAccept);
        WriteTransition("M375,200 V280", "380", "225", "text-line", TicketActionEnum.ProblemStartInvestigation);
        WriteTransition("M450,320 H600", "525", "315", "text-line-center", TicketActionEnum.ProblemSuspend);
        WriteTransition("M600,290 H450", "525", "285", "text-line-center", TicketActionEnum.ProblemResume);
        WriteTransition("M375,330 V380", "380", "355", "text-line", TicketActionEnum.ProblemIdentifyKnownError);
        WriteTransition("M450,405 H600", "525", "400", "text-line-center", TicketActionEnum.ProblemProposeWorkaround);
        // Leaves the right edge of Workaround at 600 + 150 = 750, climbs to y 255 and drops into
        // the top of Investigation at 280, routing around the Suspended box.
        WriteTransition("M750,405 H770 V255 H415 V280", "592.5", "250", "text-line-center", TicketActionEnum.ProblemReinvestigate);
        WriteTransition("M375,430 V480", "380", "455", "text-line", TicketActionEnum.ProblemSolve);
        WriteTransition("M450,505 H600", "525", "500", "text-line-center", TicketActionEnum.ProblemSolve);
        WriteTransition("M375,530 V580", "380", "555", "text-line", TicketActionEnum.ProblemClose);
        WriteTransition("M675,530 V605 H450", "562.5", "600", "text-line-center", TicketActionEnum.ProblemCloseRejected);
        // Both loops return along the left side at x 180 and x 150 so they do not cross; the label
        // y values 447.5 and 347.5 are the midpoints of their vertical runs.
        WriteTransition("M300,590 H180 V305 H300", "185", "447.5", "text-line", TicketActionEnum.ProblemReopen);
        WriteTransition("M300,620 H150 V75 H300", "145", "347.5", "text-line-right", TicketActionEnum.ProblemRestart);

        // Closes the group and the svg element opened by the second literal in this method.
        WriteLiteral("\r\n    </g>\r\n\r\n</svg>\r\n\r\n\r\n");
        WriteLiteral("\r\n");
    }

    private void WriteState(TicketStateEnum state, int x, int y)
    {
        // The text centre is derived from the box: for (300, 50) the rect starts at 300,50 and the
        // label is placed at 375,80, centred by the middle text-anchor in the style block.
        WriteLiteral("\r\n        <g");
        string css = Active(state);
        if (css != null)
            WriteLiteral(" class=\"" + css + "\"");
        WriteLiteral(">\r\n            <rect x=\"" + x + "\" y=\"" + y + "\" width=\"150\" height=\"50\" rx=\"5\" class=\"state\"/>\r\n"
            + "            <text x=\"" + (x + 75) + "\" y=\"" + (y + 30) + "\" class=\"text-state\">");
        // Write, unlike WriteLiteral, HTML-encodes its argument, so localized labels cannot break
        // the markup.
        Write(Languages.GetText(state));
        WriteLiteral("</text>\r\n        </g>");
    }

    /// <summary>
    /// Label coordinates are taken as strings so fractional positions such as 592.5 pass through
    /// without number formatting.
    /// </summary>
    private void WriteTransition(string path, string x, string y, string textClass, Enum action)
    {
        WriteLiteral("\r\n        <g>\r\n            <path d=\"" + path + "\" class=\"line-arrow\" />\r\n"
            + "            <text x=\"" + x + "\" y=\"" + y + "\" class=\"" + textClass + "\">");
        // A null action leaves an empty text element, which is how the unlabeled entry arrow into
        // New is drawn.
        if (action != null)
            Write(Languages.GetText(action));
        WriteLiteral("</text>\r\n        </g>");
    }
}
