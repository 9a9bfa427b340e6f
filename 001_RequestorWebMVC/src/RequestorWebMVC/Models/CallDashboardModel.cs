using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
	/// <summary>
	/// The call dashboard: its boxes with their places in the layout.
	/// </summary>
	public class CallDashboardModel
	{
		public List<CallDashboardItemModel> Items { get; set; }
	}
}
