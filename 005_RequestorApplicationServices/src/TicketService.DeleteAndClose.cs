/*
 * Deletes a ticket together with every record tied to it, decides whether a user may close a
 * ticket, and closes tickets. DeleteTicket checks access first. It then deletes dependent rows, or
 * clears their ticket reference where the row should survive. All of this goes through the shared
 * unit of work and is saved in one call; afterwards a delete event is logged and the ticket is
 * removed from the Lucene index. CloseTicket relies on CanCloseTicket. It tries the first
 * available workflow close action before falling back to SetTicketClosed, which
 * CloseTicketFromWorkflow calls directly.
 */
using System;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Services;
using System.Data.Entity;

using Requestor.Application.Core.LuceneStuff;
using Requestor.IoC;

namespace Requestor.Application.Services
{
  public partial class TicketService : ITicketService
  {
    public OperationMessage DeleteTicket(int ticketId, string userProviderKey)
    {
      Ticket ticket = GetTicket(ticketId);
      // An empty key leaves user null without a lookup. A non-empty key that matches nobody also
      // yields null.
      MembershipUserR user = string.IsNullOrEmpty(userProviderKey) ? null : MembershipR.GetUserByUserProviderKey(userProviderKey);

      if (ticket != null)
      {
        // Access is granted in three cases: an empty key with no user, an administrator, or a
        // manager of the ticket. A non-empty key with no matching user can still pass through
        // IsManager.
        if ((string.IsNullOrEmpty(userProviderKey) && user == null) || (user != null && user.IsAdministrator) || ticket.IsManager(userProviderKey))
        {
        

          // attachments
          foreach (var attachment in _ticketRepository.GetTicketAttachmentsAll(ticketId))
          {
            // Each attachment's file on disk is named by its GUID plus ".att" inside the
            // attachment folder.
            string path = System.IO.Path.Combine(ATTACHMENT_FOLDER_DISK, attachment.FileNameGuid.ToString() + ".att");
            // Any error while deleting the file is swallowed. The attachment record is therefore
            // still deleted when the file is missing or locked.
            try
            {
              System.IO.File.Delete(path);
            }
            catch (Exception)
            {
            }
            _ticketUserMessageAttachmentRepository.Delete(attachment);
          }


          // scheduler logs
          foreach (var item in _ticketSchedulerLogRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            // The scheduler log row is kept and only detached from the ticket. No Update call is
            // made, so the change depends on the save at the end.
            item.TicketId = null;
          }


          // statistics
          foreach (var item in _statisticsRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            _statisticsRepository.Delete(item);
          }


          // ticket merges
          foreach (var item in _ticketMergeRepository.Query().Where(x => x.TicketIdPrimary == ticketId || x.TicketIdMerged == ticketId).ToList())
          {
            // A merge row is removed whether this ticket was the primary or the merged one.
            _ticketMergeRepository.Delete(item);
          }
          foreach (var item in _ticketUserMessageRepository.Query().Where(x => x.MergedFromTicketId == ticketId).ToList())
          {
            // Messages in other tickets that came from this one keep their content but lose the
            // pointer back.
            item.MergedFromTicketId = null;
            _ticketUserMessageRepository.Update(item);
          }


          // data in  custom field inputs
          foreach (var item in _customFieldInTicketRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            _customFieldInTicketRepository.Delete(item);
          }
          // custom form data
          foreach (var formDataInTicket in _customFormFieldDataTicketRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            // The item data is copied with ToList before deleting, so the collection is not
            // changed while it is enumerated. The items are removed before the form data that owns
            // them.
            foreach (var formItemData in formDataInTicket.CustomFormFieldItemsData.ToList())
            {
              _customFormFieldItemDataRepository.Delete(formItemData);
            }
            _customFormFieldDataTicketRepository.Delete(formDataInTicket);
          }


          // links to other tickets
          foreach (var item in _ticketRelatedTicketRepository.GetTicketRelatedTicketsBothDirections(ticketId))
          {
            // Links are removed in both directions, so tickets on either side no longer point
            // here.
            _ticketRelatedTicketRepository.Delete(item);
          }

          // tasks
          foreach (var item in _taskRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            _taskRepository.Delete(item);
          }


          // email queue
          var tumIds = _ticketUserMessageRepository.Query().Where(x => x.TicketId == ticketId).Select(x => x.Id).ToList();
          // Message ids are gathered before any message is deleted. This lets queued emails that
          // reference them be found and removed ahead of the messages themselves further down.
          foreach (var itemInEmailQueue in _emailQueueRepository.Query().Where(q => q.TicketUserMessageId.HasValue).Where(q => tumIds.Contains(q.TicketUserMessageId.Value)))
          {
            _emailQueueRepository.Delete(itemInEmailQueue);
          }
          foreach (var ticketSysMessage in _ticketSysMessageRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            _ticketSysMessageRepository.Delete(ticketSysMessage);
          }
          foreach (var item in _ticketUserMessageRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            this._ticketUserMessageRepository.Delete(item);
          }
         


          // notifications
          foreach (var item in _notificationRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            _notificationRepository.Delete(item);
          }


          // automation events
          foreach (var item in _automationEventLogRepository.Query().Where(x => x.TicketId == ticketId).ToList())
          {
            item.TicketId = null;
          }


          // events (history)
          foreach (var item in _eventService.GetAllAsQueryable().Where(w => w.TicketId == ticketId).ToList())
          {
            item.TicketId = null;
          }


          // automatic ticket assignment
          foreach (var item in _automaticTicketAssignmentLogRepository.Query().Where(w => w.TicketId == ticketId).ToList())
          {
            item.TicketId = null;
          }


          // track time
          foreach (var item in _trackTimeRecordRepository.Query().Where(w => w.TicketId == ticketId).ToList())
          {
            // Each time record keeps this ticket's reference string in DeletedTicketRef. The
            // recorded time stays identifiable after the ticket id is cleared.
            item.DeletedTicketRef = ticket.TicketREF;
            item.TicketId = null;
          }


          // ticket related tickets
          foreach (var item in _ticketRelatedTicketRepository.Query().Where(wh => wh.TicketIdFrom == ticketId || wh.TicketIdTo == ticketId))
          {
            // A second pass over related-ticket rows in both directions, this time queried
            // directly on the repository.
            _ticketRelatedTicketRepository.Delete(item);
          }




          // split master
          foreach (var item in _ticketUserMessageRepository.Query().Where(x => x.SplitTicketId == ticketId).ToList())
          {
            // Messages that named this ticket as their split ticket keep their content with the
            // link cleared.
            item.SplitTicketId = null;
          }


          // chats linked to the ticket, and its survey records with their answers
          foreach (var item in _chatSessionInTicketRepository.Query().Where(wh => wh.TicketId == ticketId).ToList())
          {
            _chatSessionInTicketRepository.Delete(item);
          }
          // The survey service is resolved from the container rather than injected.
          IoCWorker.Resolve<ISurveyService>().DeleteSurveysForTicket(ticketId, true);

          // oops, delete it
          this._ticketRepository.Delete(ticketId);

          // This single save commits the ticket deletion along with every deletion and detachment
          // above.
          _unitOfWork.SaveChanges();


          // Subject and reference come from the ticket object loaded at the start, which is still
          // in memory after the database row is gone.
          _eventService.InsertUserActivityLog(new Event()
          {
            DateAddUTC = DateTime.UtcNow,
            TicketSubject = ticket.Subject,
            TicketRef = ticket.TicketREF,
            Type = EventTypeEnum.DeleteTicket,
            UserProviderKey = userProviderKey,
          });
          // A second save is needed because the event is inserted after the first commit.
          _unitOfWork.SaveChanges();


          // The search index is updated only after both saves have gone through.
          LuceneTickets.DeleteTicket(ticketId);


          return new OperationMessage("OK", MessageType.Success);
        }
      }
      // The same message is returned when the ticket is not found and when access is refused.
      return new OperationMessage("Access denied.", MessageType.Error);
    }




