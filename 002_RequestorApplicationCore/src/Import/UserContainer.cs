/*
 * Plain holder for a user's email, user name and password.
 */
namespace Requestor.Application.Core.Import
{
    public class UserContainer
    {
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
