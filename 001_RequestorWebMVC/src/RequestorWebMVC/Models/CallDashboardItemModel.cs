using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
	/// <summary>
	/// One box of the call dashboard: which box, its layout column and its place in that column.
	/// </summary>
	public class CallDashboardItemModel
	{
		public CallDashboardItemEnum Item { get; set; }
		public int PositionInLayout { get; set; }
		public int PositionInCell { get; set; }
	}

	/// <summary>
	/// A call dashboard box with the data it shows.
	/// </summary>
	public class CallDashboardItemModel<T> : CallDashboardItemModel
	{
		public T ItemData { get; set; }
	}
}
