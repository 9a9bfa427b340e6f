// Stand-in for Microsoft.AspNet.Identity.Owin: the options handed to a factory that makes one
// identity object (a manager) for each OWIN request; the program's factories read none of them.
namespace Microsoft.AspNet.Identity.Owin
{
    public class IdentityFactoryOptions<T>
    {
    }
}
