/*
 * A price in one currency tied to a customer group, a customer, or neither, since both ids are
 * nullable.
 */
using Requestor.Domain.Model.Enumerations;

namespace RequestorApiDataStructures.DataStructures
{
	public class SpecificPriceData
	{
		public int Id { get; set; }
		public CurrencyEnum Currency { get; set; }
		public int? CustomerGroupId { get; set; }
		public int? CustomerId { get; set; }
		public double Price { get; set; }
	}
}
