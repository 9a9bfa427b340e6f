/*
 * Keeps tags and their links to tickets, customers and users, with every name match done on the
 * stored NameLower so that case is ignored. Callers create, rename, recolor or delete single tags,
 * or replace a target's whole tag set with a list of names through SetTagsTo, which can create
 * tags and links as it goes. Changes are queued through the repositories and written with
 * _unitOfWork.SaveChanges. When user links change, MembershipR refreshes each affected user only
 * after that save, so the refreshed data sees the new links. DeleteEmptyTags runs after
 * SetTagsTo's saves and removes tags that no longer have any links.
 */
using LinqKit;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Requestor.Application.Core.Utils;

namespace Requestor.Application.Services
{
    public class TagService : ITagService
    {
        private ITagRepository _tagRepository;
        private ITicketTagRepository _ticketTagRepository;
        private ITicketRepository _ticketRepository;
        ICustomerRepository _customerRepository;
        private IUserTagRepository _userTagRepository;
        /// <summary>
        /// The writing methods call SaveChanges on this after their repository changes.
        /// </summary>
        private IUnitOfWork _unitOfWork;

        public TagService(ITagRepository tagRepository, ITicketTagRepository ticketTagRepository, IUnitOfWork unitOfWork, ITicketRepository ticketRepository, ICustomerRepository customerRepository, IUserTagRepository userTagRepository)
        {
            _tagRepository = tagRepository;
            _ticketTagRepository = ticketTagRepository;
            _unitOfWork = unitOfWork;
            _ticketRepository = ticketRepository;
            _customerRepository = customerRepository;
            _userTagRepository = userTagRepository;
        }

        public void DeleteEmptyTags()
        {
            // Matches tags with no ticket, customer or user link that are not Static. ToList loads
            // them all before any Delete call, so the query is not enumerated while rows are being
            // removed.
            var tagsToDelete = _tagRepository.Query().Where(tg => tg.Tickets.Any() == false && tg.Customers.Any() == false && tg.Users.Any() == false && tg.Static == false).ToList();
            foreach (var tag in tagsToDelete)
            {
                if (tag != null)
                {
                    _tagRepository.Delete(tag.Id);
                }
            }
            // One save covers every deletion. It still runs when nothing matched.
            _unitOfWork.SaveChanges();
        }

        public IQueryable<Tag> AllTagsQueryable(TagTypeEnum? type)
        {
            // Compares the enum values as ints. A null type returns every tag. The result is a
            // deferred query that callers can keep filtering.
            if (type != null)
                return _tagRepository.Query().Where(wh => (int)wh.Type == (int)type.Value);
            else
                return _tagRepository.Query();
        }

        public void DeleteTag(int id)
        {
            var dbItem = _tagRepository.Get(id);
            if (dbItem != null)
            {
                // The user keys are copied out before the delete, so the refresh loop below never
                // reads the removed tag's Users. An unknown id does nothing.
                var userProviderKeys = dbItem.Users.Select(u => u.UserProviderKey).ToList();
                _tagRepository.Delete(id);
                _unitOfWork.SaveChanges();

                foreach (var up in userProviderKeys)
                {
                    // Runs after SaveChanges, so each former holder of the tag is reloaded without
                    // it.
                    MembershipR.RefreshUserByUserProviderKey(up);
                }
            }
        }

        public Tag GetTag(int id)
        {
            return _tagRepository.Get(id);
        }

        public void UpdateTag(int id, bool staticValue, string userProviderKey)
        {
            Tag ticketTag = _tagRepository.Get(id);
            if (ticketTag != null)
            {
                // Only an operator's change is applied. For anyone else the call returns without
                // changing anything.
                if (MembershipR.GetUserByUserProviderKey(userProviderKey).IsOperator == true)
                {
                    ticketTag.Static = staticValue;
                    _unitOfWork.SaveChanges();
                }
            }
        }

        public void UpdateTag(int id, string color, string userProviderKey)
        {
            Tag ticketTag = _tagRepository.Get(id);
            if (ticketTag != null)
            {
                if (MembershipR.GetUserByUserProviderKey(userProviderKey).IsOperator == true)
                {
                    // Text and border colors are derived from the new background color, so the
                    // three always change together here.
                    ticketTag.TextColor = ColorUtils.GetTextColor(color);
                    ticketTag.BorderColor = ColorUtils.GetBorderColor(color);
                    ticketTag.BackgroundColor = color;
                    _unitOfWork.SaveChanges();
                }
            }
        }

