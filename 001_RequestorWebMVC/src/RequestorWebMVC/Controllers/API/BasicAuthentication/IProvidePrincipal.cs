/*
 * One contract that builds an IPrincipal from the user name and password held in a
 * NetworkCredential.
 */
using System.Security.Principal;

namespace RequestorWebMVC.Controllers.API.BasicAuthentication
{
    public interface IProvidePrincipal
    {
        IPrincipal CreatePrincipal(System.Net.NetworkCredential nc);
    }
}
