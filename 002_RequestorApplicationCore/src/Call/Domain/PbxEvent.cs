/*
 * Carries one PBX event as plain string fields plus an enum for the event name. It has no
 * behavior, so any parsing or validation of these values happens in the code that fills or reads
 * it.
 */
using Requestor.Application.Core.Log;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using System;

namespace Requestor.Application.Core.Call.Domain
{
	public class PbxEvent
	{
		public String UniqueId { get; set; }
		public PbxEventNameType EventName { get; set; }
		public String From { get; set; }
		public String To { get; set; }
		public String Line { get; set; }
		public String Email { get; set; }
		public String Login { get; set; }
		public String Queue { get; set; }
		public String PauseName { get; set; }
		public String Reason { get; set; }
		public String Direction { get; set; }
		public String CustomField { get; set; }
	}
}
