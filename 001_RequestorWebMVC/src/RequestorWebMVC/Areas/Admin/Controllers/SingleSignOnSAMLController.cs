/*
 * Lets an administrator edit SAML single sign-on settings held in the shared
 * SingleSignOnConfig.loadedConfig. The GET action copies the stored settings into a model and
 * makes a fresh identificator when none is stored. The form POST writes the editable fields back
 * and saves. Three AJAX endpoints save the on switch, save the identification data type, or return
 * a newly generated identificator without storing it.
 */
using System;
using System.Web.Mvc;
using System.Web.Security;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Areas.Admin.Models;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
  [ExtendedAuthorize(Roles = "Administrator")]
  public class SingleSignOnSAMLController : Controller
  {
    [HttpGet]
    public ActionResult Index()
    {
      SingleSignOnSAMLModel model = new SingleSignOnSAMLModel();
      model.TurnOn = SingleSignOnConfig.loadedConfig.SAMLTurnOn;
      model.RemoteLoginURL = SingleSignOnConfig.loadedConfig.SAMLRemoteLoginURL;
      model.RemoteLogoutURL = SingleSignOnConfig.loadedConfig.SAMLRemoteLogoutURL;
      model.Certificate = SingleSignOnConfig.loadedConfig.SAMLCertificate;
      model.IdentificationData = SingleSignOnConfig.loadedConfig.SAMLIdentificationData;
      model.Identificator   = SingleSignOnConfig.loadedConfig.SAMLIdentificator;
      // EndPoint comes from the config and is not among the fields the POST action saves.
      model.EndPoint        = SingleSignOnConfig.loadedConfig.GetSAMLEndPoint();
      model.LoginButtonText = SingleSignOnConfig.loadedConfig.SAMLLoginButtonText;

      // A generated identificator is only shown here; it is stored once the form is posted.
      if (string.IsNullOrEmpty(model.Identificator ))
      {
        model.Identificator = SingleSignOnConfig.loadedConfig.GenerateSAMLIdentificator();
      }
      return View(model);
    }

    [HttpPost]
    [ValidateAntiForgeryToken]
    public ActionResult Index(SingleSignOnSAMLModel model)
    {
      if (ModelState.IsValid)
      {
        SingleSignOnConfig.loadedConfig.SAMLTurnOn              = model.TurnOn;
        SingleSignOnConfig.loadedConfig.SAMLRemoteLoginURL      = model.RemoteLoginURL;
        SingleSignOnConfig.loadedConfig.SAMLRemoteLogoutURL     = model.RemoteLogoutURL;
        SingleSignOnConfig.loadedConfig.SAMLCertificate         = model.Certificate;
        SingleSignOnConfig.loadedConfig.SAMLIdentificationData  = model.IdentificationData;
        SingleSignOnConfig.loadedConfig.SAMLIdentificator       = model.Identificator;
        SingleSignOnConfig.loadedConfig.SAMLLoginButtonText     = model.LoginButtonText;
        SingleSignOnConfig.loadedConfig.Save();

        SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
      }
      // Runs after invalid posts as well, so the view always gets the end point as the config
      // computes it.
      model.EndPoint = SingleSignOnConfig.loadedConfig.GetSAMLEndPoint(); //recompute
      return View(model);
    }

    [HttpPost]
    public JsonResult SaveCheckbox(string id, bool enabled)
    {
      // Only the id "SAMLTurnOn" is handled; any other id changes nothing but still gets "OK".
      if (id == "SAMLTurnOn")
      {
        SingleSignOnConfig.loadedConfig.SAMLTurnOn = enabled;
        SingleSignOnConfig.loadedConfig.Save();
      }
      return Json("OK");
    }

    [HttpPost]
    public JsonResult SaveSAMLIdentificationData(string value)
    {
      // The posted value must be the enum's numeric value, e.g. "2" is stored as
      // (IdentificationDataEnum)2; int.Parse throws on non-numeric text.
      SingleSignOnConfig.loadedConfig.SAMLIdentificationData = (IdentificationDataEnum)int.Parse(value);
      SingleSignOnConfig.loadedConfig.Save();
      return Json("OK");
    }

    [HttpPost]
    public JsonResult GenerateIdentificator(SingleSignOnSAMLModel model)
    {
      // Nothing is saved here; the posted model only carries the new value back as JSON, and the
      // form must be posted to keep it.
      model.Identificator   = SingleSignOnConfig.loadedConfig.GenerateSAMLIdentificator();
      return Json(new { Identificator   = model.Identificator});
    }
  }
}
