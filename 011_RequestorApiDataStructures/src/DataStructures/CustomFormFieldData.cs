/*
 * Carries one custom form field's value for data contract serialization with an empty XML
 * namespace. The value slots are nullable, one per kind: text, decimal, integer, checkbox, date
 * and selected item. Members marked EmitDefaultValue false are left out of the output while null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.DataStructures
{
	[DataContract(Namespace = "")]
	public class CustomFormFieldData
	{
		/// <summary>
		/// Always written, even when 0, because this member has no EmitDefaultValue setting.
		/// </summary>
		[DataMember]
		public int CustomFormFieldId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string TextBoxValue { get; set; }
		/// <summary>
		/// Only null is the default of a nullable, so a value of 0 or false is still written.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public double? DecimalValue { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public long? IntegerValue { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public bool? CheckBoxValue { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public DateTime? DateValue { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public int? SelectedCustomFormFieldItemId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string SelectedCustomFormFieldItemTitle { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public List<CustomFormFieldItemData> CustomFormFieldItems { get; set; }
	}
}
