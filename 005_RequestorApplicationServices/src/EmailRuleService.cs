/*
 * Manages email rules, their conditions and their logs through repositories, and commits each
 * change with SaveChanges on the shared unit of work. Each rule has an Index that sets its order.
 * Insert appends a rule at the end, SortEmailRules rewrites every Index, and EmailRulesForMailbox
 * returns the enabled rules for a mailbox in that order. Update and Delete remove a rule's stored
 * conditions before replacing or deleting the rule. Delete keeps the rule's log rows but sets
 * their rule id to null. Logs are written only when the clear-log setting is enabled, and each
 * write is followed by a purge of old logs.
 */
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class EmailRuleService : IEmailRuleService
    {
        private IEmailRuleRepository _emailRuleRepository;
        private IEmailRuleConditionRepository _emailRuleConditionRepository;
        private IEmailRuleLogRepository _emailRuleLogRepository;
        private IUnitOfWork _unitOfWork;


        public EmailRuleService(IEmailRuleRepository emailRuleRepository, IEmailRuleConditionRepository emailRuleConditionRepository, IEmailRuleLogRepository emailRuleLogRepository, IUnitOfWork unitOfWork)
        {
            _emailRuleRepository = emailRuleRepository;
            _emailRuleConditionRepository = emailRuleConditionRepository;
            _emailRuleLogRepository = emailRuleLogRepository;
            _unitOfWork = unitOfWork;
        }

        public IQueryable<EmailRule> All()
        {
            return _emailRuleRepository.Query();
        }

        public EmailRule Get(int id)
        {
            return _emailRuleRepository.Get(id);
        }

        public void Insert(EmailRule emailRule)
        {
            // New rules go to the end of the order: the new one gets the highest stored Index
            // plus one, or 0 when no rule is stored.
            emailRule.Index = (_emailRuleRepository.Query().Max(x => (int?)x.Index) ?? -1) + 1;
            _emailRuleRepository.Insert(emailRule);
            _unitOfWork.SaveChanges();
        }

        public void Update(EmailRule emailRule)
        {
            // Fields are copied onto the stored entity rather than attaching the incoming object;
            // if no rule has this id, nothing is changed or saved.
            var dbRule = _emailRuleRepository.Get(emailRule.Id);
            if (dbRule != null)
            {
                dbRule.ActionForward = emailRule.ActionForward;
                dbRule.ActionIgnoreEmail = emailRule.ActionIgnoreEmail;
                dbRule.ActionIgnoreEmailAndReject = emailRule.ActionIgnoreEmailAndReject;
                dbRule.ActionReply = emailRule.ActionReply;
                dbRule.Disable = emailRule.Disable;
                dbRule.ForwardEmailList = emailRule.ForwardEmailList;
                dbRule.Name = emailRule.Name;
                dbRule.ReplySubject = emailRule.ReplySubject;
                dbRule.ReplyText = emailRule.ReplyText;
                // The stored mailbox links are cleared before the incoming collection is assigned
                // in their place.
                dbRule.ServiceMailboxes.Clear();
                dbRule.ServiceMailboxes = emailRule.ServiceMailboxes;
                dbRule.StopProcessingOtherRules = emailRule.StopProcessingOtherRules;

                // Stored conditions are found by rule id and deleted, then replaced by the
                // incoming list; ToList loads them before the loop deletes any.
                foreach (var c in _emailRuleConditionRepository.Query().Where(wh => wh.EmailRuleId == emailRule.Id).ToList())
                {
                    _emailRuleConditionRepository.Delete(c);
                }
                dbRule.Conditions = emailRule.Conditions;
                _unitOfWork.SaveChanges();
            }
        }
        public void SortEmailRules(List<int> sortedIds)
        {
            // An ordering is applied only when the id count equals the number of stored rules;
            // otherwise nothing changes. For example, with three rules, [7, 2, 5] gives rule 7
            // Index 0, rule 2 Index 1 and rule 5 Index 2. Ids with no stored rule are skipped,
            // leaving their position unused.
            if (sortedIds != null && _emailRuleRepository.Query().Count() == sortedIds.Count)
            {
                for (int i = 0; i < sortedIds.Count; i++)
                {
                    var emailRule = _emailRuleRepository.Get(sortedIds[i]);
                    if (emailRule != null)
                    {
                        emailRule.Index = i;
                        _emailRuleRepository.Update(emailRule);
                    }
                }
                _unitOfWork.SaveChanges();
            }
        }
        public void Delete(int id)
        {
            // Dependents are handled first: conditions are deleted, mailbox links are cleared, and
            // log rows are detached by nulling EmailRuleId. All of this is committed together with
            // the rule's deletion in one SaveChanges.
            foreach (var c in _emailRuleConditionRepository.Query().Where(wh => wh.EmailRuleId == id).ToList())
            {
                _emailRuleConditionRepository.Delete(c);
            }

            var emailRule = _emailRuleRepository.Get(id);
            emailRule.ServiceMailboxes.Clear();

            var logs = _emailRuleLogRepository.Query().Where(w => w.EmailRuleId == id).ToList();
            foreach (var l in logs)
            {
                l.EmailRuleId = null;
            }

            _emailRuleRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }



        public List<EmailRule> EmailRulesForMailbox(int mailboxId)
        {
            // A rule applies when it lists no mailboxes, which means every mailbox, or when it
            // lists this mailbox id, and when it is not disabled. Results follow Index, the order
            // kept by Insert and SortEmailRules.
            return _emailRuleRepository.Query().Where(wh => (!wh.ServiceMailboxes.Any() || wh.ServiceMailboxes.Any(an => an.Id == mailboxId)) && !wh.Disable).OrderBy(or => or.Index).ToList();

        }

        public void InsertEmailRuleLog(EmailRuleLog log)
        {
            // When the setting is disabled, the log is dropped without being stored. Otherwise
            // each stored log triggers DeleteAfterDays, so old logs are pruned after every insert.
            if (RequestorConfig.loadedConfig.EmailRuleClearLogSetting.Enable)
            {
                _emailRuleLogRepository.Insert(log);
                _unitOfWork.SaveChanges();
                DeleteAfterDays();
            }
        }

        public IQueryable<EmailRuleLog> GetAllLogsAsQueryable()
        {
            return _emailRuleLogRepository.Query();
        }

        public void DeleteAfterDays()
        {
            // The retention in days comes from the same config section as the enable flag; which
            // logs count as expired is decided by the repository.
            _emailRuleLogRepository.DeleteLogsAfterDays(RequestorConfig.loadedConfig.EmailRuleClearLogSetting.Days);
        }


    }
}
