/*
 * Wraps a Product entity with user and customer counts, an active flag and separate display fields
 * such as id, name, code, color, icon and image flag.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class ProductWithCount
    {
        public Product Product { get; set; }

        public int NumberOfUsers { get; set; }

        public int NumberOfCustomers { get; set; }

        public bool IsActive { get; set; }

        public bool HasImage { get; set; }
        public string FontIcon { get; set; }
        public string Color { get; set; }
        public string Code { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
