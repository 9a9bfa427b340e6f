/*
 * ASP.NET Identity types keyed by string: RequestorUserRole adds navigation properties to its role
 * and to the domain User, and RequestorRole uses that user-role type and adds a Description, set
 * together with Name by its two-argument constructor.
 */
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;

namespace Requestor.Application.Security
{
    public class RequestorUserRole : IdentityUserRole<string>
    {
        public RequestorUserRole()
        {

        }

        public virtual RequestorRole Role { get; set; }
        public virtual Domain.Model.Entities.User User { get; set; }
    }

    public class RequestorRole : IdentityRole<string, RequestorUserRole>
    {
        public RequestorRole()
        {

        }

        public RequestorRole(string name, string description)
        {
            this.Name = name;
            this.Description = description;
        }

        public string Description { get; set; }
    }
}