    public bool CanCloseTicket(Ticket ticket, string userProviderKey, bool cancellation = false)
    {
      var user = MembershipR.GetUserByUserProviderKey(userProviderKey);
      // A missing ticket or an unknown user key both mean no.
      if (ticket == null || user == null)
      {
        // not allowed
        return false;
      }
      // A manager of an open ticket may always close it. Anyone else, and everyone on a closed
      // ticket, needs a close action in the workflow. For example, a non-manager with no close
      // step available is refused unless the cancellation rules below apply.
      if (ticket.Closed || !ticket.IsManager(user.UserProviderKey))
      {
        // unless a manager of an open ticket, a close action must be available in the workflow
        var availableSteps = Workflow.GetAvailablePartialSteps(ticket.Id, user.UserProviderKey, false);
        // The actions are cast to nullable so they can be intersected with the close-action set.
        var availableCloseActions = availableSteps.Select(a => (TicketActionEnum?)a.Action).Intersect(_closeActions);
        if (!availableCloseActions.Any())
        {
          if (cancellation)
          {
            // check the cancellation settings...
            if (ticket.SubmitterKey == user.UserProviderKey || ticket.SolverKey == user.UserProviderKey)
            {
              // Submitter or solver may cancel only when the ticket has a service that enables
              // cancellation for its type. For example, an Incident under a service with
              // IncidentEnableCancellation set returns true. A ticket of any type other than
              // Incident or ServiceRequest returns false.
              return (ticket.Service != null && ((ticket.TicketType == TicketTypeEnum.Incident && ticket.Service.IncidentEnableCancellation) ||
                  (ticket.TicketType == TicketTypeEnum.ServiceRequest && ticket.Service.ServiceRequestEnableCancellation)));
            }
          }
          // not allowed
          return false;
        }
      }
      return true;
    }


