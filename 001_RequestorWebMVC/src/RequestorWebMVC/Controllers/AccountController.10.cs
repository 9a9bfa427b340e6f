namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {
    }
}
