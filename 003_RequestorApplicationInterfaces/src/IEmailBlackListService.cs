/*
 * Declares blacklist entries made of a string value and an action, with add and update answering
 * through OperationMessage. CheckEmailInBlacklist takes a Rebex MailMessage and a mailbox id and
 * returns a nullable action.
 */
using System.Linq;
using Rebex.Mail;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;

namespace Requestor.Application.Interfaces
{
    public interface IEmailBlackListService
    {
        IQueryable<EmailBlackListItem> EmailBlackListItemsQuery();
        OperationMessage AddBlackListItem(string value, EmailBlackListActionEnum action);
        EmailBlackListItem GetEmailBlackListItem(int id);
        OperationMessage UpdateBlackListItem(int id, string value, EmailBlackListActionEnum action);
        void DeleteBlackListItem(int id);

        EmailBlackListActionEnum? CheckEmailInBlacklist(MailMessage email, int mailboxId);
    }
}
