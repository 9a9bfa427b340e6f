/*
 * Serves the administrator screens that edit the log-on page settings held in the shared
 * CustomPagesConfig.loadedConfig object. LogOnPage copies those settings into a view model and
 * adds a service drop-down. The POST actions (SaveLogOnCustomText, SaveCheckbox,
 * SaveTicketTypeAndService) change that one shared in-memory object directly, call Save, and
 * answer "OK". Changes therefore reach every later request as soon as they are made, even before
 * they are saved.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
	public class CustomPagesController : Controller
    {
        /// <summary>
        /// Used only by LogOnPage, to fill the service drop-down.
        /// </summary>
        IServiceService _serviceService;

        public CustomPagesController(IServiceService serviceService)
        {
            _serviceService = serviceService;
        }

        public ActionResult LogOnPage()
        {
            var model = new CustomPageLogOnModel() 
            { 
                CustomText          = CustomPagesConfig.loadedConfig.LogOnPage.CustomText,
                AllowNewTicketAnonymous = CustomPagesConfig.loadedConfig.LogOnPage.AllowNewTicketAnonymous,
                HtmlEditor          = CustomPagesConfig.loadedConfig.LogOnPage.HtmlEditor,
                RegisteredEmailsOnly= CustomPagesConfig.loadedConfig.LogOnPage.RegisteredEmailsOnly,
                RegisteredEmailsOnlyDisabled = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active &&
                                               !RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active,
                Captcha             = CustomPagesConfig.loadedConfig.LogOnPage.Captcha,
                ShieldTheRequestor  = CustomPagesConfig.loadedConfig.LogOnPage.ShieldTheRequestor,
                AllowAttachments    = CustomPagesConfig.loadedConfig.LogOnPage.AllowAttachments,
                ServiceTreeId       = (CustomPagesConfig.loadedConfig.LogOnPage.NewTicketServiceId != null) ? CustomPagesConfig.loadedConfig.LogOnPage.NewTicketServiceId.ToString() : "-1",
                TicketType          = CustomPagesConfig.loadedConfig.LogOnPage.NewTicketType,
                NewTicketAnonymousCustomText = CustomPagesConfig.loadedConfig.LogOnPage.NewTicketAnonymousCustomText
            };

            // RegisteredEmailsOnlyDisabled is true only when ActiveDirectoryLdap is active and Sql
            // is not. In that case the model shows RegisteredEmailsOnly as true whatever the
            // config holds, and the stored config value is left as it is.
            if (model.RegisteredEmailsOnlyDisabled)
            {
                model.RegisteredEmailsOnly = true;
            }

            // The "-1" placeholder matches the "-1" given to ServiceTreeId when NewTicketServiceId
            // is null. SaveTicketTypeAndService turns -1 back into null, so selecting the
            // placeholder round-trips as "no service".
            List<ServiceTreeDropDownListItem> servicesForTree = new List<ServiceTreeDropDownListItem>() { new ServiceTreeDropDownListItem() { Name = ControllerResources.TicketsController.ServiceNotAssignedYet, Id = "-1" } };
            // Real services are appended after the placeholder, so the placeholder is always the
            // first entry.
            _serviceService.GetServiceTreeForDDL().ForEach(x => servicesForTree.Add(x));
            model.ServiceTree = servicesForTree;

            return View(model);
        }

        /// <summary>
        /// Request validation is turned off so that text from the HTML editor, which contains
        /// markup, is accepted.
        /// </summary>
        [HttpPost, ValidateInput(false)]
        public JsonResult SaveLogOnCustomText(string id, string text)
        {
            // Only these two element ids map to a setting. Any other id changes nothing, yet the
            // config is still saved and "OK" is still returned.
            switch (id)
            {
                case "divCustomText":
                    CustomPagesConfig.loadedConfig.LogOnPage.CustomText = text;
                    break;
                case "divNewTicketAnonymousCustomText":
                    CustomPagesConfig.loadedConfig.LogOnPage.NewTicketAnonymousCustomText = text;
                    break;
                default:
                    break;
            }

            CustomPagesConfig.loadedConfig.Save();

            return Json("OK");
        }

        [HttpPost]
        public JsonResult SaveCheckbox(string id, bool value)
        {
            // The id is used as a field name and looked up by reflection on both LogOnPage and
            // NewUserRegistration. If both have the field, both are set. If neither has it,
            // nothing changes.
            FieldInfo LogOnField = CustomPagesConfig.loadedConfig.LogOnPage.GetType().GetField(id);

            if (LogOnField != null)
                LogOnField.SetValue(CustomPagesConfig.loadedConfig.LogOnPage, value);

            FieldInfo NewUserField = CustomPagesConfig.loadedConfig.NewUserRegistration.GetType().GetField(id);

            if (NewUserField != null)
                NewUserField.SetValue(CustomPagesConfig.loadedConfig.NewUserRegistration, value);

            CustomPagesConfig.loadedConfig.Save();

            return Json("OK");
        }

        [HttpPost]
        public JsonResult SaveTicketTypeAndService(int ticketType, int serviceId)
        {
            CustomPagesConfig.loadedConfig.LogOnPage.NewTicketType = (TicketTypeEnum)ticketType;
            // A ticket type other than EndUserTicket with serviceId -1 leaves NewTicketServiceId
            // null. The check below then resets the type to EndUserTicket.
            CustomPagesConfig.loadedConfig.LogOnPage.NewTicketServiceId = serviceId == -1 ? (int?)null : serviceId;

            //check the selection. If no service has been selected, the ticket type has to be type 1
            if (CustomPagesConfig.loadedConfig.LogOnPage.NewTicketType != TicketTypeEnum.EndUserTicket && !CustomPagesConfig.loadedConfig.LogOnPage.NewTicketServiceId.HasValue)
                CustomPagesConfig.loadedConfig.LogOnPage.NewTicketType = TicketTypeEnum.EndUserTicket;

            // Saving after that correction means the stored type and service are always a
            // consistent pair.
            CustomPagesConfig.loadedConfig.Save();

            return Json("OK");
        }
    }
}
