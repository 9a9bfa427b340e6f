/*
 * Links to another ticket by its id and a relation type.
 */
using Requestor.Domain.Enumerations;

namespace RequestorApiDataStructures.DataStructures
{
	public class TicketRelationData
	{
		public int TicketId { get; set; }
		public TicketRelationDataTypeEnum RelationType { get; set; }
	}
}
