/*
 * Filters a user's history by user name, optional UTC range and activity type, with paging values
 * that stay null unless given.
 */
using Requestor.Domain.Enumerations;
using System;

namespace RequestorApiDataStructures.Posts
{
	public class UserHistoryFilterPost
	{
		public string Username { get; set; }
		public DateTime? FromUtc { get; set; }
		public DateTime? UntilUtc { get; set; }
		public EventTypeEnum? ActivityType { get; set; }
		public int? PageIndex { get; set; }
		public int? PageSize { get; set; }
	}
}
