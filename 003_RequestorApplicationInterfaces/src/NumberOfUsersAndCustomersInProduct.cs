/*
 * Report rows of user and customer counts, one class per product and one per product category.
 */
namespace Requestor.Application.Interfaces
{
    public class NumberOfUsersAndCustomersInProductRow
    {
        public string ProductName { get; set; }
        public int ProductId { get; set; }
        public int NumberOfUsers { get; set; }
        public int NumberOfCustomers { get; set; }
    }

    public class NumberOfUsersAndCustomersInCategoryRow
    {
        public string ProductCategoryName { get; set; }
        /// <summary>
        /// This id is nullable, so a row can carry no category.
        /// </summary>
        public int? ProductCategoryId { get; set; }
        public int NumberOfUsers { get; set; }
        public int NumberOfCustomers { get; set; }
    }
}
