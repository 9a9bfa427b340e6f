/*
 * Admin-only screens for reading and editing the shared FENROMEXConfig.loadedConfig object of a
 * phone switchboard integration. The GET action copies that object's sections into a form model
 * and adds a list of operator users to choose from. Each POST action changes the same object in
 * place and then calls Save on it. The form POST updates one section, chosen by model.Type. The
 * two line actions edit LineHooks, keyed by line, and return the whole line table as a partial.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class PhoneSwitchboardController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Fenromex()
        {
            var model = new FenromexModel();

            // API and WebHook may be null, so the null-conditional leaves these model fields null
            // instead of throwing; LineHooks is used directly and must be present.
            model.URI = FENROMEXConfig.loadedConfig.API?.URI;
            model.Key = FENROMEXConfig.loadedConfig.API?.Key;
            model.Secret = FENROMEXConfig.loadedConfig.API?.Secret;
            model.WebHookName = FENROMEXConfig.loadedConfig.WebHook?.Name;
            model.WebHookPassword = FENROMEXConfig.loadedConfig.WebHook?.Password;

            model.Lines = FENROMEXConfig.loadedConfig.LineHooks.Select(sl => new FenromexLineModel()
            {
                Line = sl.Key,
                AgentId = sl.Value.AgentId,
                UserProviderKey = sl.Value.UserProviderKey
            }).ToList();

            // Only cached users with IsOperator set are offered, shown by full name with
            // UserProviderKey as the value, the same key a line stores.
            model.Operators = MembershipR.GetAllCachedUsers().Where(wh => wh.IsOperator).Select(sl => new SelectListItem() { Text = sl.FullName, Value = sl.UserProviderKey }).ToList();

            model.EnableDownloadRecords = FENROMEXConfig.loadedConfig.EnableDownloadRecords;

            return View(model);
        }

        [HttpPost]
        public ActionResult Fenromex(FenromexModel model)
        {
            // Only the section named by Type is written; any other value changes nothing, yet Save
            // still runs. For example, "Settings" copies only EnableDownloadRecords.
            if (model.Type == "API")
            {
                // Creates the section on its first save so the assignments below have an object to
                // write into.
                if (FENROMEXConfig.loadedConfig.API == null)
                {
                    FENROMEXConfig.loadedConfig.API = new FENROMEXConfig.MELBELIA_API();
                }

                FENROMEXConfig.loadedConfig.API.URI = model.URI;
                FENROMEXConfig.loadedConfig.API.Key = model.Key;
                FENROMEXConfig.loadedConfig.API.Secret = model.Secret;
            }
            else if (model.Type == "WebHook")
            {
                if (FENROMEXConfig.loadedConfig.WebHook == null)
                {
                    FENROMEXConfig.loadedConfig.WebHook = new FENROMEXConfig.MELBELIA_WebHook();
                }

                FENROMEXConfig.loadedConfig.WebHook.Name = model.WebHookName;
                FENROMEXConfig.loadedConfig.WebHook.Password = model.WebHookPassword;
            }
            else if (model.Type == "Settings")
            {
                FENROMEXConfig.loadedConfig.EnableDownloadRecords = model.EnableDownloadRecords;
            }

            FENROMEXConfig.loadedConfig.Save();

            // Sends the browser back to the GET action, so the form is rebuilt from the saved
            // config.
            return Redirect("Fenromex");
        }

        [HttpPost]
        public PartialViewResult AddOrEditLine(string line, string agentId, string userProviderKey)
        {
            // An existing line's hook is replaced as a whole; an unknown line is added with a new
            // hook.
            if (FENROMEXConfig.loadedConfig.LineHooks.ContainsKey(line))
            {
                FENROMEXConfig.loadedConfig.LineHooks[line] = new FENROMEXConfig.UserHook() { AgentId = agentId, UserProviderKey = userProviderKey };
            }
            else
            {
                FENROMEXConfig.loadedConfig.LineHooks.Add(line, new FENROMEXConfig.UserHook() { AgentId = agentId, UserProviderKey = userProviderKey });
            }

            FENROMEXConfig.loadedConfig.Save();

            // Rebuilds the full table rather than one row, so the page can replace the whole
            // partial.
            return PartialView("_FenromexLineTable", FENROMEXConfig.loadedConfig.LineHooks.Select(sl => new FenromexLineModel()
            {
                Line = sl.Key,
                AgentId = sl.Value.AgentId,
                UserProviderKey = sl.Value.UserProviderKey
            }).ToList());
        }

        [HttpPost]
        public PartialViewResult DeleteLine(string line)
        {
            FENROMEXConfig.loadedConfig.LineHooks.Remove(line);

            // Save runs after the removal whether or not the line existed.
            FENROMEXConfig.loadedConfig.Save();

            return PartialView("_FenromexLineTable", FENROMEXConfig.loadedConfig.LineHooks.Select(sl => new FenromexLineModel()
            {
                Line = sl.Key,
                AgentId = sl.Value.AgentId,
                UserProviderKey = sl.Value.UserProviderKey
            }).ToList());
        }
    }
}
