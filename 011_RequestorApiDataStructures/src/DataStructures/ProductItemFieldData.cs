/*
 * Holds one product field value in nullable typed slots for string, long, bool, date and double,
 * plus an optional selected item.
 */
using System;

namespace RequestorApiDataStructures.DataStructures
{
	public class ProductItemFieldData
	{
		public int ProductFieldId { get; set; }
		public string StringValue { get; set; }
		public long? LongValue { get; set; }
		public bool? BoolValue { get; set; }
		public DateTime? DateValue { get; set; }
		public ProductItemFieldItemData SelectedItem { get; set; }
		public double? DoubleValue { get; set; }
	}
}
