/*
 * Names one customer linked to a user by its id and name.
 */
namespace RequestorApiDataStructures.DataStructures
{
	public class UserCustomerData
	{
		public int Id { get; set; }
		public string Name { get; set; }
	}
}
