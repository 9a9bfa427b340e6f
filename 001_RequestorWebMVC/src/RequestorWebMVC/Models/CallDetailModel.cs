using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
	/// <summary>
	/// Detail of one call session (CallController.CallSession) with its field values, categories,
	/// the linked user and the users that match the caller's number.
	/// </summary>
	public class CallDetailModel
	{
		public string CallSessionId { get; set; }
		public CallSession CallSession { get; set; }
		public List<CallFieldDataModel> CallFields { get; set; }
		public List<CallCategoryModel> Categories { get; set; }
		public MembershipUserR LoggedUser { get; set; }

		/// <summary>
		/// User linked to the call, or null.
		/// </summary>
		public MembershipUserR User { get; set; }

		/// <summary>
		/// Users found by the caller's number while the call has no user.
		/// </summary>
		public List<MembershipUserR> PotentialUsers { get; set; }
	}
}
