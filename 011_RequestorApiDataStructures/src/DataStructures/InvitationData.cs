/*
 * Records an invitation between two users, each given by provider key and full name, plus its UTC
 * creation time.
 */
using System;

namespace RequestorApiDataStructures.DataStructures
{
	public class InvitationData
	{
		public string InitiatorUserProviderKey { get; set; }
		public string InitiatorFullName { get; set; }
		public string InvitedUserProviderKey { get; set; }
		public string InvitedFullName { get; set; }
		public DateTime CreatedUtc { get; set; }
	}
}
