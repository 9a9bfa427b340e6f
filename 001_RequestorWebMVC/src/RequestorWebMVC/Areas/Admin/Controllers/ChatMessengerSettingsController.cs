/*
 * Reads and writes the chat messenger settings held on the shared RequestorConfig.loadedConfig
 * object. The timeout is stored in seconds and shown in minutes: the GET uses integer division, so
 * 150 seconds shows as 2, and the POST multiplies by 60, so saving that form stores 120. A valid
 * POST assigns the values, calls Save(false) and shows a saved or not-saved message based on its
 * result; an invalid POST only redisplays the form.
 */
using System;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ChatMessengerSettingsController : Controller
    {
        public ActionResult Index()
        {
            return View(new ChatMessengerSettingsModel()
            {
                ChatMessengerEnabled = RequestorConfig.loadedConfig.ChatMessenger.ChatMessengerEnabled,
                AutoAwayTimeoutMin = RequestorConfig.loadedConfig.ChatMessenger.AutoAwayTimeoutSec / 60
            });
        }

        [HttpPost]
        public ActionResult Index(ChatMessengerSettingsModel model)
        {
            if (ModelState.IsValid)
            {
                RequestorConfig.loadedConfig.ChatMessenger.ChatMessengerEnabled = model.ChatMessengerEnabled;
                RequestorConfig.loadedConfig.ChatMessenger.AutoAwayTimeoutSec = model.AutoAwayTimeoutMin * 60;
                bool saved = RequestorConfig.loadedConfig.Save(false);

                OperationMessage message = new OperationMessage(saved
                    ? ControllerResources.AdministrationController.SettingsSaved
                    : ControllerResources.AdministrationController.NotSaved, saved ? MessageType.Information : MessageType.Error);
                SharedStuff.ShowMessage(this, message);
            }

            return View(model);
        }
    }
}
