/*
 * Maintains a blacklist of sender addresses and sender domains, each tied to an action, and checks
 * incoming mail against it. Adds and updates first pass the value through
 * RecognizeEmailBlackListItemType, which decides whether it is a full address or an '@domain'
 * entry and rejects anything else; only after that do they touch the repository and save.
 * CheckEmailInBlacklist derives both forms from the sender, picks one matching item, records a log
 * entry on that item and returns its action. Deleting an item detaches its logs first so that they
 * outlive it.
 */
using System;
using System.Linq;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class EmailBlackListService : IEmailBlackListService
    {
        private IUnitOfWork _unitOfWork;
        private IEmailBlackListItemRepository _emailBlackListItemRepository;
        private IEmailBlackListLogRepository _emailBlackListLogRepository;

        public EmailBlackListService(IUnitOfWork unitOfWork, IEmailBlackListItemRepository emailBlackListItemRepository, IEmailBlackListLogRepository emailBlackListLogRepository)
        {
            _unitOfWork = unitOfWork;
            _emailBlackListItemRepository = emailBlackListItemRepository;
            _emailBlackListLogRepository = emailBlackListLogRepository;
        }

        public IQueryable<EmailBlackListItem> EmailBlackListItemsQuery()
        {
            return _emailBlackListItemRepository.Query();
        }

        /// <summary>
        /// Returns an error message for an empty value or for one that is neither form. The out
        /// type is set to EmailAddress up front because an out parameter must be assigned on every
        /// path. Both callers read it only after a successful recognition.
        /// </summary>
        private OperationMessage RecognizeEmailBlackListItemType(string value, out EmailBlackListItemTypeEnum type)
        {
            type = EmailBlackListItemTypeEnum.EmailAddress;

            if (String.IsNullOrEmpty(value))
            {
                return new OperationMessage("Value is required.", MessageType.Error);
            }
            if (value.IsValidEmail())
            {
                type = EmailBlackListItemTypeEnum.EmailAddress;
                return new OperationMessage("OK", MessageType.Success);
            }
            // Domain entries start with '@' followed by dot-separated labels of letters, digits
            // and inner hyphens, matched case-insensitively. For example, '@example.com' passes,
            // while 'example.com' and '@example' fail.
            if (System.Text.RegularExpressions.Regex.IsMatch(value, @"^@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                type = EmailBlackListItemTypeEnum.EmailDomain;
                return new OperationMessage("OK", MessageType.Success);
            }
            return new OperationMessage("E-mail is not valid.", MessageType.Error);
        }

        public OperationMessage AddBlackListItem(string value, EmailBlackListActionEnum action)
        {
            // Recognize item type
            EmailBlackListItemTypeEnum type;
            var messageRecognize = RecognizeEmailBlackListItemType(value, out type);
            if (messageRecognize.Success)
            {
                // Duplicates are judged on the pair of value and action, so the same value may be
                // listed once per action.
                if (_emailBlackListItemRepository.Query().Where(x => x.Value == value && x.Action == action).Any())
                {
                    return new OperationMessage("This item already exists in blacklist.", MessageType.Error);
                }

                _emailBlackListItemRepository.Insert(new EmailBlackListItem() { Value = value, Type = type, Action = action });
                _unitOfWork.SaveChanges();
            }
            // On success this is the 'OK' message from recognition, and on failure it is the
            // recognition error.
            return messageRecognize;
        }

        public EmailBlackListItem GetEmailBlackListItem(int id)
        {
            return _emailBlackListItemRepository.Get(id);
        }

        public OperationMessage UpdateBlackListItem(int id, string value, EmailBlackListActionEnum action)
        {
            // Recognize item type
            EmailBlackListItemTypeEnum type;
            var messageRecognize = RecognizeEmailBlackListItemType(value, out type);
            if (messageRecognize.Success)
            {
                var item = _emailBlackListItemRepository.Get(id);
                item.Value = value;
                item.Type = type;
                item.Action = action;
                _emailBlackListItemRepository.Update(item);
                _unitOfWork.SaveChanges();
            }
            return messageRecognize;
        }

        public void DeleteBlackListItem(int id)
        {
            var item = _emailBlackListItemRepository.Get(id);

            // Remove constrain to Email Black List Log
            foreach (var log in item.EmailBlackListLogs)
            {
                // Clearing both the navigation and the foreign key id keeps the log rows but
                // unlinks them, so the item can be removed in the same save without its logs still
                // referencing it.
                log.EmailBlackListItem = null;
                log.EmailBlackListItemId = null;
            }

            _emailBlackListItemRepository.Delete(item);
            _unitOfWork.SaveChanges();
        }

        public EmailBlackListActionEnum? CheckEmailInBlacklist(Rebex.Mail.MailMessage email, int mailboxId)
        {
            var fromAddress = email.From.FirstOrDefault()?.Address;
            if (fromAddress != null)
            {
                var index = fromAddress.IndexOf("@");
                string emailDomain = (index > 0) ? fromAddress.Substring(index) : fromAddress;


                // An item matches by exact address or by domain, each only under its own type.
                // When several items match, ordering by Action and taking the first picks the one
                // with the lowest action value.
                var itemsInBlackList = _emailBlackListItemRepository.Query()
                     .Where(i =>
                               (i.Value == fromAddress && i.Type == EmailBlackListItemTypeEnum.EmailAddress) ||
                               (i.Value == emailDomain && i.Type == EmailBlackListItemTypeEnum.EmailDomain)
                     )
                     .OrderBy(i => i.Action);

                var itemInBlacklist = itemsInBlackList.FirstOrDefault();
                if (itemInBlacklist != null)
                {
                    // Log if email matches blacklist filter
                    itemInBlacklist.EmailBlackListLogs.Add(new EmailBlackListLog()
                    {
                        CreatedUtc = DateTime.UtcNow,
                        MessageId = email.MessageId?.Id,
                        ServiceMailboxId = mailboxId,
                        Subject = email.Subject.Truncate(512),
                        Sender = email.From == null ? "" : String.Join(", ", email.From.Select(sl => sl.Address)).Truncate(256),
                        Recipient = email.To == null ? "" : String.Join(", ", email.To.Select(sl => sl.Address)).Truncate(256),
                        Action = itemInBlacklist.Action
                    });

                    // The log entry is committed here, so every positive check writes one log row.
                    _unitOfWork.SaveChanges();

                    // Return action
                    return itemInBlacklist.Action;
                }
            }
            // Null means there was no sender address or no matching item, so the mail is not
            // blacklisted.
            return null;
        }
    }
}