    public OperationMessage CloseTicket(int ticketId, string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource, bool cancellation = false, string cancellationReason = null, bool force = false, bool automation = false, bool blockSatisfactionAndSurveyAndEmailAndPushNotifications = false)
    {
      var ticket = GetTicket(ticketId);
      var user = MembershipR.GetUserByUserProviderKey(userProviderKey);

      if (ticket != null)
      {
        // Force skips the user and permission checks entirely, so user may be null in that case.
        if (force || (user != null && CanCloseTicket(ticket, user.UserProviderKey, cancellation)))
        {
          // let's perform the workflow first
          bool tryToPerformWorkFlowAction = force || cancellation ? false : true;
          if (tryToPerformWorkFlowAction)
          {
            // take the first available close action
            var availableSteps = Workflow.GetAvailablePartialSteps(ticket.Id, user.UserProviderKey, false);
            var availableCloseActions = availableSteps.Select(a => (TicketActionEnum?)a.Action).Intersect(_closeActions);
            // On the nullable sequence, FirstOrDefault returns null when no close action is
            // available.
            var action = availableCloseActions.FirstOrDefault();
            if (action != null)
            {
              var msg = Workflow.DoAction(ticket.Id, user.UserProviderKey, action.Value, null, actionInterfaceSource, false, false, false, null, null, blockSatisfactionAndSurveyAndEmailAndPushNotifications);
              if (msg.Success)
              {
                // A successful workflow action is returned as is, without running the automation
                // events below. A failed one falls through to the direct close.
                return msg;
              }
            }
          }


          // probably just a close
          var operationMessage = SetTicketClosed(ticket, userProviderKey, true, cancellation, cancellationReason, automation, blockSatisfactionAndSurveyAndEmailAndPushNotifications, true);
          // Automation events for the state change run only after a successful direct close.
          if (operationMessage.Success)
          {
            // automation events
            Core.AutomationEvent.AutomationEventActionCore.CheckAndRunAutomationEvents(ticket, AutomationEventSourceEnum.TicketStateChange, actionInterfaceSource);
          }
          return operationMessage;
        }
      }
      return new OperationMessage("Access denied.", MessageType.Error);
    }



    public void CloseTicketFromWorkflow(Ticket ticket, string userProviderKey, bool blockSatisfactionAndSurveyAndEmailAndPushNotifications)
    {
      // Performs no permission check and runs no automation events, unlike CloseTicket. It passes
      // false for the third and last flags where CloseTicket passes true.
      this.SetTicketClosed(ticket, userProviderKey, false, false, null, false, blockSatisfactionAndSurveyAndEmailAndPushNotifications, false);
    }

  }
}
