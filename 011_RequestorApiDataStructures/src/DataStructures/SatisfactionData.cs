/*
 * Records a satisfaction survey: whether its email was sent, whether it is completed, the optional
 * completion time, score, text and user key.
 */
using System;

namespace RequestorApiDataStructures.DataStructures
{
	public class SatisfactionData
	{
		public int SatisfactionId { get; set; }
		public DateTime? CompletedUtc { get; set; }
		public bool EmailWasSent { get; set; }
		public bool IsCompleted { get; set; }
		public string Text { get; set; }
		public string UserProviderKey { get; set; }
		public double? Value { get; set; }
	}
}
