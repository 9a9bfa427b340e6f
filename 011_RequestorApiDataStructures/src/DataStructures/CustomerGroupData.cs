/*
 * Carries a customer group's id, name, color string and description text.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class CustomerGroupData
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Color { get; set; }
		public string Description { get; set; }
	}
}
