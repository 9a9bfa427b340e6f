using System.Data.OleDb;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using System.Dynamic;
using System.Net.Http;
using System.Web.UI;
using System.Web.UI.WebControls;

using Newtonsoft.Json;


using DAL = Requestor.Infrastructure.Repository.EF;




using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System.IO.Compression;
using System.Data.Entity;
using System.Security.Cryptography;
using System.Security.Policy;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    public partial class CustomController : Controller
    {
        
        
        
        } // end class
}
