/*
 * Handles the POST from the ticket detail screen: it runs either one named view command or one
 * workflow transition, then re-renders the _TicketView partial or returns a JavaScript snippet
 * that sends the browser to another page. The action first checks that the ticket still exists,
 * then switches on actionTicketView; most branches call a ticket, task or invitation service,
 * commit through _unitOfWork, rebuild the model with LoadTicketModel and attach an
 * OperationMessage. Only addmessage can leave that switch without returning, when the message is
 * sent together with a workflow action, so actionWorkflow then runs in the same request and the
 * local dialog flag carries over. The workflow part parses the action name, validates custom data
 * before closing or resolving, picks a solver key, calls Workflow.DoAction and applies postpone or
 * type-conversion extras. When neither parameter is set, the view is rebuilt with an error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Mvc;
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.KnowledgeBase;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Services;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Services;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using MembershipR = Requestor.Application.Core.Users.MembershipR;
using MembershipUserR = Requestor.Application.Core.Users.MembershipUserR;

namespace RequestorWebMVC.Controllers
{
    public partial class TicketsController
    {
        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action, so posted
        /// fields that carry HTML, such as the message body handled by the addmessage branch, reach
        /// the model instead of being rejected before binding.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public ActionResult LoadTicketView(TicketViewModel model, string id, string actionTicketView, string actionWorkflow)
        {
            // Set only in the addmessage branch when the message goes out together with a workflow
            // action. It is read after the workflow step to decide whether the time-tracking
            // dialog opens in the rebuilt view; on every other path it stays false.
            bool openAddTrackTimeRecordDialogAtStupidWay = false;

            // This guard runs before either action switch, so no branch below ever works on a
            // deleted ticket. The response is a script rather than a view because the caller
            // expects a partial; running the script sends the browser to the ticket list.
            if (!_ticketService.TicketExists(model.Post.TicketId))
            {
                // The warning names the ticket by its TicketREF, taken from the posted model,
                // because the ticket itself can no longer be loaded.
                SharedStuff.ShowMessage(this, string.Format(ControllerResources.TicketsController.TicketDoesNotExistAnymore, model.Post.TicketREF), MessageType.Warning);
                return JavaScript(
                  "window.location = '" + Url.Action("List", "Tickets") + "'");
            }

            #region ActionTicketView
            // When actionTicketView is set, every case below returns except one addmessage path,
            // so the workflow section runs only when this parameter is empty or that path breaks
            // out.
            if (!String.IsNullOrEmpty(actionTicketView))
            {
                switch (actionTicketView)
                {
                    #region reload
                    // Rebuilds the view from current data without changing anything. The out
                    // message from LoadTicketModel is ignored here and in the other view commands;
                    // only the workflow section uses it.
                    case "reload":
                        {
                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion reload


                    #region addmessage
                    // Adds a user message to the ticket. If the ticket is closed, the branch first
                    // tries to reopen it through a reactivation workflow step, and it posts the
                    // message only if that succeeds.
                    case "addmessage":
                        {
                            var ticket = _ticketService.GetTicket(model.Post.TicketId);
                            var user = MembershipR.GetUser();

                            // doSubmit works as a block flag: true means the message must not be
                            // posted. It starts true only for closed tickets and is cleared once a
                            // reactivation succeeds, so open tickets always continue to the
                            // insert.
                            var doSubmit = ticket.Closed;
                            if (ticket.Closed)
                            {
                                // The cast to a nullable enum lets FirstOrDefault return null when
                                // no reactivation step is offered. With the plain enum type it
                                // would return the enum's default value, which could not be told
                                // apart from a real action.
                                var actions = from x in Requestor.Application.Core.Tickets.Workflow.GetAvailablePartialSteps(ticket.Id, user.UserProviderKey, false)
                                              select (TicketActionEnum?)(x.Action);
                                // One reactivation action per ticket type. A ticket only offers
                                // the step that matches its own type, so at most one of these is
                                // expected to appear among the available steps.
                                var acts = new List<TicketActionEnum?>() { TicketActionEnum.IncidentReactivateToSolution, TicketActionEnum.ProblemReactivateToSolution, TicketActionEnum.ServiceRequestReactivateToSolution, TicketActionEnum.ChangeReactivateToSolution };
                                var open = actions.FirstOrDefault(x => acts.Contains(x));

                                if (open != null)
                                {
                                    // No solver key is passed, so the reactivation keeps whatever
                                    // assignment the workflow applies itself. A failed operation
                                    // leaves doSubmit true, and the branch falls to the
                                    // TicketClosed error view.
                                    var op = Requestor.Application.Core.Tickets.Workflow.DoAction(ticket.Id, user.UserProviderKey, open.Value, null, ActionInterfaceSourceEnum.Web);
                                    if (op.Success)
                                    {
                                        doSubmit = false;
                                    }
                                }
                            }

                            if (!doSubmit)
                            {

                                // The submitter is loaded up front because three later steps use
                                // it: acting as the submitter, the specialist restriction, and the
                                // default outbound-email recipient. It may be null, and each use
                                // checks for that.
                                var submitter = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);

                                MembershipUserR messageAuthor = user;
                                string contextUserProviderKey = null;

                                // An operator can post on behalf of the submitter. The message
                                // then carries the submitter as its author, while
                                // contextUserProviderKey records the operator who actually wrote
                                // it. Posting as oneself, as a non-operator, or with no submitter
                                // found keeps the current user as author.
                                if (model.MessageAsSubmitter && ticket.SubmitterKey != user.UserProviderKey && user.IsOperator && submitter != null)
                                {
                                    messageAuthor = submitter;
                                    contextUserProviderKey = user.UserProviderKey;
                                }

                                // A second-line specialist posting a public message is checked
                                // against the service setting for the ticket type. Incidents and
                                // service requests each have their own flag; other ticket types
                                // are never restricted here.
                                if (!model.MessageIsPrivate && ticket.Escalated2ndLineSupportKey == user.UserProviderKey)
                                {
                                    if ((ticket.TicketType == TicketTypeEnum.Incident && ticket.Service != null &&
                                         ticket.Service.IncidentSpecialistCanAddInternalMessagesOnly) ||
                                        (ticket.TicketType == TicketTypeEnum.ServiceRequest && ticket.Service != null &&
                                         ticket.Service.ServiceRequestSpecialistCanAddInternalMessagesOnly))
                                    {
                                        // When the restriction applies and the submitter is not an
                                        // operator, the message is made private, and any posting
                                        // on behalf of the submitter is undone. For example, a
                                        // specialist on a restricted incident service who ticks
                                        // "as submitter" still posts privately under their own
                                        // name.
                                        if (submitter != null && !submitter.IsOperator)
                                        {
                                            model.MessageIsPrivate = true;
                                            messageAuthor = user;
                                            contextUserProviderKey = null;
                                        }
                                    }
                                }
                                // This runs after the specialist rule, so a message sent through
                                // outbound email ends up non-private even if the rule above had
                                // just made it private.
                                if (model.MessageViaOutboundEmail && model.MessageIsPrivate)
                                {
                                    // outbound email has automatically switched visibility to company
                                    model.MessageIsPrivate = false;
                                }

                                // Removes the first div with id divHistoryButton and its content
                                // up to the nearest closing div, using non-greedy matching.
                                // Without RegexOptions.Singleline the dot does not match line
                                // breaks, so an element that spans several lines is left in place.
                                string messageHidden1 = Regex.Replace(model.MessageHidden, "<div id=\"divHistoryButton\".*?>.*?<\\/div>", "");

                                int? mailBoxId = null;
                                string fromAddress = null;
                                // The posted value packs the mailbox id and the sender address
                                // into one string, for example "7:x" giving mailbox 7 and sender
                                // "x". Any split count other than two, such as an address
                                // containing a colon, leaves both values null. A non-numeric first
                                // part makes int.Parse throw a FormatException.
                                if (model.MessageViaOutboundEmailServiceMailBoxIdAndEmailAddress != null)
                                {
                                    var split = model.MessageViaOutboundEmailServiceMailBoxIdAndEmailAddress.Split(':');
                                    if (split.Length == 2)
                                    {
                                        mailBoxId = int.Parse(split[0]);
                                        fromAddress = split[1];
                                    }
                                }

                                // Persists the message with its author, its visibility,
                                // attachments collected by the asynchronous upload under
                                // IdentifierForAsyncAttachments, and the outbound-email routing.
                                // The SignalR connection id is passed as exceptConnectionId, which
                                // excludes the posting browser's own connection.
                                _ticketService.InsertUserMessage(
                                  model.Post.TicketId,

                                  messageAuthor.UserProviderKey,
                                  messageAuthor.FullName,
                                  messageAuthor.NoteBesideName,
                                  contextUserProviderKey,

                                  null,
                                  messageHidden1,
                                  true,
                                  firstMessage: false,
                                  isPrivate: model.MessageIsPrivate,
                                  isForwarded: false,

                                  isMobileDevice: Request.Browser.IsMobileDevice,
                                  source: TicketUserMessageSourceEnum.Web,
                                  attachments: TicketAttachments.GetAttachmentsAjax(model.IdentifierForAsyncAttachments),
                                  sentViaOutboundEmail: model.MessageViaOutboundEmail,
                                  serviceMailBoxId: mailBoxId,
                                  sentViaOutboundEmailFrom: fromAddress,

                                  sentViaOutboundEmailTo: new[] { model.MessageViaOutboundEmail && StringUtils.IsValidEmail(model.MessageViaOutboundEmailToAddress) ? model.MessageViaOutboundEmailToAddress : submitter?.User?.Email },
                                  sentViaOutboundEmailCc: model.MessageViaOutboundEmailToAddressesCopy == null ? null : model.MessageViaOutboundEmailToAddressesCopy.ToArray(),
                                  sentViaOutboundEmailBcc: model.MessageViaOutboundEmailToAddressesBlindCopy == null ? null : model.MessageViaOutboundEmailToAddressesBlindCopy.ToArray(),

                                  actionInterfaceSource: ActionInterfaceSourceEnum.Web,
                                  exceptConnectionId: model.HiddenSignalRConnectionId
                                  );

                                // Clears the saved draft for this user and ticket after posting,
                                // passing the outbound-email flag. It is called before SaveChanges
                                // so that both changes are committed together with the inserted
                                // message.
                                _ticketService.ClearMessageDraft(user.UserProviderKey, model.Post.TicketId, model.MessageViaOutboundEmail);

                                // Commits before the model is rebuilt, so LoadTicketModel reads
                                // the ticket with the new message and any reactivation included.
                                _unitOfWork.SaveChanges();


                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);

                                // The rebuilt model only has a time-tracking part when that
                                // feature applies to the ticket. The configuration then decides
                                // whether the add-time dialog opens right after a message is
                                // posted.
                                if (newModel.TicketTrackTimeModel != null)
                                {
                                    // User may have submitted the message and text about SPENT TIME - SUCCESFULLY ADDED, that has to saved in JQGrid state
                                    newModel.TicketTrackTimeModel.OpenAddTrackTimeRecordDialog = RequestorConfig.loadedConfig.OpenAddTrackTimeRecordDialogAfterMessageSubmitted;
                                }

                                // clean ModelState
                                ModelState.SetModelValue("Message",
                                      new ValueProviderResult(newModel.Message, newModel.Message,
                                        CultureInfo.InvariantCulture));
                                // MVC HTML helpers show ModelState values before model values.
                                // Without overwriting these two keys, the text the user just
                                // posted would reappear in the editor of the rebuilt view.
                                ModelState.SetModelValue("MessageViaEmail",
                                      new ValueProviderResult(newModel.MessageViaEmail, newModel.MessageViaEmail,
                                        CultureInfo.InvariantCulture));

                                // In the combined message-and-workflow case no view is returned
                                // here. The dialog flag is saved in the local variable, and break
                                // sends control on to the ActionWorkflow section below.
                                if (model.HiddenWorkflowActionAndSendMessage)
                                {
                                    // message has been submitted and user is probalby performing a workflow action - message has been submitted, will perfor workflow action - do not create return partial VIEW
                                    openAddTrackTimeRecordDialogAtStupidWay = RequestorConfig.loadedConfig.OpenAddTrackTimeRecordDialogAfterMessageSubmitted;
                                }
                                else
                                {
                                    return PartialView("_TicketView", newModel);
                                }
                            }
                            else
                            {
                                // Reached when the ticket is closed and reactivation was not
                                // available or failed; the message is dropped and the view
                                // explains the ticket is closed.
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.TicketClosed,
                                                                                 MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }

                            // Reached only on the combined path above; every other addmessage path
                            // has already returned.
                            break;
                        }
                    #endregion addmessage


                    #region renamesubject
                    // Renames the ticket subject. An empty or null SubjectRename is rejected with
                    // SubjectRequired, and nothing is changed.
                    case "renamesubject":
                        {
                            if (!String.IsNullOrEmpty(model.SubjectRename))
                            {
                                var user = MembershipR.GetUser();
                                // The display-preferring full name is passed along with the key,
                                // so the stored change carries a readable name for the user who
                                // made it.
                                _ticketService.RenameSubject(model.Post.TicketId, user.UserProviderKey, user.FullName_PreferDisplayName, model.SubjectRename);

                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                return PartialView("_TicketView", newModel);
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.SubjectRequired, MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }
                        }
                    #endregion RENAME SUBJECT


                    #region removerelatedticket
                    // Removes the link between two related tickets. Both ids must be positive, so
                    // a missing or default 0 binding for either gives the InvalidTicketRelation
                    // error and no change.
                    case "removerelatedticket":
                        {
                            if (model.RelatedTicketIdFromRemove > 0 && model.RelatedTicketIdToRemove > 0)
                            {
                                _ticketService.TicketRelationRemove(model.RelatedTicketIdFromRemove, model.RelatedTicketIdToRemove);
                                _unitOfWork.SaveChanges();

                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                return PartialView("_TicketView", newModel);
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.InvalidTicketRelation, MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }
                        }
                    #endregion removerelatedticket


                    #region deleteticket
                    // Deletes the ticket when the user is an administrator or a manager of this
                    // ticket; anyone else gets TicketDeleteError and the unchanged view.
                    case "deleteticket":
                        {
                            var ticket = _ticketService.GetTicket(model.Post.TicketId);
                            var user = MembershipR.GetUser();

                            if (ticket != null && (user.IsAdministrator || ticket.IsManager(user.UserProviderKey)))
                            {
                                _ticketService.DeleteTicket(ticket.Id, user.UserProviderKey);

                                // The success message is registered before the redirect, because
                                // the deleted ticket's view cannot be rebuilt.
                                SharedStuff.ShowMessage(this, string.Format(ControllerResources.TicketsController.TicketDeleted, ticket.TicketREF), MessageType.Success);

                                return JavaScript(
                                 "window.location = '" + Url.Action("List", "Tickets") + "'");
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.TicketDeleteError, MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }
                        }
                    #endregion deleteticket


                    #region closeticket
                    // Closes the ticket and saves. A successful result has its text replaced with
                    // the localized TicketClosed message; any other result keeps the service's own
                    // text and type, so its explanation reaches the view.
                    case "closeticket":
                        {
                            var user = MembershipR.GetUser();
                            var operationMessage = _ticketService.CloseTicket(model.Post.TicketId, user.UserProviderKey, ActionInterfaceSourceEnum.Web);
                            _unitOfWork.SaveChanges();

                            if (operationMessage.Type == MessageType.Success)
                            {
                                operationMessage.Message = ControllerResources.TicketsController.TicketClosed;
                            }

                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage = operationMessage;
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion closeticket



                    #region ticketcancel
                    // Same flow as closeticket, with the posted TicketCancelReason passed through
                    // and TicketCanceled used as the success text.
                    case "ticketcancel":
                    {
                        var user = MembershipR.GetUser();



                        var operationMessage = _ticketService.CancelTicket(model.Post.TicketId, user.UserProviderKey, model.TicketCancelReason, ActionInterfaceSourceEnum.Web);

                        _unitOfWork.SaveChanges();

                        if (operationMessage.Type == MessageType.Success)
                        {
                            operationMessage.Message = ControllerResources.TicketsController.TicketCanceled;
                        }

                        string processToDisplayMessage;
                        var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                        newModel.OperationMessage = operationMessage;
                        return PartialView("_TicketView", newModel);
                    }
                    #endregion ticketcancel




                    #region changeoperator
                    // Reassigns the ticket's solver. The posted key is compared with the current
                    // SolverKey first, so choosing the same operator produces
                    // ChangeSolverErrorSame and no service call.
                    case "changeoperator":
                        {
                            var oldTicket = _ticketService.GetTicket(model.Post.TicketId);

                        if (model.HiddenChangeOperator_SolverKey != oldTicket.SolverKey)
                        {
                            var user = MembershipR.GetUser();

                            var operationMessage = _ticketService.ChangeOperator(model.Post.TicketId, user.UserProviderKey, user.FullName_PreferDisplayName, model.HiddenChangeOperator_SolverKey);

                            string processToDisplayMessage;
                            // After the reassignment, the current user may no longer be allowed to
                            // see the ticket. LoadTicketModel then returns null, and the browser
                            // is sent to the list instead of receiving an empty partial.
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            if (newModel != null)
                            {
                                // Only a successful result gets the localized OperatorChanged
                                // text; a failure keeps the service message, and either one is
                                // shown.
                                if (operationMessage.Success)
                                {
                                    operationMessage.Message = ControllerResources.TicketsController.OperatorChanged;
                                }
                                newModel.OperationMessage = operationMessage;
                                return PartialView("_TicketView", newModel);
                            }
                            else
                            {
                                // ticket - > ticket list
                                return JavaScript(
                                  "window.location = '" + Url.Action("List", "Tickets") + "'");
                            }
                        }
                        else
                        {
                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.ChangeSolverErrorSame, MessageType.Error);
                            return PartialView("_TicketView", newModel);
                        }

                    }
                    #endregion CHANGE OPERATOR

                    #region changespecialist
                    // Changes the escalated second-line specialist, following the same same-key
                    // check and null-model redirect as changeoperator. The new specialist's
                    // display name is looked up and passed along with the key.
                    case "changespecialist":
                        {
                            var ticket = _ticketService.GetTicket(model.Post.TicketId);

                            if (model.HiddenChangeSpecialist_SolverKey != ticket.Escalated2ndLineSupportKey)
                            {
                                var user = MembershipR.GetUser();
                                var newSolver = MembershipR.GetUserByUserProviderKey(model.HiddenChangeSpecialist_SolverKey);
                                _ticketService.ChangeSpecialist(model.Post.TicketId, user.UserProviderKey, user.FullName_PreferDisplayName, model.HiddenChangeSpecialist_SolverKey, newSolver.FullName_PreferDisplayName);

                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);

                                if (newModel != null)
                                {
                                    // The success message is set here without checking a result,
                                    // because ChangeSpecialist returns nothing this code reads.
                                    newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.SpecialistChanged, MessageType.Success);
                                    return PartialView("_TicketView", newModel);
                                }
                                else
                                {
                                    // ticket - > ticket list
                                    return JavaScript(
                                      "window.location = '" + Url.Action("List", "Tickets") + "'");
                                }
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.ChangeSpecialistErrorSame, MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }

                        }
                    #endregion CHANGE SPECIALIST

                    #region editcustomfields
                    // Opens the custom fields for editing through the LoadTicketModel overload,
                    // passing true, no form id, and the posted TicketNavigation so the navigation
                    // state stays the same.
                    case "editcustomfields":
                        {
                            int? customFormId = null;
                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, true, customFormId, model.TicketNavigation, out processToDisplayMessage);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion

                    #region savecustomfields
                    case "savecustomfields":
                        {
                            // Posted custom field models are turned into the service's field list
                            // before saving. SaveChanges commits them before the view is rebuilt
                            // with CustomFieldsSaved.
                            _ticketService.SaveCustomFields(model.Post.TicketId, CustomFieldInTicketModel.GetCustomFieldsInTicketFromModel(model.CustomFields));
                            _unitOfWork.SaveChanges();

                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.CustomFieldsSaved, MessageType.Success);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion


                    #region editcustomform
                    // Opens one custom form for editing. It uses the same overload as
                    // editcustomfields, but with false and the posted EditCustomFormId.
                    case "editcustomform":
                        {
                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, false, model.EditCustomFormId, model.TicketNavigation, out processToDisplayMessage);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion

                    #region savecustomform
                    // Saves one custom form. The posted form with EditCustomFormId is picked out
                    // of CustomForms and wrapped in a one-item list, because the converter and the
                    // validator work on lists.
                    case "savecustomform":
                        {
                            int customFormId = model.EditCustomFormId.Value;
                            var customForm = model.CustomForms.Find(x => x.Id == customFormId);
                            var customFormsFromModel = CustomFormInTicketModel.GetCustomFormFieldsInTicketFromModel(new List<CustomFormInTicketModel> {customForm});
                            var ticket = _ticketService.GetTicket(model.Post.TicketId);
                            var membership = MembershipR.GetUser();

                            string message;
                            // Validation gets the form data, the form id, false, and whether the
                            // user is an operator. Its message is kept for the failure path below.
                            var validation = _ticketService.ValidateCustomForm(customFormsFromModel, customFormId, false, membership.IsOperator);
                            message = validation.Message;
                            if (validation.Success)
                            {
                                // Only valid data is saved. The operator flag and the Web source
                                // are passed so the service can record who changed the form and
                                // through which interface.
                                _ticketService.SaveCustomForms(ticket, customFormsFromModel, membership.IsOperator, ActionInterfaceSourceEnum.Web);

                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.CustomFormsSaved, MessageType.Success);
                                return PartialView("_TicketView", newModel);
                            }
                            else
                            {
                                // On failure the form is reopened in edit mode for the same form
                                // id, with the validation message shown as an error.
                                string processToDisplayMessage; // edit
                                var newModel = LoadTicketModel(model.Post.TicketREF, false, customFormId, model.TicketNavigation, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(message, MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }
                        }
                    #endregion

                    #region INVITE USERS
                    // Invites users to the ticket. TicketInvitationUsersToAdd is a comma-separated
                    // list, split as-is without trimming; "a,b" becomes two entries, "a, b" gives
                    // the second entry a leading space.
                    case "inviteusers":
                        {
                            if (model.TicketInvitationUsersToAdd != null)
                            {
                                var users = model.TicketInvitationUsersToAdd.Split(',');
                                var user = MembershipR.GetUser();
                                // Every invitation is created with the Basic type. The
                                // OperationMessage returned by InviteUsers is shown unchanged,
                                // whether it reports success or not.
                                var op = TicketInvitations.InviteUsers(users, model.Post.TicketId, user.UserProviderKey, TicketInvitationTypeEnum.Basic);

                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = op;
                                return PartialView("_TicketView", newModel);
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.InviteUserErrorRequired, MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }
                        }
                    #endregion

                    #region removeuserfrominvited
                    // Removes one invitation by its id. The service result is shown as-is, so
                    // permission or lookup failures reported by RemoveInvitation reach the user.
                    case "removeuserfrominvited":
                        {
                            var user = MembershipR.GetUser();
                            var op = TicketInvitations.RemoveInvitation(model.TicketInvitationIdRemove, user.UserProviderKey);

                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage = op;
                            return PartialView("_TicketView", newModel);

                        }
                    #endregion

                    #region saveresolution
                    // Saves the resolution text and commits before either outcome below, so the
                    // text is stored even when the user goes on to create a knowledge-base
                    // article.
                    case "saveresolution":
                        {
                            var user = MembershipR.GetUser();
                            _ticketService.SetTicketResolution(model.Post.TicketId, model.ResolutionText, user.UserProviderKey, user.FullName_PreferDisplayName);
                            _unitOfWork.SaveChanges();

                            // When the resolution should also go to the knowledge base, the
                            // browser is sent to the new-article page. TempData keeps the
                            // prefilled text, title and first message body for the next request
                            // only.
                            if (model.Resolution2KnowledgeBase)
                            {
                                this.ShowMessage(string.Format(ControllerResources.TicketsController.ResolutionTicketSaved, model.Post.TicketREF), MessageType.Success);

                                var ticket = _ticketService.GetTicket(model.Post.TicketId);
                                TempData["KnowledgeBaseArticleText"] = model.ResolutionText;
                                TempData["KnowledgeBaseArticleTitle"] = ticket.Subject;

                                // The introduction is filled only when the ticket has a first user
                                // message; otherwise that TempData key is left unset.
                                var ticketUserMessage = _ticketService.GetFirstTicketUserMessage(model.Post.TicketId);
                                if (ticketUserMessage != null)
                                    TempData["KnowledgeBaseArticleIntrodution"] = ticketUserMessage.Body;

                                return JavaScript(
                                  "window.location = '" + Url.Action("New", "KnowledgeBaseArticle") + "'");
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.ResolutionSaved, MessageType.Success);
                                return PartialView("_TicketView", newModel);

                            }
                        }
                    #endregion


                    #region saverfc
                    // Saves the RFC text and commits. Unlike the other save commands, it rebuilds
                    // the view without adding an OperationMessage.
                    case "saverfc":
                        {
                            var user = MembershipR.GetUser();
                            _ticketService.SetTicketRfc(model.Post.TicketId, model.RfcText, user.UserProviderKey, user.FullName_PreferDisplayName);
                            _unitOfWork.SaveChanges();

                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion saverfc

                    #region changeriskcategory
                    // Sets the risk category from the posted probability and impact values. This
                    // service is addressed by TicketREF rather than by the numeric id, together
                    // with the user's name and key.
                    case "changeriskcategory":
                        {
                            var user = MembershipR.GetUser();

                            _ticketService.ChangeRiskCategory(
                              model.Post.TicketREF,
                              user.FullName_PreferDisplayName,
                              user.UserProviderKey,
                              model.HiddenChangeRiskCategory_Probability,
                              model.HiddenChangeRiskCategory_Impact);

                            _unitOfWork.SaveChanges();

                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.TicketRiskCategoryChanged, MessageType.Success);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion  changeriskcategory

                    #region deletetask
                    // Deletes a task attached to the ticket. A HiddenTaskId of 0 or less means no
                    // task was chosen and leads to the fixed English error text.
                    case "deletetask":
                        {
                            if (model.HiddenTaskId > 0)
                            {
                                _taskService.DeleteTask(model.HiddenTaskId);
                                _unitOfWork.SaveChanges();

                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                return PartialView("_TicketView", newModel);
                            }
                            else
                            {
                                string processToDisplayMessage;
                                var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                                newModel.OperationMessage = new OperationMessage("Error occured - cannot delete the task.", MessageType.Error);
                                return PartialView("_TicketView", newModel);
                            }
                        }
                    #endregion deletetask

                    #region changedeadline
                    case "changedeadline":
                        {
                            var user = MembershipR.GetUser();

                            // Joins the separate posted date and time fields into one local
                            // DateTime, passing true for both flags. It gives null when no
                            // deadline results, and null is passed on unchanged.
                            var result = DateTimeUtils.TransformDateAndTime2DateTime(model.DeadlineDate, model.DeadlineTime, true, true);

                            _ticketService.ChangeDeadline(
                              model.Post.TicketREF,
                              user.FullName_PreferDisplayName,
                              user.UserProviderKey,
                              result != null ? (DateTime?)TimeZoneInfo.ConvertTimeToUtc(result.Value, user.TimeZone) : null);

                            _unitOfWork.SaveChanges();

                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage = new OperationMessage(ControllerResources.TicketsController.TicketDeadlineChanged, MessageType.Success);
                            return PartialView("_TicketView", newModel);
                        }
                    #endregion changedeadline

                    #region backtoticketlist
                    // Returns to the ticket list. If saved list parameters exist in the session,
                    // they are marked to be applied, with the cursor set on this ticket, so the
                    // list reopens where the user left it.
                    case "backtoticketlist":
                        {
                            var sessionParams = Session["TicketListParamsSession"] as TicketListParamsSession;

                            if (sessionParams != null)
                            {
                                sessionParams.Apply = true;
                                sessionParams.CursorTicketId = model.Post.TicketId; // ticket is on ticket list, move cursor back
                                // The object is written back under the same session key after its
                                // properties change.
                                Session["TicketListParamsSession"] = sessionParams;
                            }

                            return JavaScript(
                                "window.location = '" + Url.Action("List", "Tickets") + "'");
                        }
                    #endregion backtoticketlist

                    #region DEAULT ActionTicketView
                    // An unrecognised command string changes nothing and shows an error that
                    // quotes the posted value.
                    default:
                        {
                            string processToDisplayMessage;
                            var newModel = LoadTicketModel(model.Post.TicketREF, out processToDisplayMessage);
                            newModel.OperationMessage =
                                new OperationMessage(
                                    String.Format("Unknown Ticket View action \"{0}\"", actionTicketView),
                                    MessageType.Error);

                            return PartialView("_TicketView", newModel);
                        }
                        #endregion

                }
            }
            #endregion ACTION TICKET VIEW

            #region ActionWorkflow
            // Runs a workflow transition. This is reached when actionTicketView was empty, or
            // after the combined message-and-workflow path of addmessage.
            if (!String.IsNullOrEmpty(actionWorkflow))
            {
                // Enum.Parse with this overload is case-sensitive and throws ArgumentException
                // when the posted name matches no TicketActionEnum member.
                var action = (TicketActionEnum)(Enum.Parse(typeof(TicketActionEnum), actionWorkflow));


                // Transitions that resolve or close the ticket first require its custom forms and
                // custom fields to be valid; other transitions skip both checks.
                if (Requestor.Application.Core.Tickets.Workflow.IsCloseToBeResolvedOrClosed(action))
                {
                    string message = null;

                    var customFormsValidation = _ticketService.ValidateCustomForms(model.Post.TicketId, true);
                    message = customFormsValidation.Message;
                    // Short-circuit order matters for the message. If the forms fail,
                    // ValidateCustomFields is never called and the forms message is shown. If the
                    // forms pass, the fields check runs and its out parameter replaces the
                    // message.
                    if (!customFormsValidation.Success ||
                        !_ticketService.ValidateCustomFields(model.Post.TicketId, out message))
                    {
                        var newModel = LoadTicketModel(model.Post.TicketREF, out string processToDisplayMessage);
                        newModel.OperationMessage = new OperationMessage(message, MessageType.Error);
                        return PartialView("_TicketView", newModel);
                    }

                }

                var user = MembershipR.GetUser();

                // The solver key comes from the hidden field that belongs to the action. Actions
                // not listed below keep null, so DoAction gets no solver from this request.
                var solverKey = null as string;
                switch (action)
                {
                    case TicketActionEnum.IncidentAssign:
                    case TicketActionEnum.IncidentAssignOther:
                        solverKey = model.HiddenServiceIncident1stLineSolverKey;
                        break;
                    case TicketActionEnum.IncidentFunctionEscalate:
                        {
                            // The escalation picker uses "-" for no specialist chosen; that and an
                            // empty value both become null.
                            solverKey = string.IsNullOrEmpty(model.HiddenService2ndLineSolverKey) || model.HiddenService2ndLineSolverKey == "-" ? null : model.HiddenService2ndLineSolverKey;
                        }
                        break;
                    case TicketActionEnum.ServiceRequestAssign:
                    case TicketActionEnum.ServiceRequestAssignOther:
                        solverKey = model.HiddenServiceServiceRequestSolverKey;
                        break;
                    case TicketActionEnum.ProblemAssign:
                        solverKey = model.HiddenServiceProblemSolverKey;
                        break;
                    case TicketActionEnum.ChangeAssign:
                        solverKey = model.HiddenServiceChangeSolverKey;
                        break;
                }

                // The workflow step runs before the postpone and conversion extras below. Its
                // result is kept and shown later only if it was not a success.
                OperationMessage opmsg = Requestor.Application.Core.Tickets.Workflow.DoAction(model.Post.TicketId, user.UserProviderKey, action, solverKey,
                                             ActionInterfaceSourceEnum.Web);

                // For postpone actions, an entered date and time are converted from the user's
                // zone to UTC and stored as the postponed-until value. The reminder, when asked
                // for, uses that same UTC moment.
                if (action == TicketActionEnum.IncidentPostpone ||
                    action == TicketActionEnum.ProblemPostpone)
                {
                    if (model.PostponeUntilDateTime != null)
                    {
                        DateTime result = TimeZoneInfo.ConvertTimeToUtc(model.PostponeUntilDateTime.Value, user.TimeZone);

                        _ticketService.SetPostponedUntil(model.Post.TicketId, result, user.UserProviderKey);

                        if (model.HiddenPostponeUntilSetReminder)
                        {
                            _ticketService.SetReminder(model.Post.TicketId, result, user.UserProviderKey);
                        }
                    }
                }

                // do we need to convert TicketType?
                if (action == TicketActionEnum.TicketConvertToIncident ||
                    action == TicketActionEnum.TicketConvertToServiceRequest)
                {
                    // Only these two conversions exist: incident for the incident action, service
                    // request for the other one.
                    TicketTypeEnum ticketType = action == TicketActionEnum.TicketConvertToIncident
                                                    ? TicketTypeEnum.Incident
                                                    : TicketTypeEnum.ServiceRequest;

                    // A service id of -1 means no service was picked; the error view is returned
                    // before ConvertTicket is called.
                    if (model.HiddenChangeTicketType_ServiceId == -1)
                    {
                        var errmodel = LoadTicketModel(model.Post.TicketREF, out string processToDisplayErrorMessage);
                        errmodel.OperationMessage = new OperationMessage("Service has not been selected.",
                                                                         MessageType.Error);
                        return PartialView("_TicketView", errmodel);
                    }

                    // Conversion produces a ticket with a new reference, returned through the out
                    // parameter. After saving, the browser is sent to that ticket's page rather
                    // than receiving the old partial.
                    _ticketService.ConvertTicket(model.Post.TicketREF, ticketType,
                                                 model.HiddenChangeTicketType_ServiceId, user.UserProviderKey, user.FullName_PreferDisplayName, out string newTicketREFConvertedFrom);

                    _unitOfWork.SaveChanges();

                    this.ShowMessage(string.Format(ControllerResources.TicketsController.TicketConverted, model.Post.TicketREF, ticketType.GetText(), newTicketREFConvertedFrom), MessageType.Success);

                    return JavaScript(
                        "window.location = '" + Url.Action("Show", new { id = newTicketREFConvertedFrom }) + "'");
                }

                // LoadTicketModel will now check, if the user has access right to edit/modify the particular ticket (after workflow action)
                var newm = LoadTicketModel(model.Post.TicketREF, out string processToDisplayMsg);

                // A null model means the user can no longer view the ticket after the transition.
                // When LoadTicketModel also gives a message, it is shown and the browser goes to
                // the list. A null model with no message goes on to the final PartialView call
                // with that null model.
                if (newm == null) // no ticket is being display in presentation layer - that is why we do not return that partial VIEW
                {

                    // show message as we return to the ticket list
                    if (!string.IsNullOrEmpty(processToDisplayMsg))
                    {
                        this.ShowMessage(processToDisplayMsg, MessageType.Error);
                        return JavaScript(
                            "window.location = '" + Url.Action("List", "Tickets") + "'");
                    }
                }
                else
                {
                    // Successful transitions add no message; only failures or warnings from
                    // DoAction are shown on the rebuilt view.
                    if (opmsg.Type != MessageType.Success)
                    {
                        newm.OperationMessage = opmsg;
                    }

                    // The dialog flag carried over from the combined addmessage path decides
                    // whether the time-tracking dialog opens. For a plain workflow post it is
                    // false.
                    if (newm.TicketTrackTimeModel != null)
                    {
                        // User may have submitted the message and text about SPENT TIME - SUCCESFULLY ADDED, that has to saved in JQGrid state
                        newm.TicketTrackTimeModel.OpenAddTrackTimeRecordDialog = openAddTrackTimeRecordDialogAtStupidWay;
                    }
                }

                return PartialView("_TicketView", newm);

            }
            #endregion ACTION WORKFLOW


            // nor actionTicketView nor actionWorkflow
            var newModel1 = LoadTicketModel(model.Post.TicketREF, out string noActionMessage);
            // Reached only when both actionTicketView and actionWorkflow are empty. The view is
            // rebuilt unchanged with an error, and the out message is ignored.
            newModel1.OperationMessage = new OperationMessage("Nor TicketView action nor Workflow action were defined.",
                                                              MessageType.Error);
            return PartialView("_TicketView", newModel1);
        }
    }
}
