using RequestorWebMVC.Models.Attributes;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.EmailRules;
using RequestorWebMVC.Areas.Admin.Models;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Controllers;
using System.Linq.Dynamic.Core;
using System.Linq;
using System;
using System.Collections.Generic;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// Every action in this controller requires the Administrator role.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class EmailRulesController : Controller
    {
        private readonly IEmailRuleService _emailRuleService;
        private readonly IServiceService _serviceService;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="emailRuleService">IEmailRuleService</param>
        /// <param name="serviceService">IServiceService</param>
        public EmailRulesController(IEmailRuleService emailRuleService, IServiceService serviceService)
        {
            _emailRuleService = emailRuleService;
            _serviceService = serviceService;
        }

        /// <summary>
        /// Action method for Email rules index page
        /// </summary>
        /// <returns>Index page view</returns>
        public ActionResult Index()
        {
            // Rules are listed in their stored Index order, which SortEmailRules rewrites.
            var emailRules = _emailRuleService.All()
                .OrderBy(or => or.Index)
                .Select(sl => new EmailRuleRowModel()
                {
                    Id = sl.Id,
                    Name = sl.Name,
                    Index = sl.Index,
                    Disable = sl.Disable
                }).ToList();

            return View(emailRules);
        }

        /// <summary>
        /// Action method for New email role action
        /// </summary>
        /// <returns>New email rule page view</returns>
        public ActionResult New()
        {
            var emailRuleModel = new EmailRuleModel();

            FillEmailRuleModel(emailRuleModel);

            return View(emailRuleModel);
        }

        /// <summary>
        /// Action method for Post (save) New email role action
        /// </summary>
        /// <param name="model">EmailRuleModel</param>
        /// <returns>RedirectToAction or View with error message</returns>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult New(EmailRuleModel model)
        {
            // Validation must run before ModelState.IsValid is read, because it adds its errors to
            // ModelState.
            ValidEmailRule(model);

            if (ModelState.IsValid)
            {
                _emailRuleService.Insert(model.ConvertToEmailRule(_serviceService));
                return RedirectToAction("Index");
            }

            // The mailbox list is not posted back, so it has to be rebuilt before the form is
            // shown again.
            FillEmailRuleModel(model);

            return View(model);
        }

        /// <summary>
        /// Validations of EmailRule model
        /// </summary>
        /// <param name="model">EmailRuleModel</param>
        private void ValidEmailRule(EmailRuleModel model)
        {
            // A subject is required only when a reply is sent with its own subject. OwnSubject is
            // compared to true, so a null value counts as false.
            if (model.ActionReply && model.OwnSubject == true && string.IsNullOrEmpty(model.ReplySubject))
            {
                ModelState.AddModelError("ReplySubject", ControllerResources.EmailRulesController.SubjectIsRequired);
            }

            // The loop stops at the first invalid condition tree, so at most one conditions error
            // is added.
            if (model.ConditionsModel != null && model.ConditionsModel.Any())
            {
                foreach (var emailRuleCondition in model.ConditionsModel)
                {
                    if (!CheckEmailRuleConditions(emailRuleCondition))
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the Email rule conditions
        /// </summary>
        /// <param name="emailRuleCondition">EmailRuleConditionModel</param>
        /// <returns>bool</returns>
        private bool CheckEmailRuleConditions(EmailRuleConditionModel emailRuleCondition)
        {
            // If at least one of the conditions is not filled
            int valueId = 0;
            // A condition fails when it has no field (-1) or no values. It also fails when its
            // first value fits neither allowed case: a Spinner (number) field whose first value parses
            // as an integer, or a Textbox field whose first value is non-empty. Fields of any
            // other value type always fail. Only the first value is checked, so ["3"] passes for
            // a Spinner field and ["abc"] fails.
            if (emailRuleCondition.ConditionField == -1
                || emailRuleCondition.Values == null
                || !emailRuleCondition.Values.Any()
                || ((EmailRuleDataSource.GetFieldTypeAndValue(emailRuleCondition.ConditionField) != EmailRuleConditionValueTypeEnum.Spinner
                    || int.TryParse(emailRuleCondition.Values.First(), out valueId) == false)
                    && (EmailRuleDataSource.GetFieldTypeAndValue(emailRuleCondition.ConditionField) != EmailRuleConditionValueTypeEnum.Textbox
                    || string.IsNullOrEmpty(emailRuleCondition.Values.First())
                    )
                 )
                )
            {
                ModelState.AddModelError("ConditionsModel", ControllerResources.EmailRulesController.OneOfTheConditionsIsWrong);
                return false;
            }
            // Child conditions are checked only after their parent passes, and the first failing
            // child ends the check.
            if (emailRuleCondition.Children != null && emailRuleCondition.Children.Any())
            {
                foreach (var child in emailRuleCondition.Children)
                {
                    if (!CheckEmailRuleConditions(child))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Fill data for email rules model
        /// </summary>
        /// <param name="model">EmailRuleModel</param>
        private void FillEmailRuleModel(EmailRuleModel model)
        {
            // Each option's value is the mailbox id as a string, and its text is the mailbox From
            // address.
            model.Mailboxes = _serviceService.GetServiceMailboxes()
            .Select(sl => new System.Web.Mvc.SelectListItem() { Value = sl.Id.ToString(), Text = sl.EmailAddressFrom }).ToList();
        }

        /// <summary>
        /// Action method for the Edit rule action
        /// </summary>
        /// <param name="id">Rule id</param>
        /// <returns>Edit page view</returns>
        public ActionResult Edit(int id)
        {
            // An unknown id redirects to the list instead of showing an error.
            var emailRule = _emailRuleService.Get(id);

            if (emailRule == null)
            {
                return RedirectToAction("Index");
            }

            var emailRuleModel = EmailRuleModel.ConvertToEmailRuleModel(emailRule, _serviceService);

            FillEmailRuleModel(emailRuleModel);

            return View(emailRuleModel);
        }

        /// <summary>
        /// Action method for Post the Edit action (to save the changes)
        /// </summary>
        /// <param name="model">EmailRuleModel</param>
        /// <returns>Redirect to the Edit page with successful message or View with error message</returns>
        [ValidateInput(false)]
        [HttpPost]
        public ActionResult Edit(EmailRuleModel model)
        {
            ValidEmailRule(model);
            if (ModelState.IsValid)
            {
                _emailRuleService.Update(model.ConvertToEmailRule(_serviceService));
                // The message is shown after the redirect, so a refresh after saving reloads the
                // page rather than posting the form again.
                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
                return RedirectToAction("Edit", new { id = model.Id });
            }
            FillEmailRuleModel(model);
            return View(model);
        }

        /// <summary>
        /// Sorting email rules
        /// </summary>
        /// <param name="sortedIds">Sorted email rules ids</param>
        /// <returns>Json</returns>
        public JsonResult SortEmailRules(List<int> sortedIds)
        {
            // The rules get the order the ids arrive in.
            _emailRuleService.SortEmailRules(sortedIds);
            return Json(new { ok = true });
        }

        /// <summary>
        /// Action method to delete a email rule entity
        /// </summary>
        /// <param name="id">Id of the email rule entity</param>
        /// <returns>RedirectToAction</returns>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            _emailRuleService.Delete(id);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Gets a attribute name for field for select2
        /// </summary>
        /// <returns>Json</returns>
        public JsonResult GetRuleFieldValuesForSelect2()
        {
            return Json(EmailRuleDataSource.GetRuleFieldValuesForSelect2(null), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Gets operator values for a specific rule filed
        /// </summary>
        /// <param name="RuleId">Email rule id</param>
        /// <returns>Json</returns>
        public JsonResult GetRuleOperatorValues(int RuleId)
        {
            // The integer is cast straight to the field enum.
            return Json(EmailRuleDataSource.GetRuleOperatorValues((EmailRuleConditionFieldEnum)RuleId, null), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Gets enumerator or data type form the email rule condition control
        /// </summary>
        /// <param name="ruleId">Email rule id</param>
        /// <returns>Json</returns>
        public JsonResult GetRuleEnumeratorOrDataType(int ruleId)
        {
            // The type is sent as the lowercased enum name, for example "spinner" or
            // "textbox".
            return Json(new ConditionTypeAndValuesModel { Type = EmailRuleDataSource.GetFieldTypeAndValue(ruleId).ToString().ToLower() }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Action method for email rule log's page
        /// </summary>
        /// <returns>Log page view</returns>
        public ActionResult Log()
        {
            return View();
        }

        /// <summary>
        /// Enabling or disabling logging capability
        /// </summary>
        /// <param name="value">True or False</param>
        /// <returns>Json(true)</returns>
        public JsonResult EnableOrDisableLogging(bool value)
        {
            // This changes the shared loaded configuration and saves it, so the setting applies
            // application-wide, not per user.
            RequestorConfig.loadedConfig.EmailRuleClearLogSetting.Enable = value;
            RequestorConfig.loadedConfig.Save(false);

            return Json(true);
        }

        /// <summary>
        /// Setting number of days to store logs
        /// </summary>
        /// <param name="days">Number of days</param>
        /// <returns>Json</returns>
        public JsonResult SetEmailRuleEventDays(int days)
        {
            // The number of days is stored exactly as sent.
            RequestorConfig.loadedConfig.EmailRuleClearLogSetting.Days = days;
            RequestorConfig.loadedConfig.Save(false);
            return Json(true);
        }

        /// <summary>
        /// Log data to jqGrid
        /// </summary>
        /// <param name="page">Current page number</param>
        /// <param name="rows">Rows that should be displayed in grid</param>
        /// <param name="sidx">Column name to sort by</param>
        /// <param name="sord">Sorting direction</param>
        /// <param name="MessageId">MessageId to search in MessageId column as filter</param>
        /// <param name="Subject">Subject to search in Subject column as filter</param>
        /// <param name="Sender">Sender to search in Sender column as filter</param>
        /// <returns>Json</returns>
        public JsonResult LogDataForGrid(int page, int rows, string sidx, string sord, string MessageId, string Subject, string Sender)
        {
            var emailRuleLogs = _emailRuleService.GetAllLogsAsQueryable();

            if (!string.IsNullOrEmpty(MessageId))
            {
                emailRuleLogs = emailRuleLogs.Where(wh => wh.MessageId.Contains(MessageId));
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                emailRuleLogs = emailRuleLogs.Where(wh => wh.Subject.Contains(Subject));
            }

            if (!string.IsNullOrEmpty(Sender))
            {
                emailRuleLogs = emailRuleLogs.Where(wh => wh.Sender.Contains(Sender));
            }

            // Counting after the filters and before paging makes the totals describe the filtered
            // set.
            var count = emailRuleLogs.Count();

            // The sort is descending unless sord is exactly "asc". It comes before Skip because
            // Entity Framework can only page an ordered query.
            emailRuleLogs = emailRuleLogs.OrderBy(sidx + (sord != "asc" ? " descending" : ""));

            // ToList ends the database query here. The projection that follows runs in memory,
            // where the null-conditional operator and the time zone conversion are allowed;
            // neither can be used in an expression tree. Dates are shown in the current user's
            // time zone in the short "g" format.
            var jsonEmailRuleLogs = emailRuleLogs.Skip((page - 1) * rows).Take(rows).ToList()
                .Select(sl => new
                {
                    sl.Id,
                    sl.MessageId,
                    sl.Subject,
                    sl.Sender,
                    sl.Recipient,
                    sl.EmailRuleId,
                    EmailRuleName = sl.EmailRule?.Name,
                    HasEmailRule = sl.EmailRuleId.HasValue,
                    MailboxId = sl.ServiceMailboxId,
                    MailboxEmailAddress = sl.ServiceMailbox.EmailAddressFrom,
                    HasAction = sl.ActionEmailForwarded || sl.ActionEmailIgnored || sl.ActionEmailIgnoredAndRejected || sl.ActionEmailRepliedToSender,
                    sl.ActionEmailForwarded,
                    sl.ActionEmailIgnored,
                    sl.ActionEmailIgnoredAndRejected,
                    sl.ActionEmailRepliedToSender,
                    sl.ForwardedToEmails,
                    sl.CreatedUtc,
                    Date = TimeZoneInfo.ConvertTimeFromUtc(sl.CreatedUtc, MembershipR.GetUser().TimeZone).ToString("g")
                });

            // The page count rounds up, so 45 logs at 20 rows gives 3 pages, and no logs gives 0.
            return Json(new
            {
                page,
                total = Math.Ceiling(count / (double)rows),
                records = count,
                rows = jsonEmailRuleLogs
            }, JsonRequestBehavior.AllowGet);
        }
    }
}
