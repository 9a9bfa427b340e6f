/*
 * Manages SMTP server records and the log of send attempts through repositories, with a unit of
 * work whose SaveChanges each mutating method calls after changing entities fetched from those
 * repositories. SetDefaultSmtpServer clears every default flag before setting a new one, and
 * DeleteSmtpServer promotes another enabled server when the default is removed. Before deleting a
 * server, it unlinks the mailboxes and log entries that point at it. CreateSmtpLog records one
 * send attempt and then purges log entries older than a configured number of days.
 */
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;

namespace Requestor.Application.Services
{
    public class SmtpServerService : ISmtpServerService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ISmtpServerRepository _smtpServerRepository;
        private readonly IServiceMailboxRepository _serviceMailboxRepository;
        private readonly ISmtpLogRepository _smtpLogRepository;

        public SmtpServerService(ISmtpServerRepository smtpServerRepository,
        IServiceMailboxRepository serviceMailboxRepository,
        ISmtpLogRepository smtpLogRepository,
        IUnitOfWork unitOfWork)
        {
            _smtpServerRepository = smtpServerRepository;
            _serviceMailboxRepository = serviceMailboxRepository;
            _smtpLogRepository = smtpLogRepository;
            _unitOfWork = unitOfWork;
        }

        public void DeleteSmtpServer(int id)
        {
            var smtpServer = _smtpServerRepository.Get(id);
            // When the default is deleted, another enabled server takes over. System servers come
            // first because true sorts before false in descending order. If no other server is
            // enabled, no default remains.
            if (smtpServer.IsDefault)
            {
                var defaultSmptServer = _smtpServerRepository.Query()
                                                             .Where(x => x.Enable == true && x.Id != id)
                                                             .OrderByDescending(x => x.IsSystem)
                                                             .FirstOrDefault();
                if (defaultSmptServer != null)
                {
                    defaultSmptServer.IsDefault = true;
                }
            }
            // Mailboxes and log entries that reference this server get a null server id. They are
            // kept rather than deleted and no longer point at the removed row.
            var serviceMailboxList = _serviceMailboxRepository.Query()
                                                              .Where(x => x.SmtpServerId == id).ToList();
            foreach (var serviceMailbox in serviceMailboxList)
            {
                serviceMailbox.SmtpServerId = null;
            }
            var smptLogs = _smtpLogRepository.Query()
                                            .Where(x => x.SmtpServerId == id).ToList();
            foreach (var smptLog in smptLogs)
            {
                smptLog.SmtpServerId = null;
            }
            _smtpServerRepository.Delete(id);
            // A single save commits the promotion, the unlinking and the delete together.
            _unitOfWork.SaveChanges();
        }

        public void DisableOrEnableSmtpServer(int id, bool enable)
        {
            SmtpServer smtpServer = _smtpServerRepository.Get(id);
            // An unknown id is ignored and nothing is saved.
            if (smtpServer != null)
            {
                smtpServer.Enable = enable;
                _unitOfWork.SaveChanges();
            }
        }

        public SmtpServer Get(int id)
        {
            return _smtpServerRepository.Get(id);
        }

        public List<SmtpServer> GetAll()
        {
            // System servers are listed first; rows within each group keep the order the query
            // returns.
            return _smtpServerRepository
                .Query()
                .OrderByDescending(x => x.IsSystem)
                .ToList();
        }

        public void Insert(SmtpServer smtpServer)
        {
            _smtpServerRepository.Insert(smtpServer);
            _unitOfWork.SaveChanges();
        }

        public void SetDefaultSmtpServer(int smtpServerId)
        {
            // Clears every current default flag, including the target's own.
            var defaultSmtpServers = _smtpServerRepository.Query()
                          .Where(p => p.IsDefault).ToList();
            foreach (var defaultSmtpServer in defaultSmtpServers)
            {
                defaultSmtpServer.IsDefault = false;
            }
            var smtpServer = _smtpServerRepository.Get(smtpServerId);
            // If the target is disabled, the flags were still cleared above, so this save leaves
            // no default server.
            if (smtpServer.Enable)
            {
                smtpServer.IsDefault = true;
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns the query before it runs, so callers can add filters or paging before executing
        /// it.
        /// </summary>
        public IQueryable<SmtpServer> SmtpServersQueryable()
        {
            return _smtpServerRepository.Query();
        }

        public void Update(int id, SmtpServer smtpServer)
        {
            // Copies only the connection fields listed here. Enable, IsDefault and IsSystem are
            // left unchanged; the dedicated methods set them. An unknown id saves nothing.
            var entityToUpdate = _smtpServerRepository.Get(id);
            if (entityToUpdate != null)
            {
                entityToUpdate.Host = smtpServer.Host;
                entityToUpdate.Name = smtpServer.Name;
                entityToUpdate.Password = smtpServer.Password;
                entityToUpdate.Port = smtpServer.Port;
                entityToUpdate.Ssl = smtpServer.Ssl;
                entityToUpdate.Username = smtpServer.Username;
                entityToUpdate.MessagesMinuteLimit = smtpServer.MessagesMinuteLimit;
                _unitOfWork.SaveChanges();
            }
        }

        public SmtpServer GetDefaultSmtp()
        {
            // Returns null when no server is flagged as default.
            return _smtpServerRepository.Query().FirstOrDefault(x => x.IsDefault);
        }

        public void CreateSmtpLog(Rebex.Mail.MailMessage rmail, SmtpServer smtpServer, bool sent, string error, int? smtpStatusCode)
        {
            // Builds each recipient part separately, and an absent or empty list gives null. For
            // example, To a@x and b@x with CC c@x gives "a@x;b@x" and "CC: c@x". The join below
            // drops the null BCC part and produces "a@x;b@x; CC: c@x".
            string to = rmail.To != null && rmail.To.Any() ?
                    String.Format("{0}", String.Join(";", rmail.To.Select(x => x.Address))) : null;

            string cc = rmail.CC != null && rmail.CC.Any() ?
                          String.Format("CC: {0}", String.Join(";", rmail.CC.Select(x => x.Address))) : null;

            string bcc = rmail.Bcc != null && rmail.Bcc.Any() ?
                String.Format("BCC: {0}", String.Join(";", rmail.Bcc.Select(x => x.Address))) : null;


            // From takes only the first sender address, and the subject is cut to 256 characters.
            var smtpLog = new SmtpLog()
            {
                CreatedUtc = DateTime.UtcNow,
                From = rmail.From.First().Address,
                ToAddresses = String.Join("; ", new string[] { to, cc, bcc }
                              .Where(x => !string.IsNullOrEmpty(x)).ToList()) ?? "-",
                Subject = rmail.Subject.Truncate(256, false),
                Sent = sent,
                Error = error,
                SmtpStatusCode = smtpStatusCode,
                SmtpServer = smtpServer
            };
            // The log entry is saved before the purge, so the purge step runs after the new record
            // is already stored.
            _smtpLogRepository.Insert(smtpLog);
            _unitOfWork.SaveChanges();

            // Clear smtp log older than x days
            _smtpLogRepository.DeleteLogsAfterDays(Application.Core.Config.RequestorConfig.loadedConfig.ClearLogsSettings.SmtpHistoryDays);
        }

        /// <summary>
        /// Returns the log query before it runs, for callers to filter or page.
        /// </summary>
        public IQueryable<SmtpLog> SmtpLogQueryable()
        {
            return _smtpLogRepository.Query();
        }
    }
}