        public void ChangeName(int id, string name)
        {
            Tag oldTicketTag = _tagRepository.Get(id);
            if (oldTicketTag != null) // Nothing to do if tag doesn't exist
            {
                // If another tag of the same type already has the new name, the two are merged
                // instead of renamed. For example, renaming tag 5 "Bug" to "urgent" while tag 9
                // "Urgent" exists moves tag 5's links onto tag 9, deletes tag 5 and leaves 9's
                // name as it was. Types other than Ticket and UserAndCompany fall to the default
                // branch and are left unchanged.
                if (this.TagExists(id, name, oldTicketTag.Type)) //  Tag with new name already exists
                {
                    switch (oldTicketTag.Type)
                    {
                        case TagTypeEnum.Ticket:
                            // The match compares NameLower just as TagExists does, so it finds the
                            // tag that TagExists saw.
                            Tag fromTag = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == name.ToLower() && fr.Type == oldTicketTag.Type && fr.Id != id);

                            // Loops over a ToList snapshot of the links. Tickets already tagged
                            // with fromTag are skipped, so no ticket gets the surviving tag twice.
                            // Copies keep the original creation time and owner.
                            foreach (TicketTag ticket in oldTicketTag.Tickets.ToList())
                            {
                                if (!fromTag.Tickets.Any(an => an.Ticket_Id == ticket.Ticket_Id))
                                {
                                    fromTag.Tickets.Add(new TicketTag()
                                    {
                                        Tag_Id = fromTag.Id,
                                        CreationDateUtc = ticket.CreationDateUtc,
                                        OwnerUserProviderKey = ticket.OwnerUserProviderKey,
                                        Ticket_Id = ticket.Ticket_Id
                                    });
                                }
                            }

                            // Deleting the old tag after its links were copied means its tickets
                            // keep the merged tag. Only ticket links are moved for this type.
                            _tagRepository.Delete(oldTicketTag);
                            _unitOfWork.SaveChanges();
                            break;
                        case TagTypeEnum.UserAndCompany:
                            // Captured before the old tag is deleted, for the refresh after the
                            // save.
                            var oldUserProviderKeys = oldTicketTag.Users.Select(u => u.UserProviderKey).ToList();

                            // The match compares NameLower just as TagExists does, so it finds the
                            // tag that TagExists saw.
                            Tag fromTag2 = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == name.ToLower() && fr.Type == oldTicketTag.Type && fr.Id != id);

                            // Users and customers are moved separately. Each copy is skipped when
                            // the surviving tag already links that user or customer, and each copy
                            // keeps the original creation time and owner.
                            foreach (UserTag user in oldTicketTag.Users)
                            {
                                if (!fromTag2.Users.Any(an => an.UserProviderKey == user.UserProviderKey))
                                {
                                    fromTag2.Users.Add(new UserTag()
                                    {
                                        TagId = fromTag2.Id,
                                        CreationDateUtc = user.CreationDateUtc,
                                        OwnerUserProviderKey = user.OwnerUserProviderKey,
                                        UserProviderKey = user.UserProviderKey
                                    });
                                }
                            }

                            foreach (CustomerTag customer in oldTicketTag.Customers)
                            {
                                if (!fromTag2.Customers.Any(an => an.CustomerId == customer.CustomerId))
                                {
                                    fromTag2.Customers.Add(new CustomerTag()
                                    {
                                        TagId = fromTag2.Id,
                                        CreationDateUtc = customer.CreationDateUtc,
                                        OwnerUserProviderKey = customer.OwnerUserProviderKey,
                                        CustomerId = customer.CustomerId
                                    });
                                }
                            }
                            _tagRepository.Delete(oldTicketTag);
                            _unitOfWork.SaveChanges();

                            // Refreshes the users who moved from the old tag to the merged one,
                            // after their links were saved.
                            foreach (var up in oldUserProviderKeys)
                            {
                                MembershipR.RefreshUserByUserProviderKey(up);
                            }
                            break;
                        default:
                            // Undefined
                            break;
                    }
                }
                else // Easy case.  Simply change the name.
                {
                    // This branch also handles a change of case on the same tag, such as "bug" to
                    // "Bug", because TagExists ignores the tag's own id.
                    oldTicketTag.Name = name;
                    oldTicketTag.NameLower = name.ToLower();
                    _unitOfWork.SaveChanges();
                }
            }
        }

        private bool TagExists(int id, string name, TagTypeEnum type)
        {
            // Excludes the tag's own id so that a tag never collides with itself. The new name is
            // lowered before it is compared with NameLower.
            return _tagRepository.Query().Any(fr => fr.NameLower == name.ToLower() && fr.Type == type && fr.Id != id);
        }

        public bool TagNameExists(string name, TagTypeEnum type)
        {
            // Unlike TagExists, the name is not lowered here, so a match needs the caller to pass
            // it in lower case.
            return _tagRepository.Query().Any(an => an.NameLower == name && an.Type == type);
        }

        public void CreateTag(string name, TagTypeEnum type)
        {
            // Uses the default gray color and isStatic true, and the new id is not returned.
            CreateTag(name, null, type);
        }

        public int CreateTag(string name, string color, TagTypeEnum type, bool isStatic = true)
        {
            // A null or empty color falls back to gray.
            if (string.IsNullOrEmpty(color))
                color = "#f0f0f0"; // gray 

            var tag = new Tag()
            {
                BackgroundColor = color,
                Name = name,
                NameLower = name.ToLower(),
                Static = isStatic,
                Type = type,
                TextColor = ColorUtils.GetTextColor(color),
                BorderColor = ColorUtils.GetBorderColor(color)
            };

            _tagRepository.Insert(tag);
            _unitOfWork.SaveChanges();
            // Read after SaveChanges so it holds the key given to the saved row.
            return tag.Id;
        }

        public IQueryable<TicketTag> AllTicketTagsQueryable()
        {
            return _ticketTagRepository.Query();
        }

        public void SetTagsTo(int? id, string userProviderKey, List<string> tags, string userProviderKeyWhoSetTheTag, TagTypeEnum type)
        {
            // Tags created by this method are gray. The owner of each new link is the user who set
            // the tag, not the tagged target.
            string colorGray = "#f0f0f0";
            switch (type)
            {
                case TagTypeEnum.Ticket:
                    var userData1 = Application.Core.Users.MembershipR.GetUserByUserProviderKey(userProviderKeyWhoSetTheTag);
                    // The ticket is loaded with the setting user's operator flags. For this type
                    // id must have a value. A null result, such as a deleted ticket, leaves
                    // everything unchanged.
                    var ticket = _ticketRepository.GetTicket(id.Value, userData1.UserProviderKey, userData1.IsOperator, userData1.IsSuperOperator);
                    if (tags == null)
                    {
                        // A null list is treated as empty, so every tag on the target is removed.
                        tags = new List<string>();
                    }
                    if (ticket != null)// Ticket might have been deleted
                    {
                        // First pass removes links whose tag name is not in the list, compared
                        // without case. For example, a ticket tagged "A" and "B" given ["b", "C"]
                        // loses "A", keeps "B" and gets "C" in the next pass.
                        foreach (var tuf in ticket.TicketTags.Where(ttg => tags.Any(an => an.ToLower() == ttg.Tag.NameLower) == false).ToList())
                        {
                            ticket.TicketTags.Remove(tuf);
                        }

                        // Second pass adds names not yet linked. A name with no tag of this type
                        // creates a new tag that already carries the link. Otherwise a link to the
                        // found tag is added.
                        foreach (var tag in tags.Where(tg => !ticket.TicketTags.Any(an => an.Tag.NameLower == tg.ToLower())).ToList())
                        {
                            var dbTag = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == tag.ToLower() && fr.Type == type);
                            if (dbTag == null)
                            {   // Create
                                _tagRepository.Insert(new Tag() { BackgroundColor = colorGray, TextColor = ColorUtils.GetTextColor(colorGray), Type = type, BorderColor = ColorUtils.GetBorderColor(colorGray), Name = tag, NameLower = tag.ToLower(), Tickets = new List<TicketTag>() { new TicketTag() { Ticket_Id = ticket.Id, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = userData1.UserProviderKey } } });
                            }
                            else
                            {
                                // Assign
                                ticket.TicketTags.Add(new TicketTag() { Ticket_Id = ticket.Id, Tag_Id = dbTag.Id, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = userData1.UserProviderKey });
                            }
                        }
                        _unitOfWork.SaveChanges();

                        // Runs after the save, so tags left without links by the removals above,
                        // and not Static, are deleted.
                        DeleteEmptyTags();
                    }
                    break;
                case TagTypeEnum.UserAndCompany:
                    var userData2 = Application.Core.Users.MembershipR.GetUserByUserProviderKey(userProviderKeyWhoSetTheTag);
                    if (tags == null)
                    {
                        tags = new List<string>();
                    }
                    Customer customer = null;
                    // In this type id is a customer id and may be null. The customer part and the
                    // user part below can both run in one call with the same list.
                    if (id != null)
                    {
                        customer = _customerRepository.Get(id.Value); // customer id
                    }
                    if (customer != null)// CLient might have been deleted
                    {
                        // Same remove-then-add reconciliation as for tickets, applied to the
                        // customer's CustomerTags.
                        foreach (var tuf in customer.CustomerTags.Where(ttg => tags.Any(an => an.ToLower() == ttg.Tag.NameLower) == false).ToList())
                        {
                            customer.CustomerTags.Remove(tuf);
                        }

                        foreach (var tag in tags.Where(tg => !customer.CustomerTags.Any(an => an.Tag.NameLower == tg.ToLower())).ToList())
                        {
                            var dbTag = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == tag.ToLower() && fr.Type == type);
                            if (dbTag == null)
                            {   // Create
                                _tagRepository.Insert(new Tag() { BackgroundColor = colorGray, TextColor = ColorUtils.GetTextColor(colorGray), Type = type, BorderColor = ColorUtils.GetBorderColor(colorGray), Name = tag, NameLower = tag.ToLower(), Customers = new List<CustomerTag>() { new CustomerTag() { CustomerId = customer.Id, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = userData2.UserProviderKey } } });
                            }
                            else
                            {   // Assign
                                customer.CustomerTags.Add(new CustomerTag() { CustomerId = customer.Id, TagId = dbTag.Id, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = userData2.UserProviderKey });
                            }
                        }
                        _unitOfWork.SaveChanges();

                        DeleteEmptyTags();
                    }

                    // The user part only runs for a non-empty key, and it works on UserTag rows
                    // through their own repository rather than through a navigation collection.
                    if (!string.IsNullOrEmpty(userProviderKey))
                    {
                        // Selects this user's links whose tag name is missing from the list. They
                        // are loaded with ToList before deletion.
                        var query = _userTagRepository.Query().Where(ttg => ttg.UserProviderKey == userProviderKey && !tags.Any(an => an.ToLower() == ttg.Tag.NameLower));
                        foreach (var tuf in query.ToList()) // To remove all the tags absent in tags list
                        {
                            _userTagRepository.Delete(tuf);
                        }

                        // Adds a link for each listed name this user does not already hold,
                        // creating the tag when no tag of this type has that name.
                        foreach (var tag in tags.Where(tg => !_userTagRepository.Query().Any(an => an.Tag.NameLower == tg.ToLower() && an.UserProviderKey == userProviderKey)))
                        {
                            var dbTag = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == tag.ToLower() && fr.Type == type);
                            if (dbTag == null)
                            {   // Create
                                _tagRepository.Insert(new Tag() { BackgroundColor = colorGray, TextColor = ColorUtils.GetTextColor(colorGray), Type = type, BorderColor = ColorUtils.GetBorderColor(colorGray), Name = tag, NameLower = tag.ToLower(), Users = new List<UserTag>() { new UserTag() { UserProviderKey = userProviderKey, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = userData2.UserProviderKey } } });
                            }
                            else
                            {
                                _userTagRepository.Insert(new UserTag() { UserProviderKey = userProviderKey, TagId = dbTag.Id, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = userData2.UserProviderKey });
                            }
                        }
                        _unitOfWork.SaveChanges();

                        DeleteEmptyTags();

                        // Reloads the tagged user after their links and the empty-tag sweep are
                        // saved.
                        MembershipR.RefreshUserByUserProviderKey(userProviderKey);
                    }
                    break;
                default:
                    // Undefined
                    break;
            }
        }

        public List<Tag> UserTags(string userProviderKey)
        {
            // Only UserAndCompany tags are returned, even if the user is linked to tags of other
            // types.
            return _tagRepository.Query().Where(wh => wh.Users.Any(an => an.UserProviderKey == userProviderKey) && wh.Type == TagTypeEnum.UserAndCompany).ToList();
        }

        public List<Tag> CustomerTags(int customerId)
        {
            return _tagRepository.Query().Where(wh => wh.Customers.Any(an => an.CustomerId == customerId) && wh.Type == TagTypeEnum.UserAndCompany).ToList();
        }

        public List<Tag> TicketTags(int ticketId)
        {
            return _tagRepository.Query().Where(wh => wh.Tickets.Any(an => an.Ticket_Id == ticketId) && wh.Type == TagTypeEnum.Ticket).ToList();
        }

        public List<Tag> CustomerAndUserTags(int customerId, string userProviderKey)
        {
            // Returns tags linked to either the customer or the user. A tag linked to both appears
            // once because this filters tags, not links.
            return _tagRepository.Query().Where(wh => (wh.Customers.Any(an => an.CustomerId == customerId) || wh.Users.Any(an => an.UserProviderKey == userProviderKey)) && wh.Type == TagTypeEnum.UserAndCompany).ToList();
        }

        public bool TagExists(int id)
        {
            // A public overload by id that checks existence only, with no name or type.
            return _tagRepository.Query().Any(fr => fr.Id == id);
        }

        public TagTypeEnum GetTagType(int id)
        {
            // An unknown id gives default(TagTypeEnum) instead of throwing.
            return _tagRepository.Query().Where(t => t.Id == id).Select(t => t.Type).FirstOrDefault();
        }
    }
}
