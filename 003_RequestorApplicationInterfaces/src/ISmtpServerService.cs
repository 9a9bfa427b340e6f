/*
 * Declares SMTP server management: listing, querying, adding, updating by id, enabling or
 * disabling, deleting and choosing a default server. It also logs a send attempt of a Rebex
 * MailMessage with the server, sent flag, error text and nullable status code, with the logs
 * readable as an IQueryable.
 */
namespace Requestor.Application.Interfaces
{
    #region

    using System.Collections.Generic;
    using System.Linq;

    using Rebex.Mail;

    using Requestor.Domain.Model.Entities;

    #endregion

    public interface ISmtpServerService
    {
        List<SmtpServer> GetAll();

        IQueryable<SmtpServer> SmtpServersQueryable();

        void Insert(SmtpServer smtpServer);

        SmtpServer Get(int id);

        void Update(int id, SmtpServer smtpServer);

        void SetDefaultSmtpServer(int smtpServerId);

        void DeleteSmtpServer(int id);

        void DisableOrEnableSmtpServer(int id, bool enable);

        SmtpServer GetDefaultSmtp();

        void CreateSmtpLog(MailMessage rmail, SmtpServer smtpServer, bool sent, string error, int? smtpStatusCode);

        IQueryable<SmtpLog> SmtpLogQueryable();
    }
}
