/*
 * One choice of a custom form field; Title is dropped when null, while the id and CheckBoxValue
 * are always written, even 0 or false.
 */
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.DataStructures
{
	[DataContract(Namespace = "")]
	public class CustomFormFieldItemData
	{
		[DataMember]
		public int CustomFormFieldItemId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string Title { get; set; }
		[DataMember]
		public bool CheckBoxValue { get; set; }
	}
}
