/*
 * Edits and soft-deletes ticket messages, removes and saves their attachments, tracks read state
 * and links tickets to each other. Edit and delete first check permission, then update the message
 * through the repositories, then push hub events, notifications and search-index updates. Two-way
 * relations are stored as a pair of rows, one in each direction. A tree relation is a single
 * parent-to-child row, guarded against a second parent and against cycles using the path
 * GetTicketRootPath collects. Only some of these methods call _unitOfWork.SaveChanges themselves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Hubs;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Services;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using LinqKit;
using System.IO;
using HtmlAgilityPack;
using Newtonsoft.Json;
using UAParser;
using Rebex.Net;
using File = System.IO.File;

namespace Requestor.Application.Services
{
	public partial class TicketService : ITicketService
	{
		//PUBLIC
		public bool EditMessage(int messageId, string userProviderKey, string body, bool html, string exceptConnectionId = null)
		{
			TicketUserMessage tum = _ticketUserMessageRepository.Get(messageId);

			// Returns false without side effects when the message does not exist or CanEditMessage
			// refuses the user.
			if (tum != null && CanEditMessage(tum, userProviderKey))
			{
				List<string> originalCids;
				// The html flag decides which slot the body goes into, so ProcessMessage always
				// receives exactly one non-null body.
				string htmlBody = html ? body : null;
				string plainBody = html ? null : body;

				ProcessMessageResult pmResult = ProcessMessage(htmlBody, plainBody);

				// The originals are copied only on the first edit, so after several edits they
				// still hold the very first version.
				if (tum.Edited == false)
				{
					tum.BodyOriginal = tum.Body;
					tum.BodyHtmlOriginal = tum.BodyHtml;
					tum.BodyHtmlOriginalSanitized = tum.BodyHtmlSanitized;
				}

				tum.Html = pmResult.IsHtml;
				tum.Body = pmResult.PlainText;
				tum.BodyHtml = pmResult.BodyHtml;
				tum.BodyHtmlSanitized = pmResult.HtmlSanitized;
				tum.Edited = true;
				tum.EditedTimeUTC = DateTime.UtcNow;

				_ticketUserMessageRepository.Update(tum);
				// This is the same call SetTicketAsUnread uses, so the edit makes the ticket
				// unread again.
				_ticketReadRepository.DeleteTicketReads(tum.TicketId, userProviderKey);

				if (tum.Html == true)
				{
					// The cids come from the first version of the body, not the previous edit, so
					// an image that was in the original message is never removed by an edit.
					originalCids = TicketUserMessageUtils.GetCids(tum.BodyHtmlOriginal);

					// An embedded attachment is deleted only when the new resources no longer
					// reference its FileNameGuid and its ContentId is not among the original cids.
					// ToList takes a snapshot first, so the loop does not enumerate the live
					// collection while items are deleted.
					foreach (TicketUserMessageAttachment tuma in tum.TicketUserMessageAttachments.Where(x => x.Embedded == true &&
																											!pmResult.Resources.Where(y => y.Embedded == true && y.FileNameGuid != Guid.Empty).Select(y => y.FileNameGuid).Contains(x.FileNameGuid) &&
																											originalCids.Contains(x.ContentId) == false).ToList())
					{
						// DeleteAttachment checks CanEditMessage again and also removes the file
						// from disk.
						DeleteAttachment(tuma.FileNameGuid, userProviderKey);
					}
				}

				// An embedded resource with an empty FileNameGuid has not been stored yet. It gets
				// new attachment records here, and SaveChanges runs only when there are some.
				List<Attachment> newAttachments = pmResult.Resources.Where(x => x.Embedded == true
																				&& x.FileNameGuid == Guid.Empty).ToList();


				if (newAttachments.Any())
				{
					SaveAttachments(newAttachments, tum);

					_unitOfWork.SaveChanges();
				}

				// The notifications and hub events fire only after the message is updated, and
				// they pass the plain text produced by ProcessMessage.
				NotificationCore.AddNotifications(NotificationResourceEnum.TicketMessageEdited, tum.Ticket, userProviderKey, tum.Private, pmResult.PlainText, tum);

				TicketViewHub.SendTicketViewUserMessageEvent("EditTicketUserMessage", tum.TicketId, messageId, tum.Private, userProviderKey, exceptConnectionId);
				TicketListHub.SendTicketListEvent("EditTicketUserMessage", tum.Ticket, messageId, userProviderKey);
				SendTicketHasChangedEvent(tum.TicketId, TicketChangeEnum.MessageUpdated, messageId, ViewRuleFieldEnum.TicketUserMessageRead, userProviderKey);

				LuceneTickets.UpdateTicketUserMessage(tum);

				return true;
			}

			return false;
		}

		public bool DeleteMessage(int messageId, string userProviderKey, string exceptConnectionId = null)
		{
			TicketUserMessage tum = _ticketUserMessageRepository.Get(messageId);

			// Deletion is soft: the row stays, its text is replaced by "-" and it is flagged
			// Deleted.
			if (tum != null && CanDeleteMessage(tum, userProviderKey))
			{
				// Only an edited message has originals copied by EditMessage, so only then are
				// they blanked too.
				if (tum.Edited)
				{
					tum.BodyOriginal = "-";
					tum.BodyHtmlOriginal = "-";
				}

				tum.Body = "-";
				tum.BodyHtml = "-";
				tum.Html = false;
				tum.Deleted = true;

				tum.DeletedTimeUTC = DateTime.UtcNow;

				_ticketUserMessageRepository.Update(tum);

				TicketViewHub.SendTicketViewUserMessageEvent("DeleteTicketUserMessage", tum.TicketId, messageId, tum.Private, userProviderKey, exceptConnectionId);

				LuceneTickets.DeleteTicketMessage(tum.Id);

				// Queued emails for this message are removed, so the deleted text is not sent out
				// afterwards.
				var foundItems = _emailQueueRepository.Query().Where(x => x.TicketUserMessageId == messageId).ToList();

				foreach (EmailQueueItem emailQueueItem in foundItems)
				{
					_emailQueueRepository.Delete(emailQueueItem);
				}

				return true;
			}

			return false;
		}

		public bool DeleteMessageAfterSplit(int messageId, int splitTicketId, string userProviderKey, string exceptConnectionId = null)
		{
			TicketUserMessage tum = _ticketUserMessageRepository.Get(messageId);

			// Permission comes from CanSplitTicket rather than CanDeleteMessage. The message is
			// blanked the same way as in DeleteMessage and keeps SplitTicketId pointing to the new
			// ticket. Unlike DeleteMessage, this method leaves the email queue as it is.
			if (tum != null && CanSplitTicket(tum, userProviderKey))
			{
				if (tum.Edited)
				{
					tum.BodyOriginal = "-";
					tum.BodyHtmlOriginal = "-";
				}

				tum.Body = "-";
				tum.BodyHtml = "-";
				tum.Html = false;
				tum.Deleted = true;

				tum.DeletedTimeUTC = DateTime.UtcNow;
				tum.SplitTicketId = splitTicketId;

				_ticketUserMessageRepository.Update(tum);

				TicketViewHub.SendTicketViewUserMessageEvent("DeleteTicketUserMessage", tum.TicketId, messageId, tum.Private, userProviderKey, exceptConnectionId);

				LuceneTickets.DeleteTicketMessage(tum.Id);

				return true;
			}

			return false;
		}

		public bool DeleteAttachment(Guid fileNameGuid, string userProviderKey)
		{
			TicketUserMessageAttachment tuma = _ticketUserMessageAttachmentRepository.Get(fileNameGuid);

			if (tuma != null && CanEditMessage(tuma.TicketUserMessage, userProviderKey))
			{
				// Attachment files are stored flat in ATTACHMENT_FOLDER_DISK, named by their guid
				// plus ".att".
				string fileName = Path.Combine(ATTACHMENT_FOLDER_DISK, fileNameGuid + ".att");

				// A failed file delete only logs the stack trace. The database record is still
				// deleted and the method still returns true.
				try
				{
					File.Delete(fileName);
				}
				catch (Exception ex)
				{
					Logs.AddErrorLog("DeleteAttachment() - " + ex.StackTrace);
				}

				_ticketUserMessageAttachmentRepository.Delete(tuma);

				return true;
			}

			return false;
		}

		public bool SaveAttachments(int messageId, string userProviderKey, List<Attachment> attachments, out List<TicketUserMessageAttachment> ticketUserMessageAttachments)
		{
			TicketUserMessage tum = _ticketUserMessageRepository.Get(messageId);

			// Only the message's own author may attach files here, a stricter check than
			// CanEditMessage. On refusal the out list is null.
			if (tum != null && tum.UserProviderKey == userProviderKey)
			{
				ticketUserMessageAttachments = SaveAttachments(attachments, tum);
				return true;
			}

			ticketUserMessageAttachments = null;
			return false;
		}

		public void SetTicketAsRead(int ticketId, string userProviderKey)
		{
			bool read = _ticketReadRepository.SetTicketAsRead(ticketId, userProviderKey);

			// The hub event fires only when the repository reports that the read state actually
			// changed.
			if (read)
			{
				SendTicketHasChangedEvent(ticketId, TicketChangeEnum.TicketRead, null, ViewRuleFieldEnum.TicketUserMessageRead, userProviderKey);
			}
		}

		public void SetTicketAsUnread(int ticketId, string exceptUserProviderKey)
		{
			_ticketReadRepository.DeleteTicketReads(ticketId, exceptUserProviderKey);
		}

		public List<TicketRelatedTicket> GetTicketRelatedTickets(int ticketId, bool onlyTreeRelations = false)
		{
			return _ticketRelatedTicketRepository.GetTicketRelatedTickets(ticketId, onlyTreeRelations);
		}


		public bool TicketRelationCanAdd(string userProviderKey, int ticketIdFrom, int ticketIdTo, TicketRelationTypeEnum relationType)
		{
			// A ticket can never be related to itself.
			if (ticketIdFrom != ticketIdTo)
			{
				// A two-way relation is refused if a row already exists in either direction.
				if (relationType == TicketRelationTypeEnum.TwoWayRelation)
				{
					//if relation allready exists
					if (_ticketRelatedTicketRepository.Query().Where(x => x.TicketIdFrom == ticketIdFrom && x.TicketIdTo == ticketIdTo && x.RelationType == TicketRelationTypeEnum.TwoWayRelation).Any())
					{
						return false;
					}
					//if back relation exists
					if (_ticketRelatedTicketRepository.Query().Where(x => x.TicketIdFrom == ticketIdTo && x.TicketIdTo == ticketIdFrom && x.RelationType == TicketRelationTypeEnum.TwoWayRelation).Any())
					{
						return false;
					}
				}
				else if (relationType == TicketRelationTypeEnum.TreeRelation)
				{
					List<int> rootPath = new List<int>();

					// rootPath is filled with the path GetTicketRootPath collects, starting from
					// ticketIdFrom.
					GetTicketRootPath(ticketIdFrom, ref rootPath);

					//If request yet has parent
					if (_ticketRelatedTicketRepository.Query().Any(x => x.TicketIdTo == ticketIdTo && x.RelationType == TicketRelationTypeEnum.TreeRelation)
					//If child request is any of parent request
					|| rootPath.Contains(ticketIdTo)
					//If relation allready exists
					|| _ticketRelatedTicketRepository.Query().Any(x => x.TicketIdFrom == ticketIdFrom && x.TicketIdTo == ticketIdTo && x.RelationType == TicketRelationTypeEnum.TreeRelation))
					{
						return false;
					}
				}

				return true;
			}
			else
			{
				return false;
			}
		}

		public void TicketRelationAdd(string userProviderKey, int ticketIdFrom, int ticketIdTo, TicketRelationTypeEnum relationType)
		{
			if (ticketIdFrom != ticketIdTo)
			{
				if (relationType == TicketRelationTypeEnum.TwoWayRelation)
				{
					// Each direction is inserted independently, so if only one row of the pair
					// exists, the missing one is added.
					if (!_ticketRelatedTicketRepository.Query().Where(x => x.TicketIdFrom == ticketIdFrom && x.TicketIdTo == ticketIdTo && x.RelationType == TicketRelationTypeEnum.TwoWayRelation).Any())
					{
						TicketRelatedTicket ticketRelatedTicket = new TicketRelatedTicket()
						{
							TicketIdFrom = ticketIdFrom,
							TicketIdTo = ticketIdTo,
							CreatedUTC = DateTime.UtcNow,
							UserProviderKey = userProviderKey,
							RelationType = TicketRelationTypeEnum.TwoWayRelation
						};

						_ticketRelatedTicketRepository.Insert(ticketRelatedTicket);
					}

					if (!_ticketRelatedTicketRepository.Query().Where(x => x.TicketIdFrom == ticketIdTo && x.TicketIdTo == ticketIdFrom && x.RelationType == TicketRelationTypeEnum.TwoWayRelation).Any())
					{
						TicketRelatedTicket ticketRelatedTicket = new TicketRelatedTicket()
						{
							TicketIdFrom = ticketIdTo,
							TicketIdTo = ticketIdFrom,
							CreatedUTC = DateTime.UtcNow,
							UserProviderKey = userProviderKey,
							RelationType = TicketRelationTypeEnum.TwoWayRelation
						};

						_ticketRelatedTicketRepository.Insert(ticketRelatedTicket);
					}
				}
				else if (relationType == TicketRelationTypeEnum.TreeRelation)
				{
					List<int> rootPath = new List<int>();

					// These are the same tree checks as in TicketRelationCanAdd, but a refused
					// relation is silently skipped instead of reported.
					GetTicketRootPath(ticketIdFrom, ref rootPath);

                    //If request has no parent
                    if (
                            //If request yet has parent
                            !_ticketRelatedTicketRepository.Query().Any(x => x.TicketIdTo == ticketIdTo && x.RelationType == TicketRelationTypeEnum.TreeRelation)
                            //If child request is any of parent request
                            && !rootPath.Contains(ticketIdTo) 
                            )
                    {
                        if (
                            //If relation allready exists
                            !_ticketRelatedTicketRepository.Query().Any(x => x.TicketIdFrom == ticketIdFrom && x.TicketIdTo == ticketIdTo && x.RelationType == TicketRelationTypeEnum.TreeRelation)
                            )
                        {
                            TicketRelatedTicket ticketRelatedTicket = new TicketRelatedTicket()
                            {
                                TicketIdFrom = ticketIdFrom,
                                TicketIdTo = ticketIdTo,
                                CreatedUTC = DateTime.UtcNow,
                                UserProviderKey = userProviderKey,
                                RelationType = TicketRelationTypeEnum.TreeRelation
                            };

                            _ticketRelatedTicketRepository.Insert(ticketRelatedTicket);
                        }
                    }
                }


				// SaveChanges runs only when the two ids differ, including when nothing was
				// inserted.
				_unitOfWork.SaveChanges();
			}
		}

		/// <summary>
		/// The forward row is deleted whatever its type, but the reverse row only when it is a
		/// plain TwoWayRelation, so a tree link in the other direction stays.
		/// </summary>
		public void TicketRelationRemove(int ticketIdFrom, int ticketIdTo)
		{
			// Each direction is looked up without a type filter, and FirstOrDefault removes at
			// most one row per direction.
			TicketRelatedTicket ticketRelatedTicket1 = _ticketRelatedTicketRepository.Query().FirstOrDefault(x => x.TicketIdFrom == ticketIdFrom && x.TicketIdTo == ticketIdTo);
			TicketRelatedTicket ticketRelatedTicket2 = _ticketRelatedTicketRepository.Query().FirstOrDefault(x => x.TicketIdFrom == ticketIdTo && x.TicketIdTo == ticketIdFrom);

			if (ticketRelatedTicket1 != null)
			{
				_ticketRelatedTicketRepository.Delete(ticketRelatedTicket1);
			}

			if (ticketRelatedTicket2 != null && ticketRelatedTicket2.RelationType == TicketRelationTypeEnum.TwoWayRelation)
			{
				_ticketRelatedTicketRepository.Delete(ticketRelatedTicket2);
			}

			_unitOfWork.SaveChanges();
		}

		public List<Ticket> GetTicketsToSlaNotificate(int perc)
		{
			// perc is passed unchanged, and the repository decides which tickets qualify.
			return _ticketRepository.GetTicketsToSlaNotificate(perc);
		}
	}
}
