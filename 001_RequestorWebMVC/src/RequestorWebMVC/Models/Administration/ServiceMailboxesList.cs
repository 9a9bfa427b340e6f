using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models.Administration
{
    /// <summary>
    /// The service mailboxes listed by IncomingEmails/Index.
    /// </summary>
    public class ServiceMailboxesList
    {
        public List<ServiceMailbox> ServiceMailboxes { get; set; }
    }

    /// <summary>
    /// One row of IncomingEmails/Diagnostics (_MailboxDiagnostics); the counts come from
    /// GetMailboxDiagnosticsData.
    /// </summary>
    public class MailboxDiagnosticsModel
    {
        public int Id { get; set; }

        public string EmailAddress { get; set; }

        public EmailServerTypeEnum EmailServerType { get; set; }
    }
}
