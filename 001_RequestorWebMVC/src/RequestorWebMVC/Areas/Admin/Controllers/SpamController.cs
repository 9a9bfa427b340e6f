/*
 * Shows and edits the spam settings held in the shared RequestorConfig.loadedConfig object. The
 * GET action copies SpamAction and DeleteSpamAfterDays into a SpamModel for the form. The POST
 * action validates the day count, writes both values back to that same object and saves it.
 */
using Requestor.Application.Core.Config;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Web.Mvc;


namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SpamController : Controller
    {
        public ActionResult Index()
        {
            return View(new SpamModel
            {
                SpamAction = RequestorConfig.loadedConfig.Spam.SpamAction,
                DeleteSpamAfterDays = RequestorConfig.loadedConfig.Spam.DeleteSpamAfterDays
            });
        }

        [HttpPost]
        public ActionResult Index(SpamModel model)
        {
            // A null day count skips both range checks and is saved as null.
            if (model.DeleteSpamAfterDays.HasValue)
            {
                // A value of 1 passes this check, so the accepted range starts at 1.
                if (model.DeleteSpamAfterDays.Value < 1)
                {
                    ModelState.AddModelError(nameof(model.DeleteSpamAfterDays), ControllerResources.Admin.SpamController.TheNumberOfDaysMustBeBiggerThanOne);
                }
                if (model.DeleteSpamAfterDays.Value > Int32.MaxValue)
                {
                    ModelState.AddModelError(nameof(model.DeleteSpamAfterDays), string.Format(ControllerResources.Admin.SpamController.TheNumberOfDaysMustBeLowerThan, Int32.MaxValue));
                }
            }

            // IsValid also reflects model-binding errors, not just the two checks above.
            if (ModelState.IsValid)
            {
                // Both values are assigned before Save, so the save persists the pair together.
                RequestorConfig.loadedConfig.Spam.SpamAction = model.SpamAction;
                RequestorConfig.loadedConfig.Spam.DeleteSpamAfterDays = model.DeleteSpamAfterDays;
                RequestorConfig.loadedConfig.Save(false);
                // Redirecting to the GET action reloads the values from the saved configuration.
                return RedirectToAction("Index");
            }

            return View(model);
        }
    }
}
