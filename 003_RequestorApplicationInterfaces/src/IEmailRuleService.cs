/*
 * Declares email rules: insert, update, delete, reordering by a sorted id list, and the rules of
 * one mailbox. It also covers a rule log written one entry at a time and read as a query.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface IEmailRuleService
    {
        IQueryable<EmailRule> All();
        void Insert(EmailRule emailRule);
        EmailRule Get(int id);
        void Update(EmailRule emailRule);
        void SortEmailRules(List<int> sortedIds);
        void Delete(int id);
        List<EmailRule> EmailRulesForMailbox(int mailboxId);
        void InsertEmailRuleLog(EmailRuleLog log);
        IQueryable<EmailRuleLog> GetAllLogsAsQueryable();
    }
}
