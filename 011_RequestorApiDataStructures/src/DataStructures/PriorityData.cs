/*
 * Carries a priority with optional value, urgency and impact ids and names, serialized as a data
 * contract with an empty XML namespace.
 */
using System.Runtime.Serialization;

namespace RequestorApiDataStructures.DataStructures
{
	[DataContract(Namespace = "")]
	public class PriorityData
	{
		/// <summary>
		/// PriorityId is always written, even when 0; every other member is omitted from the output
		/// while it is null.
		/// </summary>
		[DataMember]
		public int PriorityId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public int? PriorityValueId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public int? PriorityUrgencyId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public int? PriorityImpactId { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string PriorityName { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string PriorityUrgencyName { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string PriorityImpactName { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string PriorityValueName { get; set; }
	}
}
