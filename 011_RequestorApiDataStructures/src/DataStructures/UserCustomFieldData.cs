/*
 * Holds one user custom field value in separate nullable slots for date, decimal, integer, text
 * and checkbox, plus an optional selected item.
 */
using Requestor.Domain.Model.Enumerations;
using System;

namespace RequestorApiDataStructures.DataStructures
{
	public class UserCustomFieldData
	{
		public int CustomFieldId { get; set; }
		public DateTime? DateValue { get; set; }
		public double? DoubleValue { get; set; }
		public long? LongValue { get; set; }
		public string TextBoxValue { get; set; }
		public bool? CheckBoxValue { get; set; }
		public UserCustomFieldItemData FieldItem { get; set; }
	}
}
