/*
 * Manages what is attached to a ticket: GALSABEX packages, category items, the spam flag, per-user
 * reminders, postponement, tags and product items. Each method loads entities through the
 * repositories and changes their fields or collections, and changes are committed through the
 * shared _unitOfWork.SaveChanges. After a category change, active SLAs and the last-activity date
 * are refreshed, and category-change automation events run only when the set of item ids actually
 * differs. Marking a ticket as spam can also add the first message's sender to the email
 * blacklist, depending on the configured spam action.
 */
using LinqKit;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        #region GALSABEXPackages
        /// <summary>
        /// Finds or creates the package with the given number and makes sure the ticket belongs to
        /// it. Returns the package Id, which is read only after SaveChanges on the create path.
        /// </summary>
        public int AddGalsabexPackageToTicket(string packageNumber, int ticketId)
        {
            // Trimming lets " 123 " and "123" resolve to the same package. A null packageNumber
            // throws here.
            packageNumber = packageNumber.Trim();
            
            GalsabexPackage pkg = _galsabexPackageRepository.Query().FirstOrDefault(fr => fr.Number == packageNumber);

            if (pkg == null)
            {
                // A new package starts with this ticket as its only member.
                pkg = new GalsabexPackage { Number = packageNumber };
                pkg.Tickets = new List<Ticket>();
                pkg.Tickets.Add(_ticketRepository.Get(ticketId));
                _galsabexPackageRepository.Insert(pkg);
                _unitOfWork.SaveChanges();
                return pkg.Id;
            }
            else
            {
                // The duplicate check makes repeated calls idempotent: nothing is saved and the
                // same Id is returned.
                if (!pkg.Tickets.Any(an => an.Id == ticketId))
                {
                    pkg.Tickets.Add(_ticketRepository.Get(ticketId));
                    _galsabexPackageRepository.Update(pkg);
                    _unitOfWork.SaveChanges();
                }
                return pkg.Id;
            }

        }

        /// <summary>
        /// Detaches a ticket from a package and deletes the package once no tickets remain, so
        /// empty packages are not kept. An unknown packageId does nothing.
        /// </summary>
        public void RemoveGalsabexPackageFromTicket(int packageId, int ticketId)
        {
            GalsabexPackage pkg = _galsabexPackageRepository.Query().FirstOrDefault(fr => fr.Id == packageId);
            if (pkg != null)
            {
                pkg.Tickets.Remove(pkg.Tickets.FirstOrDefault(fr => fr.Id == ticketId));

                // If the ticket was not in the package, the collection is unchanged but the
                // package is still updated and saved.
                if (pkg.Tickets.Any())
                {
                    _galsabexPackageRepository.Update(pkg);
                }
                else
                {
                    _galsabexPackageRepository.Delete(pkg);
                }

                _unitOfWork.SaveChanges();
            }
        }

        public GalsabexPackage GetGalsabexPackage(int packageId)
        {
            return _galsabexPackageRepository.Get(packageId);
        }

        /// <summary>
        /// Matches the number exactly, without the trimming that AddGalsabexPackageToTicket
        /// applies. The query is deferred and returns the tickets of every matching package.
        /// </summary>
        public IQueryable<Ticket> SearchGalsabexPackage(string searchText)
        {
            return _galsabexPackageRepository.Query().Where(wh => wh.Number == searchText).SelectMany(sl => sl.Tickets);
        }

        #endregion GALSABEXPackages

        /// <summary>
        /// Replaces the ticket's items in one category with the single item whose Id equals value,
        /// or with none when value is null. Returns false if the user may not edit the category,
        /// the ticket is null, or the category is limited to services that exclude the ticket's
        /// service.
        /// </summary>
        public bool SetCategoryItems(Ticket ticket, int? value, string userProviderKey, int? category, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            
            if (category == null)
            {
                // When no category is given, it comes from the item. For example, value 7 whose
                // item has CategoryId 3 gives category 3. Here value must match an existing item.
                category = _categoryItemRepository.Query().FirstOrDefault(wh => value == wh.Id).CategoryId;
            }
            
            // Falls back to the item's own category when the category id finds nothing.
            Category cat = _categoryRepository.Get(category) ?? _categoryItemRepository.Get(value).Category;

            // End users and smart users are blocked unless the category explicitly allows them to
            // edit it.
            if (user.IsEndUser || user.IsSmartUser)
            {
                if (!cat.EndUserAndSmartUserCanEdit)
                    return false;
            }

            if (ticket != null)
            {
                // A category with no services applies to every service.
                if (!cat.Services.Any() || cat.Services.Any(an => an.Id == ticket.ServiceId))
                {
                    // ticketCategoryItems is materialized, so lastIds keeps the old ids even after
                    // the items are removed from the ticket below.
                    List<CategoryItem> ticketCategoryItems = ticket.CategoryItems.Where(wh => category == wh.CategoryId).ToList();
                    IEnumerable<int> lastIds = ticketCategoryItems.Select(s => s.Id);

                    foreach (CategoryItem categoryItem in ticketCategoryItems)
                    {
                        ticket.CategoryItems.Remove(categoryItem);
                    }

                    // values holds zero or one id. With value null, the comparison matches
                    // nothing, so the category is simply cleared.
                    List<int> values = _categoryItemRepository.Query().Where(wh => value == wh.Id).Select(s => s.Id).ToList();

                    List<CategoryItem> categoriesItems = _categoryItemRepository.Query().Where(wh => value == wh.Id).ToList();
                    foreach (CategoryItem categoryItem in categoriesItems)
                    {
                        ticket.CategoryItems.Add(categoryItem);
                    }

                    // Saves before refreshing SLAs and the activity date, so both run against the
                    // new category set.
                    _ticketRepository.Update(ticket);
                    _unitOfWork.SaveChanges();

                    _slaService.RefreshActiveTicketSlas(ticket);
                    RefreshLastActivityDate(ticket);

                    // This is a symmetric difference of old and new ids. Old {4} and new {4} fire
                    // no event, while old {4} and new {5}, or old {4} and new {}, fire it.
                    if (lastIds.Except(values).Any() || values.Except(lastIds).Any())
                    {
                        AutomationEventActionCore.CheckAndRunAutomationEvents(ticket, AutomationEventSourceEnum.TicketCategoryChange, actionInterfaceSource);
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Multi-value form without permission or service checks. New items are looked up by id
        /// only, not by categoryId. An unknown ticketId does nothing.
        /// </summary>
        public void SetCategoryItems(int ticketId, int categoryId, List<int> values, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);
            if (ticket != null)
            {
                // Guards against an unloaded collection so the Where and Add calls below work.
                if (ticket.CategoryItems == null)
                {
                    ticket.CategoryItems = new List<CategoryItem>();
                }

                List<CategoryItem> ticketCategoryItems = ticket.CategoryItems.Where(wh => categoryId == wh.CategoryId).ToList();
                IEnumerable<int> lastIds = ticketCategoryItems.Select(s => s.Id);

                foreach (CategoryItem categoryItem in ticketCategoryItems)
                {
                    ticket.CategoryItems.Remove(categoryItem);
                }

                // An empty values list removes every item of the category and adds none.
                List<CategoryItem> categoriesItems = _categoryItemRepository.Query().Where(wh => values.Contains(wh.Id)).ToList();
                List<int> ids = _categoryItemRepository.Query().Where(wh => values.Contains(wh.Id)).Select(s => s.Id).ToList();
                foreach (CategoryItem categoryItem in categoriesItems)
                {
                    ticket.CategoryItems.Add(categoryItem);
                }

                _ticketRepository.Update(ticket);
                _unitOfWork.SaveChanges();
                
                _slaService.RefreshActiveTicketSlas(ticket);
                RefreshLastActivityDate(ticket);

                // Same change test as the single-value form: events fire only when the id sets
                // differ.
                if (lastIds.Except(ids).Any() || ids.Except(lastIds).Any())
                {
                    AutomationEventActionCore.CheckAndRunAutomationEvents(ticket, AutomationEventSourceEnum.TicketCategoryChange, actionInterfaceSource);
                }
            }
        }

        /// <summary>
        /// Only email-sourced tickets can be flagged. The return value says whether the flag was
        /// stored.
        /// </summary>
        public bool SetTicketAsSpam(int ticketId, bool spam)
        {
            bool ret;
            Ticket ticket = _ticketRepository.Get(ticketId);
            if (ticket != null && ticket.TicketSource == TicketSourceEnum.Email)
            {
                ticket.MarkedAsSpam = spam;
                // The timestamp is set when marking and cleared when unmarking.
                ticket.MarkedAsSpamUtc = spam ? DateTime.UtcNow : (DateTime?)null;
                _ticketRepository.Update(ticket);
                _unitOfWork.SaveChanges();
                ret = true;
            }
            else
                ret = false;

            // The blacklist step runs only when marking, only after a successful save, and only
            // when the configured action does something with the sender.
            if(spam && ret && RequestorConfig.loadedConfig.Spam.SpamAction != SpamActionEnum.DoNothingWithSenderEmail)
            {
                MembershipUserR user = MembershipR.GetUser();
                var tum = GetFirstTicketUserMessage(ticketId);
                // Requires the first message to have arrived by email with a syntactically valid
                // sender address.
                if (tum != null && tum.Source == TicketUserMessageSourceEnum.Email && tum.DeliveredEmailFrom != null && StringUtils.IsValidEmail(tum.DeliveredEmailFrom))
                {
                    EmailBlackListActionEnum emailBlackListActionEnum;

                    // DoNothingWithSenderEmail cannot reach this switch because of the guard
                    // above. Count and unknown values throw after the ticket is already saved as
                    // spam.
                    switch (RequestorConfig.loadedConfig.Spam.SpamAction)
                    {
                        case SpamActionEnum.BlockSenderEmail:
                            emailBlackListActionEnum = EmailBlackListActionEnum.BlockEmail;
                            break;
                        case SpamActionEnum.AutomaticallySetTicketsFromSenderEmailAsSpam:
                            emailBlackListActionEnum = EmailBlackListActionEnum.MarkTicketAsSpam;
                            break;
                        case SpamActionEnum.DoNothingWithSenderEmail:
                        case SpamActionEnum.Count:
                        default:
                            throw new NotImplementedException("SpamActionEnum to EmailBlackListActionEnum not defined.");
                    }

                    // Blacklists the sender with the action mapped from the configuration.
                    _emailBlackListService.AddBlackListItem(tum.DeliveredEmailFrom,emailBlackListActionEnum);

                }
            }
            return ret;
        }

        /// <summary>
        /// Each ticket is processed and saved on its own, and the per-ticket results are discarded.
        /// Non-email tickets are skipped silently, and an exception stops the loop with earlier
        /// tickets already saved.
        /// </summary>
        public void SetTicketsAsSpam(List<int> ticketIds, bool spam)
        {
            foreach (var ticketId in ticketIds)
            {
                SetTicketAsSpam(ticketId, spam);
            }
        }
        #region Reminder

        /// <summary>
        /// Keeps at most one reminder per ticket and user: an existing one is rescheduled,
        /// otherwise a new one is added.
        /// </summary>
        public void SetReminder(int ticketId, DateTime dateTimeUtc, string userProviderKey)
        {
            Ticket entity = GetTicket(ticketId);
            if (entity != null)
            {
                TicketReminder alert = entity.TicketReminders.FirstOrDefault(an => an.TicketId == ticketId && an.UserProviderKey == userProviderKey);
                if (alert != null)
                {
                    alert.DateTimeUtc = dateTimeUtc;
                    // Resetting WasSent and ReminderDateUtc lets a rescheduled reminder fire
                    // again.
                    alert.WasSent = false;
                    alert.ReminderDateUtc = null;
                }
                else
                {
                    entity.TicketReminders.Add(new TicketReminder { TicketId = ticketId, UserProviderKey = userProviderKey, DateTimeUtc = dateTimeUtc });
                }
                _ticketRepository.Update(entity);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Removes the user's reminder if there is one. The ticket is updated and saved even when
        /// nothing was removed.
        /// </summary>
        public void DeleteReminder(int ticketId, string userProviderKey)
        {
            Ticket entity = GetTicket(ticketId);
            if (entity != null)
            {
                if (entity.TicketReminders.Any(an => an.TicketId == ticketId && an.UserProviderKey == userProviderKey))
                    entity.TicketReminders.Remove(entity.TicketReminders.First(an => an.TicketId == ticketId && an.UserProviderKey == userProviderKey));

                _ticketRepository.Update(entity);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns null when either the ticket or the user's reminder is missing.
        /// </summary>
        public TicketReminder Reminder(int ticketId, string userProviderKey)
        {
            Ticket entity = GetTicket(ticketId);
            if (entity != null)
            {
                return entity.TicketReminders.FirstOrDefault(an => an.TicketId == ticketId && an.UserProviderKey == userProviderKey);
            }
            return null;
        }

        /// <summary>
        /// Unfiltered query over all reminders, for callers that build their own filters.
        /// </summary>
        public IQueryable<TicketReminder> TicketRemindersQueryable()
        {
            return _ticketReminderRepository.Query();
        }

        #endregion Reminder

        #region Pospone
        /// <summary>
        /// Loads the ticket through the GetTicket overload that takes the user key and operator
        /// flags, and changes nothing if that returns null. A null dateTimeUtc clears the
        /// postponement.
        /// </summary>
        public void SetPostponedUntil(int ticketId, DateTime? dateTimeUtc, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);
            Ticket entity = GetTicket(ticketId, userProviderKey, user.IsOperator, user.IsSuperOperator);
            if (entity != null)
            {
                entity.PostponedUntilUtc = dateTimeUtc;
                _ticketRepository.Update(entity);
                _unitOfWork.SaveChanges();
            }
        }
        #endregion Pospone

        #region TicketTags

        /// <summary>
        /// Only UserAndCompany tags are attached, and at most once per ticket. There is no
        /// repository Update call; the save relies on the ticket fetched from _ticketRepository.
        /// </summary>
        public void AddTagToTicket(int tagId, int ticketId, string whoDidItUserProviderKey)
        {
            Tag tag = _tagService.GetTag(tagId);
            Ticket ticket = _ticketRepository.Get(ticketId);
            
            if (tag != null && tag.Type == TagTypeEnum.UserAndCompany && ticket != null && !ticket.TicketTags.Any(ct => ct.Tag_Id == tagId))
            {
                ticket.TicketTags.Add(new TicketTag { Ticket_Id = ticketId, Tag_Id = tagId, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = whoDidItUserProviderKey });
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Detaches a UserAndCompany tag from the ticket. Other tag types, or a tag not on the
        /// ticket, leave everything unchanged.
        /// </summary>
        public void RemoveTagFromTicket(int tagId, int ticketId)
        {
            Tag tag = _tagService.GetTag(tagId);
            Ticket ticket = _ticketRepository.Get(ticketId);

            if (tag != null && tag.Type == TagTypeEnum.UserAndCompany && ticket != null)
            {
                TicketTag ticketTag = ticket.TicketTags.FirstOrDefault(ct => ct.Tag_Id == tagId);
                if (ticketTag != null)
                {
                    ticket.TicketTags.Remove(ticketTag);
                    // Saving first makes the detachment visible before DeleteEmptyTags runs.
                    _unitOfWork.SaveChanges();
                    _tagService.DeleteEmptyTags();
                }
            }
        }
        #endregion TicketTags

        /// <summary>
        /// Detaches one product item if the user is an operator, owns the item, or has the item's
        /// customer among their customers.
        /// </summary>
        public void DeleteProductItem(int ticketId, int productItemId, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            Ticket ticket = GetTicket(ticketId, userProviderKey, user.IsOperator, user.IsSuperOperator);
            if (ticket != null)
            {
                ProductItem productItem = _productItemRepository.Get(productItemId);
                // Customer ids are compared against the item's optional CustomerId; items without
                // one pass only through the other two conditions.
                List<int> customersIds = user.Customers.Select(c => c.Id).ToList();
                if (user.IsOperator || productItem.UserProviderKey == user.UserProviderKey || (productItem.CustomerId.HasValue && customersIds.Contains(productItem.CustomerId.Value)))
                {
                    ticket.ProductItems.Remove(productItem);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Validates every id before removing anything, so the first denied id returns an error and
        /// leaves the ticket unchanged. Permitted ids that are not on the ticket are skipped
        /// without error.
        /// </summary>
        public OperationMessage DeleteProductItems(int ticketId, List<int> productItemIds, string userProviderKey)
        {
            MembershipUserR user = MembershipR.GetUserByUserProviderKey(userProviderKey);

            Ticket ticket = GetTicket(ticketId, userProviderKey, user.IsOperator, user.IsSuperOperator);
            if (ticket != null)
            {
                List<ProductItem> productItems = new List<ProductItem>();
                foreach (int productItemId in productItemIds)
                {
                    ProductItem productItem = _productItemRepository.Get(productItemId);
                    List<int> customersIds = user.Customers.Select(c => c.Id).ToList();
                    if (user.IsOperator || productItem.UserProviderKey == user.UserProviderKey || (productItem.CustomerId.HasValue && customersIds.Contains(productItem.CustomerId.Value)))
                    {
                        if (ticket.ProductItems.Any(a => a.Id == productItemId))
                        {
                            productItems.Add(productItem);
                        }
                    }
                    else
                    {
                        // This early return happens before any removal, which keeps the operation
                        // all-or-nothing.
                        return new OperationMessage(string.Format("Access denied id: {0}.", productItemId), MessageType.Error);
                    }
                }

                // Removals are applied together and committed with a single SaveChanges.
                foreach (var productItem in productItems)
                {
                    ticket.ProductItems.Remove(productItem);
                }
                _unitOfWork.SaveChanges();
                return new OperationMessage(MessageType.Success);
            }
            // Also returned when GetTicket yields null for this user, not only when the id is
            // unknown.
            return new OperationMessage("The ticket doesn't exist.", MessageType.Error);

        }

    }
}
