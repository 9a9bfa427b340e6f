/*
 * Part of the ticket service that reads message history, stores and loads attachments, builds
 * downloadable zip archives, and keeps state logs, message drafts and ticket subjects up to date.
 * Attachment bytes live on disk as "<guid>.att" files, and their metadata lives in a repository
 * row keyed by the same GUID; SaveAttachments writes both, and LoadAttachment joins them back into
 * an Attachment. The zip path has an order: PrepareDataAttachmentsArchive builds or reuses a file
 * and returns its name, and GetDataAttachmentsArchive later opens that name for reading. The
 * state-log and rename methods call SaveChanges themselves; the draft, attachment and
 * workflow-update methods only stage changes.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Rebex.Mail;
using LinqKit;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Enumerations;
using Attachment = Requestor.Domain.Model.DataTypes.Attachment;
using MailMessage = Rebex.Mail.MailMessage;
using System.IO.Compression;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        #region Private methods

        /// <summary>
        /// Turns the parse result into an OperationMessage; the out values are whatever
        /// ParseTicketREF produced, so callers should read them only after checking for the Success
        /// type.
        /// </summary>
        private OperationMessage TicketREF2TicketTypeAndIdREF(string ticketREF, out TicketTypeEnum ticketType, out int ticketTypeIdREF)
        {
            var ok = Ticket.ParseTicketREF(ticketREF, out ticketType, out ticketTypeIdREF);
            return (ok) ? 
                new OperationMessage("OK", MessageType.Success) : 
                new OperationMessage($"Specified Id \"{ticketREF}\" is not in correct format", MessageType.Error);
        }

        #endregion

        #region External methods

        /// <summary>
        /// Uses the plain repository with no rights filter, so it returns every non-deleted,
        /// non-private message on the ticket, oldest first unless desc is true.
        /// </summary>
        public List<TicketUserMessage> GetTicketUserMessagesForEmailHistory(int ticketId, bool desc)
        {
            var q = _ticketUserMessageRepository.Query().Where(
                tum =>
                    !tum.Deleted
                    && tum.TicketId == ticketId
                    && !tum.Private
                );
            q = desc ? q.OrderByDescending(x => x.CreatedUTC) : q.OrderBy(x => x.CreatedUTC);

            return q.ToList();
        }

        /// <summary>
        /// Unlike the overload above, the base query comes from QueryTicketMessages, so the
        /// caller's rights are applied before OfType narrows it to user messages; private messages
        /// are kept only when includePrivateMessages is set.
        /// </summary>
        public List<TicketUserMessage> GetTicketUserMessagesForEmailHistory(int ticketId,
            string userProviderKey, bool isOperator, bool isSuperOperator, bool includePrivateMessages, bool desc)
        {
            var q = QueryTicketMessages(userProviderKey, isOperator, isSuperOperator).OfType<TicketUserMessage>()
                .Where(
                    tum =>
                        !tum.Deleted
                        && tum.TicketId == ticketId
                    );
            if (!includePrivateMessages)
            {
                q = q.Where(x => !x.Private);
            }

            q = desc ? q.OrderByDescending(x => x.CreatedUTC) : q.OrderBy(x => x.CreatedUTC);

            return q.ToList();
        }

        /// <summary>
        /// Newest public message that was written by an operator or sent via outbound email;
        /// returns null when the ticket has none.
        /// </summary>
        public TicketUserMessage GetLastTicketUserMessageForEmailHistory(int ticketId)
        {
            var q = _ticketUserMessageRepository.Query().Where(
                tum =>
                    !tum.Deleted
                    && tum.TicketId == ticketId
                    && !tum.Private
                    && (tum.OperatorKey != null || tum.SentViaOutboundEmail)
                );
            q = q.OrderByDescending(x => x.CreatedUTC);
            return q.FirstOrDefault();
        }

        /// <summary>
        /// Returns the query without running it, so callers can compose it further; a null attGuids
        /// is passed through to the repository unchanged.
        /// </summary>
        public IQueryable<TicketUserMessageAttachment> GetTicketAttachments(int id,
            bool isOperator, bool isSuperOperator, string userProviderKey,
            IEnumerable<Guid> attGuids = null)
        {
            return
                _ticketRepository.GetTicketAttachments(
                    id,
                    isOperator, isSuperOperator, userProviderKey, attGuids
                );
        }

        public IEnumerable<Attachment> GetTicketDataAttachments(int id,
            bool isOperator, bool isSuperOperator, string userProviderKey,
            IEnumerable<Guid> attGuids = null)
        {
            // ToArray runs the database query first, because LoadAttachment reads files and makes
            // its own repository lookup and cannot run inside the query. Select is lazy, so files
            // are read only during enumeration, and items are null where the file or the row is
            // missing.
            return _ticketRepository.GetTicketAttachments(id, isOperator, isSuperOperator, userProviderKey, attGuids)
                .ToArray()
                .Select(a => LoadAttachment(a.FileNameGuid.ToString()));
        }

        /// <summary>
        /// Returns attachments from ticket, only those from messages the user can access 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userProviderKey"></param>
        /// <param name="isOperator"></param>
        /// <returns></returns>
        public IEnumerable<Attachment> GetUserMessageDataAttachments(int id,
            bool isOperator, bool isSuperOperator, string userProviderKey)
        {
            // Same materialize-then-load pattern as GetTicketDataAttachments; entries can be null
            // for attachments whose file or row is gone.
            return _ticketRepository.GetUserMessageAttachments(id, isOperator, isSuperOperator, userProviderKey).ToArray().Select(a => LoadAttachment(a.FileNameGuid.ToString()));
        }

        public Attachment GetAttachment(string fileNameGuid)
        {
            // Returns null when the .att file or its metadata row does not exist.
            return LoadAttachment(fileNameGuid);
        }

        public IQueryable<TicketListResult> QueryTicketList(string userProviderKey,
            bool isOperator, bool isSuperOperator,
            bool? archived, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.Standard)
        {
            // Thin pass-through to the repository; the returned IQueryable stays deferred until
            // enumerated.
            return _ticketRepository.QueryWithServiceAndRights(userProviderKey, isOperator, isSuperOperator,
                archived, baseTicketSet);
        }

        /// <summary>
        /// Returns a list of all tickets currently present in a given user's saved view or selected view of a given user
        /// </summary>
        /// <param name="viewRules"></param>
        /// <param name="userProviderKey"></param>
        /// <param name="userTimeZoneInfo"></param>
        /// <param name="baseTicketSet">Tickets from this set go to search</param>
        /// <returns></returns>
        public IQueryable<TicketListResult> QueryTicketList(List<ViewRule> viewRules, string userProviderKey,
            bool isOperator, bool isSuperOperator,
            TimeZoneInfo userTimeZoneInfo,
            bool? archived, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.Standard)
        {
            return _ticketRepository.QueryWithServiceAndRights(viewRules, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo,
                archived, baseTicketSet);
        }

        /// <summary>
        /// Returns a list of all tickets currently in view, including rights information
        /// </summary>
        /// <param name="viewId"></param>
        /// <param name="userProviderKey"></param>
        /// <param name="isOperator"></param>
        /// <param name="userTimeZoneInfo"></param>
        /// <param name="archived"></param>
        /// <returns></returns>
        public IQueryable<TicketListResult> QueryTicketList(int viewId, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo, bool? archived)
        {
            return _ticketRepository.QueryWithServiceAndRights(viewId, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo, archived);
        }

        /// <summary>
        /// Returns a list of all tickets currently in view, including rights information
        /// </summary>
        /// <returns></returns>
        public IQueryable<TicketListResult> QueryForReport(List<ViewRule> viewRules, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo)
        {
            return _ticketRepository.QueryForReport(viewRules, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo);
        }

        public bool DoesTicketHitView(int ticketId, int viewId, string userProviderKey, bool isOperator, bool isSuperOperator, TimeZoneInfo userTimeZoneInfo, bool? archived)
        {
            return _ticketRepository.DoesTicketHitView(ticketId, viewId, userProviderKey, isOperator, isSuperOperator, userTimeZoneInfo, archived);
        }

        #endregion

        /// <summary>
        /// Trims the archive folder down to the configured size by deleting the least recently
        /// accessed files first.
        /// </summary>
        private void DeleteOldArchives()
        {
            // The configured size is in megabytes; any value under one megabyte, including zero or
            // a negative value, is raised to one megabyte.
            long folderMaxSize = RequestorConfig.loadedConfig.TicketArchiveFolderMaxMegabytesSize * Megabyte;
            if (folderMaxSize < Megabyte) folderMaxSize = Megabyte;

            // Sorted newest access first, so the end of the list always holds the least recently
            // accessed file.
            IList<FileInfo> filesInFolder
                = Directory.GetFiles(ARCHIVE_FOLDER_DISK, "*.*", SearchOption.TopDirectoryOnly)
                    .Select(fn => new FileInfo(fn))
                    .OrderByDescending(zf => zf.LastAccessTimeUtc)
                    .ToList();
            long sizeTotal = filesInFolder.Sum(f => f.Length);

            // Example: a 10 MB limit and files of 6, 5 and 4 MB (newest access first) give 15 MB;
            // the 4 MB file goes (11 MB), then the 5 MB file (6 MB), and the loop stops.
            while (sizeTotal > folderMaxSize)
            {
                var file = filesInFolder.LastOrDefault();
                if (file == null)
                    break;

                File.Delete(file.FullName);
                sizeTotal -= file.Length;
                filesInFolder.RemoveAt(filesInFolder.Count - 1);
            }
        }
        /// <summary>
        /// Returns the archive's file name inside ARCHIVE_FOLDER_DISK, or null on I/O, permission
        /// or unsupported-path errors. The name is derived from the concatenated attachment GUIDs,
        /// so a repeated request for the same sequence in one process reuses the existing file.
        /// </summary>
        public string PrepareDataAttachmentsArchive(IEnumerable<Attachment> attachments)
        {
            try
            {
                // An empty attachment set always maps to the name "0", which gives an empty zip.
                string archiveFileName = attachments.Any()
                    ? attachments.Select(a => a.FileNameGuid.ToString()).Aggregate((a1, a2) => a1 + a2).GetHashCode().ToString()
                    : "0";

                string fullPathArchiveFileName = Path.Combine(ARCHIVE_FOLDER_DISK, archiveFileName);

                // Cache hit: the archive is returned without checking that its entries still match
                // the attachments.
                if (File.Exists(fullPathArchiveFileName))
                {
                    return archiveFileName;
                }

                // Old archives are trimmed only when the folder already exists, and before the new
                // file is written, so the new archive is never counted or deleted here.
                if (!Directory.Exists(ARCHIVE_FOLDER_DISK))
                {
                    Directory.CreateDirectory(ARCHIVE_FOLDER_DISK);
                }
                else
                {
                    DeleteOldArchives();
                }

                FileStream stream = null;
                try
                {
                    // CreateNew throws IOException if another request created the same name
                    // meanwhile; the outer catch then returns null.
                    using (stream = new FileStream(fullPathArchiveFileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                    using (var archive = new ZipArchive(stream, ZipArchiveMode.Create))
                    {
                        foreach (var attachment in attachments)
                        {
                            // Each attachment becomes one entry named by its original file name,
                            // with its bytes copied whole.
                            ZipArchiveEntry entry = archive.CreateEntry(attachment.FileName);
                            using (Stream stream1 = entry.Open())
                            {
                                stream1.Write(attachment.Data, 0, attachment.Data.Length);
                            }
                        }
                    }
                }
                catch
                {
                    // Only a file this call created is removed, so an incomplete archive is never
                    // served from the cache later.
                    if (stream != null)
                    {
                        File.Delete(fullPathArchiveFileName);
                    }
                    throw;
                }

                return archiveFileName;
            }
            catch (Exception ex)
            {
                // Only these three exception types become a null result for the caller; anything
                // else propagates unchanged.
                if (ex is IOException                                    // fajl v disku je niekym pouzivany - vratime None
                    || ex is UnauthorizedAccessException             // appka nema dost prav - vratime None
                    || ex is NotSupportedException
                )
                {
                    return null;
                }
                throw;
            }
        }

        /// <summary>
        /// Opens a previously prepared archive for shared reading; the caller owns and must dispose
        /// the returned stream. A missing file raises FileNotFoundException, an IOException, so it
        /// also yields null.
        /// </summary>
        public FileStream GetDataAttachmentsArchive(string archiveFileName)
        {
            try
            {
                string fullPathArchiveFileName = Path.Combine(ARCHIVE_FOLDER_DISK, archiveFileName);

                // Rejects names that resolve outside the archive folder, for example "..\\other"
                // or an absolute path that Path.Combine would take as is.
                if (!IsInsideFolder(ARCHIVE_FOLDER_DISK, fullPathArchiveFileName))
                {
                    return null;
                }

                return new FileStream(fullPathArchiveFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception ex)
            {
                if (ex is IOException                   	     	// fajl v disku je niekym pouzivany - vratime None
                    || ex is UnauthorizedAccessException      // appka nema dost prav - vratime None
                    || ex is NotSupportedException
                    )
                {
                    return null;
                }
                throw;
            }
        }

        /// <summary>
        /// True when path, once fully resolved, lies under folder; an empty folder means the
        /// current directory.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator keeps a sibling such as "C:\\arch2\\x" from matching the base
            // "C:\\arch"; the prefix test ignores case.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Saves attachment files for a specific ticket's message into its dedicated folder, overwriting files with the same GUID name
        /// </summary>
        /// <param name="attachments"></param>
        /// <param name="message"></param>
        /// <returns>List of saved attachments bound to message</returns>
        private List<TicketUserMessageAttachment> SaveAttachments(List<Attachment> attachments, TicketUserMessage message)
        {
            // A null attachment list yields an empty result, and nothing is written to disk.
            List<TicketUserMessageAttachment> packedAttachments = new List<TicketUserMessageAttachment>();

            if (attachments != null)
            {
                if (!Directory.Exists(ATTACHMENT_FOLDER_DISK))
                {
                    Directory.CreateDirectory(ATTACHMENT_FOLDER_DISK);
                }

                foreach (Attachment attachment in attachments)
                {
                    // Attachments without a file name are skipped entirely, with no file written
                    // and no row inserted.
                    if (!string.IsNullOrEmpty(attachment.FileName))
                    {
                        // A fresh GUID per attachment means each save writes a new file and never
                        // replaces an earlier one.
                        Guid guid = Guid.NewGuid();                      //name of output file will be a new GUID

                        string fileDisk = Path.Combine(this.ATTACHMENT_FOLDER_DISK, guid.ToString() + ".att");

                        using (FileStream fs = File.Create(fileDisk))
                        using (BinaryWriter bwA = new BinaryWriter(fs))
                        {
                            bwA.Write(attachment.Data);
                        }

                        // ContentType falls back to application/octet-stream when empty, while
                        // IsImage is taken from the original value, so an empty type is never
                        // treated as an image.
                        TicketUserMessageAttachment packedAtt = new TicketUserMessageAttachment
                        {
                            FileNameGuid = guid,
                            FileName = attachment.FileName?.Truncate(256, false),
                            ContentLength = attachment.ContentLength,
                            ContentType = !string.IsNullOrEmpty(attachment.ContentType) ? attachment.ContentType : "application/octet-stream",
                            IsImage = attachment.ContentType?.StartsWith("image/") ?? false,
                            TicketUserMessage = message,
                            Embedded = attachment.Embedded,
                            ContentId = attachment.ContentId.Truncate(256, false),
                        };
                        // The row is only staged here; it reaches the database when the caller's
                        // unit of work saves, after the file is already on disk.
                        _ticketUserMessageAttachmentRepository.Insert(packedAtt);
                        packedAttachments.Add(packedAtt);
                    }
                }
            }
            return packedAttachments;
        }

        /// <summary>
        /// Returns null when either the .att file or its repository row is missing; the file is
        /// checked and read before the row lookup.
        /// </summary>
        private Attachment LoadAttachment(string fileNameGuid)
        {
            byte[] fileBytes = null;
            string filePath = Path.Combine(this.ATTACHMENT_FOLDER_DISK, fileNameGuid + ".att");
            if (!File.Exists(filePath))
            {
                return null;
            }

            using (FileStream fs = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                fileBytes = new byte[fs.Length];
                fs.Read(fileBytes, 0, (int)fs.Length);
            }

            // Guid.Parse throws FormatException if fileNameGuid is not a GUID, even when a file by
            // that name exists.
            TicketUserMessageAttachment attachment = _ticketUserMessageAttachmentRepository.Get(Guid.Parse(fileNameGuid));
            if (attachment == null)
            {
                return null;
            }

            Attachment att = new Attachment()
            {
                FileNameGuid = attachment.FileNameGuid,
                FileName = attachment.FileName,
                ContentLength = attachment.ContentLength,
                ContentType = attachment.ContentType,
                Embedded = attachment.Embedded,
                ContentId = attachment.ContentId,
                Data = fileBytes
            };

            return att;
        }

        /// <summary>
        /// Stages the update only; no SaveChanges is issued here.
        /// </summary>
        public void WorkflowUpdateTicket(Ticket ticket)
        {
            _ticketRepository.Update(ticket);
        }

        /// <summary>
        /// Create ticket change state log. Datetime can be nullable because of possibility of ticket import (in case of importing tickets with old dates)
        /// </summary>
        /// <param name="ticket"></param>
        /// <returns></returns>
        public void CreateTicketChangeStateLog(Ticket ticket, DateTime? datetime = null)
        {
            // Finds the state of the most recent log entry by EnteredUtc, or null when the ticket
            // has no log yet.
            TicketStateEnum? previousState = _ticketStateLogRepository.Query().Where(x => x.TicketId == ticket.Id).OrderByDescending(x => x.EnteredUtc).Select(x => (TicketStateEnum?)x.TicketState).FirstOrDefault();
            // A row is added only for the first entry or a real state change; repeated calls with
            // an unchanged state do nothing.
            if (previousState == null || (previousState != null && previousState != ticket.TicketState)) // FIRST ENTRY ADDED
            {
                TicketStateLog log = new TicketStateLog()
                {
                    TicketId = ticket.Id,
                    TicketState = ticket.TicketState,
                    EnteredUtc = datetime ?? DateTime.UtcNow,
                };
                _ticketStateLogRepository.Insert(log);
                // Saved immediately, so the log row is committed together with any other changes
                // pending in the unit of work.
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Same rule as CreateTicketChangeStateLog, applied to the escalation state and its own log
        /// table.
        /// </summary>
        public void CreateTicketChangeStateEscalationLog(Ticket ticket, DateTime? datetime = null)
        {
            TicketEscalationStateEnum? previousState = _ticketStateEscalationLogRepository.Query().Where(x => x.TicketId == ticket.Id).OrderByDescending(x => x.EnteredUtc).Select(x => (TicketEscalationStateEnum?)x.TicketEscalationState).FirstOrDefault();
            if (previousState == null || (previousState != null && previousState != ticket.TicketEscalationState)) // FIRST ENTRY ADDED
            {
                TicketStateEscalationLog log = new TicketStateEscalationLog()
                {
                    TicketId = ticket.Id,
                    TicketEscalationState = ticket.TicketEscalationState,
                    EnteredUtc = datetime ?? DateTime.UtcNow,
                };
                _ticketStateEscalationLogRepository.Insert(log);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// There is at most one draft per user, ticket and channel; SingleOrDefault throws if
        /// duplicates exist. Changes are staged, not saved.
        /// </summary>
        public void SaveMessageDraft(string userProviderKey, int ticketId, string bodyHtml, bool viaEmail)
        {
            TicketUserMessageDraft draft = _ticketUserMessageDraftRepository.Query()
                .Where(x => x.UserProviderKey == userProviderKey && x.TicketId == ticketId && x.ViaEmail == viaEmail)
                .SingleOrDefault();
            if (draft == null)
            {
                draft = new TicketUserMessageDraft()
                {
                    UserProviderKey = userProviderKey,
                    TicketId = ticketId,
                    CreatedUTC = DateTime.UtcNow,
                    BodyHtml = bodyHtml,
                    ViaEmail = viaEmail
                };
                // Old drafts are purged only when a new draft is created, not on updates.
                _ticketUserMessageDraftRepository.Insert(draft);
                _ticketUserMessageDraftRepository.BulkDeleteOldDrafts();
            }
            else
            {
                // Updating refreshes CreatedUTC, so an edited draft counts as new for the purge
                // above.
                draft.CreatedUTC = DateTime.UtcNow;
                draft.BodyHtml = bodyHtml;
                _ticketUserMessageDraftRepository.Update(draft);
            }
        }

        /// <summary>
        /// Removes only the first matching draft; a missing draft is ignored.
        /// </summary>
        public void ClearMessageDraft(string userProviderKey, int ticketId, bool viaEmail)
        {
            TicketUserMessageDraft draft = _ticketUserMessageDraftRepository.Query()
                .Where(x => x.UserProviderKey == userProviderKey && x.TicketId == ticketId && x.ViaEmail == viaEmail)
                .FirstOrDefault();
            if (draft != null)
            {
                _ticketUserMessageDraftRepository.Delete(draft);
            }
        }

        /// <summary>
        /// Returns drafts for both the email and the non-email channel.
        /// </summary>
        public List<TicketUserMessageDraft> LoadMessageDrafts(string userProviderKey, int ticketId)
        {
            return _ticketUserMessageDraftRepository.Query()
                .Where(x => x.UserProviderKey == userProviderKey && x.TicketId == ticketId)
                .ToList();
        }

        public void RenameSubject(int ticketId, string userProviderKey, string userFullName, string subject)
        {
            RenameSubject(ticketId, userProviderKey, userFullName, subject, TicketSysMessageResourceEnum.TicketSubjectRenamed);
        }

        /// <summary>
        /// Note: also works as inner function of RenameSubject.
        /// When called from automation userProviderKey and userFullName must be null.
        /// </summary>
        /// <param name="ticketId"></param>
        /// <param name="subject"></param>
        /// <remarks></remarks>
        public void RenameSubjectByAutomation(int ticketId, string subject)
        {
            RenameSubject(ticketId, null, null, subject, TicketSysMessageResourceEnum.TicketSubjectRenamedByAutomation);
        }

        /// <summary>
        /// Shared by manual and automated renames; resource decides which system message is logged,
        /// and any other value throws.
        /// </summary>
        private void RenameSubject(int ticketId, string userProviderKey, string userFullName, string subject, 
            TicketSysMessageResourceEnum resource)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);
            string origSubject = ticket.Subject;
            // A null or whitespace-only subject becomes "No subject"; otherwise it is cut to 450
            // characters and trimmed.
            string subjectTruncated = !string.IsNullOrWhiteSpace(subject) ? subject.Truncate(450, false).Trim() : "No subject";
            // The comparison uses the cleaned subject, so a rename to the same text logs nothing
            // and saves nothing.
            if (origSubject != subjectTruncated)
            {
                ticket.Subject = subjectTruncated;
                _ticketRepository.Update(ticket);

                if (resource == TicketSysMessageResourceEnum.TicketSubjectRenamed)
                {
                    // The manual message records the subject as the user typed it, while the
                    // automated one records the cleaned, stored subject.
                    InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketSubjectRenamed, false,
                        userFullName, userProviderKey, origSubject, null, subject, null);
                } else if (resource == TicketSysMessageResourceEnum.TicketSubjectRenamedByAutomation)
                {
                    InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketSubjectRenamedByAutomation, false,
                        origSubject, null, ticket.Subject, null);
                } else
                {
                    // The ticket update is already staged at this point but has not been saved.
                    throw new NotImplementedException("Ticket service RenameSubject unknown TicketSysMessageResourceEnum behaviour.");
                }
                _unitOfWork.SaveChanges();

                // The search index is refreshed only after the save, so it reflects the committed
                // subject.
                LuceneTickets.UpdateTicket(ticket);
            }
        }

        /// <summary>
        /// Returns null both for a missing message and for a user without access, so callers cannot
        /// tell the two apart.
        /// </summary>
        public TicketUserMessage GetTicketUserMessage(int messageId, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey, false, null);

            TicketUserMessage message = _ticketUserMessageRepository.Get(messageId);
            if (message == null)
            {
                return null;
            }

            // The message author is always allowed; anyone else needs access to both the ticket,
            // in the standard ticket set, and the message itself.
            bool hasRights = message.UserProviderKey == userProviderKey;
            if (!hasRights)
            {
                hasRights = CanAccessTicket(message.Ticket.Id, userProviderKey, user.IsOperator, user.IsSuperOperator, BaseTicketSetEnum.Standard)
                    && CanAccessTicketMessage(messageId, userProviderKey, user.IsOperator, user.IsSuperOperator);
            }
            if (!hasRights)
            {
                return null;
            }

            return message;
        }

        /// <summary>
        /// Builds a quote only for HTML messages the user may read; plain-text messages and
        /// inaccessible ones give null.
        /// </summary>
        public string LoadTicketUserMessageRequestorQuote(int messageId, bool original, string userProviderKey)
        {
            TicketUserMessage message = GetTicketUserMessage(messageId, userProviderKey);
            if (message != null && message.Html)
            {
                return TicketUserMessageUtils.CreateRequestorQuoteBody(message, original);
            }
            return null;
        }
    }
}
