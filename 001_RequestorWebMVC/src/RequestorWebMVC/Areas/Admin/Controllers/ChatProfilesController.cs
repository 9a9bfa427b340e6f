/*
 * Administers chat profiles: pages list, create and edit a profile, while ajax actions manage its
 * automations and its bot configuration. All reads and writes go through IChatService. Page
 * actions report through SharedStuff.ShowMessage and redirect, whereas JSON actions answer a
 * Success flag. The three bot save actions share SaveBot, which turns any exception from the
 * service into a failed JSON reply carrying the exception's message.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The chat profiles of the administration (Administration/Index links Index): a profile is created, renamed,
    /// enabled, deleted; its automations (_ChatProfileAutomationTable) are switched, cloned and deleted, and its bot
    /// (_ChatProfileBot) is saved, over IChatService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ChatProfilesController : Controller
    {
        private readonly IChatService _chatService;

        public ChatProfilesController(IChatService chatService)
        {
            _chatService = chatService;
        }

        public ActionResult Index()
        {
            // Projects before ordering, so only the four listed columns are read, and the list is
            // sorted by name.
            var model = _chatService.GetAllAsQueryable()
                .Select(s => new ChatProfileIndexModel { Id = s.Id, Name = s.Name, Enable = s.Enable, IsInternal = s.IsInternal })
                .OrderBy(o => o.Name).ToList();
            return View(model);
        }

        public ActionResult New(bool isInternal = false)
        {
            // New reuses the Edit view, with IsNew marking the model as a profile not yet stored.
            return View("Edit", new ChatProfileModel(isInternal) { IsNew = true });
        }

        [HttpPost]
        public ActionResult Save(int id, bool isNew, bool isInternal, string name, bool enableAudio = false, bool enableVideo = false, bool enableHighlighter = false)
        {
            // A blank or whitespace-only name returns to the form it came from, with an error
            // message: New with the same isInternal flag, or Edit with the same id.
            if (string.IsNullOrWhiteSpace(name))
            {
                SharedStuff.ShowMessage(this, LocalResources.Administration.ChatProfiles._ChatProfile.NameIsRequired, MessageType.Error);
                return isNew ? RedirectToAction("New", new { isInternal }) : RedirectToAction("Edit", new { id });
            }
            var chatProfile = _chatService.SaveSettings(isNew, id, isInternal, name, enableAudio, enableVideo, enableHighlighter);
            // A null result goes back to the list without any message.
            if (chatProfile == null)
            {
                return RedirectToAction("Index");
            }
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            // The Edit page opens with the id the service returned, so a newly created profile
            // lands on its own edit page.
            return RedirectToAction("Edit", new { id = chatProfile.Id });
        }

        public ActionResult Edit(int id)
        {
            var chatProfile = _chatService.Get(id);
            if (chatProfile == null)
            {
                SharedStuff.ShowMessage(this, LocalResources.Administration.ChatProfiles._ChatProfile.NoChatProfile, MessageType.Error);
                return RedirectToAction("Index");
            }
            var model = new ChatProfileModel(chatProfile.IsInternal)
            {
                Id = chatProfile.Id,
                Key = chatProfile.Key.ToString(),
                Name = chatProfile.Name,
                EnableAudio = chatProfile.CallOption.HasValue,
                EnableVideo = chatProfile.CallOption == ChatProfileCallOptions.VideoAndAudio,
                EnableHighlighter = chatProfile.EnableHighlighter,
                Automations = GetAutomations(id)
            };
            return View(model);
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            _chatService.Delete(id);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult EnableOrDisable(int id, bool value)
        {
            // This page variant changes the profile and redirects with a message, whereas
            // DisableOrEnable below answers JSON.
            _chatService.EnableOrDisable(id, value);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            return RedirectToAction("Index");
        }

        public PartialViewResult ChatProfileAutomationTable(int id)
        {
            return PartialView("_ChatProfileAutomationTable", GetAutomations(id));
        }

        [HttpPost]
        public JsonResult DisableOrEnable(int id, bool enable)
        {
            // There is no failure branch: the reply is Success = true whenever the service call
            // returns.
            _chatService.DisableOrEnable(id, enable);
            return Json(new { Success = true });
        }

        [HttpPost]
        public JsonResult DeleteAutomation(int id)
        {
            _chatService.DeleteAutomation(id);
            return Json(new { Success = true });
        }

        [HttpPost]
        public JsonResult CloneAutomation(int id)
        {
            _chatService.CloneAutomation(id);
            return Json(new { Success = true });
        }

        public PartialViewResult ChatProfileBot(int id)
        {
            var model = new ChatBotGetModel { ChatProfileId = id };
            // With no profile or no bot configuration, the partial gets a model that holds only
            // the profile id.
            var config = _chatService.Get(id)?.BotConfiguration;
            if (config != null)
            {
                model.BotName = config.BotName;
                model.MessageDelay = config.MessageDelay;
                model.ImageHash = config.PhotoHash;
                model.UseChatBotFormFlow = config.UseChatBotFormFlow;
                model.FormWelcomeText = config.FormWelcomeText;
                // The common fields are read from any configuration type. The Ixlebex or Renmenex
                // section is filled only when the stored configuration is that subtype and stays
                // null otherwise.
                var ixlebex = config as ChatProfileIxlebexBotConfiguration;
                if (ixlebex != null)
                {
                    model.IxlebexConfig = new ChatBotIxlebexModel { Enabled = ixlebex.Enabled, Url = ixlebex.Url, UseWelcomeMessage = ixlebex.UseWelcomeMessage };
                }
                var renmenex = config as ChatProfileRenmenexBotConfiguration;
                if (renmenex != null)
                {
                    model.RenmenexConfig = new ChatBotRenmenexModel
                    {
                        Enabled = renmenex.Enabled,
                        Url = renmenex.Url,
                        CredentialsName = renmenex.CredentialsName,
                        CredentialsPassword = renmenex.CredentialsPassword,
                        NluKB = renmenex.NluKB,
                        QnAKbName = renmenex.QnAKbName,
                        WelcomeText = renmenex.WelcomeText
                    };
                }
            }
            return PartialView("_ChatProfileBot", model);
        }

        [HttpPost]
        public JsonResult SaveBotConfiguration(ChatBotBasicModel model)
        {
            // Each save action passes its model's fields in the order its service method takes
            // them; all three send MessageDelay, BotName, Image and the form-flow fields.
            return SaveBot(() => _chatService.SaveChatBotConfiguration(model.ChatProfileId, model.Enabled, model.MessageDelay, model.BotName, model.Image, model.UseChatBotFormFlow, model.FormWelcomeText));
        }

        [HttpPost]
        public JsonResult SaveIxlebexConfiguration(ChatBotIxlebexModel model)
        {
            return SaveBot(() => _chatService.SaveIxlebexConfiguration(model.ChatProfileId, model.Enabled, model.MessageDelay, model.BotName, model.Image, model.Url, model.UseWelcomeMessage, model.UseChatBotFormFlow, model.FormWelcomeText));
        }

        [HttpPost]
        public JsonResult SaveRenmenexConfiguration(ChatBotRenmenexModel model)
        {
            return SaveBot(() => _chatService.SaveRenmenexConfiguration(model.ChatProfileId, model.Enabled, model.MessageDelay, model.BotName, model.Image, model.Url, model.CredentialsName, model.CredentialsPassword, model.QnAKbName, model.NluKB, model.WelcomeText, model.UseChatBotFormFlow, model.FormWelcomeText));
        }

        public ActionResult GetBotImage(int chatProfileId, string imageHash)
        {
            var config = _chatService.Get(chatProfileId)?.BotConfiguration;
            // Answers 404 when the profile, its configuration or its photo bytes are missing;
            // otherwise the bytes are served as image/png.
            if (config?.PhotoContent == null)
            {
                return HttpNotFound();
            }
            return File(config.PhotoContent, "image/png");
        }

        private JsonResult SaveBot(Action save)
        {
            // Catches every exception so the ajax caller gets JSON in either case, with the
            // exception's message sent as Reason.
            try
            {
                save();
                return Json(new { Success = true });
            }
            catch (Exception e)
            {
                return Json(new { Success = false, Reason = e.Message });
            }
        }

        private System.Collections.Generic.List<ChatProfileAutomationTableModel> GetAutomations(int id)
        {
            // Rows keep the order the service's query returns, since no sort is applied here.
            return _chatService.GetAllAutomationAsQueryable(id)
                .Select(s => new ChatProfileAutomationTableModel { Id = s.Id, Name = s.Name, Index = s.Index, IsDisabled = s.Disabled })
                .ToList();
        }
    }
}
