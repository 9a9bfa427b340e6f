/*
 * Handles the ticket-side features of TicketService: configuration items, votes, tags, sticky
 * notes, metrics, right-box ordering and chat session lookup. Mutating methods load entities
 * through repositories, change them and commit through the shared _unitOfWork.SaveChanges(). After
 * saving, the tag methods also call _tagService.DeleteEmptyTags. Sticky-note changes are saved
 * first; only then are they written to the Lucene index through LuceneTicketStickyNote and pushed
 * to clients through the SignalR-style hubs, and those calls read the note's Id after the save.
 * The tag methods find the caller's rights through MembershipR and GetTicket and skip any ticket
 * that comes back null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core;
using Requestor.Application.Core.Hubs;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public partial class TicketService : ITicketService
    {
        /// <summary>
        /// A null id list does nothing and saves nothing. Otherwise the ticket's collection is
        /// created if it is missing, and each id is added once. Ids the repository cannot resolve
        /// (null result) are skipped. Ids already linked are skipped through Contains, so a
        /// repeated id in the input is also added only once, because the second pass finds it in
        /// the collection. A single SaveChanges commits the whole batch.
        /// </summary>
        public void ConfigurationItemsAdd(int ticketId, List<int> configurationItemsIds)
        {
            if (configurationItemsIds != null)
            {
                Ticket ticket = _ticketRepository.Get(ticketId);
                if (ticket.ConfigurationItems == null)
                {
                    ticket.ConfigurationItems = new System.Collections.ObjectModel.Collection<ConfigurationItem>();
                }

                foreach (int configurationItemId in configurationItemsIds)
                {
                    ConfigurationItem configurationItem = _configurationItemRepository.Get(configurationItemId);
                    if (configurationItem != null && !ticket.ConfigurationItems.Contains(configurationItem))
                    {
                        ticket.ConfigurationItems.Add(configurationItem);
                    }
                }

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Looks the item up by Id inside the ticket's own collection and saves only when a link
        /// was actually removed. An unlinked id or a null collection leaves the data untouched.
        /// </summary>
        public void ConfigurationItemRemove(int ticketId, int configurationItemId)
        {
            Ticket ticket = _ticketRepository.Get(ticketId);
            if (ticket.ConfigurationItems != null)
            {
                var configurationItem = ticket.ConfigurationItems.FirstOrDefault(x => x.Id == configurationItemId);
                if (configurationItem != null)
                {
                    ticket.ConfigurationItems.Remove(configurationItem);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// True when the key is the submitter, solver or second-line escalation key on at least one
        /// ticket.
        /// </summary>
        public bool HasUserAnyTicket(string userProviderKey)
        {
            return _ticketRepository.Query().Any(an => an.SubmitterKey == userProviderKey || an.SolverKey == userProviderKey || an.Escalated2ndLineSupportKey == userProviderKey);
        }

        /// <summary>
        /// Allows at most one vote per user per ticket, so a repeated call inserts nothing. The
        /// return value is always the ticket's total vote count after the call. For example, with 3
        /// existing votes a new voter gets 4, and the same voter calling again still gets 4.
        /// </summary>
        public int AddVote(int id, string userProviderKey, string fullName)
        {
            TicketVote ticketVote = _ticketVoteRepository.Query().FirstOrDefault(f => f.TicketId == id && f.UserProviderKey == userProviderKey);

            if (ticketVote == null)
            {
                _ticketVoteRepository.Insert(new TicketVote()
                {
                    CreatedUTC = DateTime.UtcNow,
                    TicketId = id,
                    UserProviderKey = userProviderKey,
                    FullName = fullName
                });
                _unitOfWork.SaveChanges();
            }

            return _ticketVoteRepository.Query().Where(x => x.TicketId == id).Count();
        }

        /// <summary>
        /// Mirrors AddVote. A missing vote is ignored, and the current total for the ticket is
        /// returned either way.
        /// </summary>
        public int DeleteVote(int id, string userProviderKey)
        {
            TicketVote ticketVote = _ticketVoteRepository.Query().FirstOrDefault(f => f.TicketId == id && f.UserProviderKey == userProviderKey);

            if (ticketVote != null)
            {
                _ticketVoteRepository.Delete(ticketVote);
                _unitOfWork.SaveChanges();
            }

            return _ticketVoteRepository.Query().Where(x => x.TicketId == id).Count();
        }

        public List<TicketVote> VotesForTicket(int id)
        {
            // Newest vote first.
            return _ticketVoteRepository.Query().Where(x => x.TicketId == id).OrderByDescending(x=> x.CreatedUTC).ToList();
        }

        /// <summary>
        /// Removes the named tags from every listed ticket that the caller can see, and returns the
        /// number of tag links removed across all tickets. For example, with tags ["Urgent"], a
        /// ticket tagged "urgent" and a second ticket without it, the result is 1. A null tag list
        /// removes nothing but still saves and runs the empty-tag cleanup.
        /// </summary>
        public int RemoveTagsToTickets(List<int> ids, List<string> tags, string userProviderKey)
        {
            int count = 0;

            foreach (var id in ids)
            {
                // The user is looked up again for each ticket id, and GetTicket applies that
                // user's operator rights; a ticket the caller cannot access comes back null and is
                // skipped.
                var userDetails = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
                var ticket = GetTicket(id, userDetails.UserProviderKey, userDetails.IsOperator, userDetails.IsSuperOperator);
                if (tags == null)
                {
                    tags = new List<string>();
                }
                if(ticket != null)
                {
                    // Matching is case-insensitive because the input is lowercased and compared
                    // with NameLower. ToList takes a snapshot, because the loop below removes
                    // items from TicketTags.
                    var ticketTags = ticket.TicketTags.Where(ttg => tags.Any(an => an.ToLower() == ttg.Tag.NameLower)).ToList();
                    foreach (TicketTag ticketTag in ticketTags)
                    {
                        count++;
                        ticket.TicketTags.Remove(ticketTag);
                    }
                    _unitOfWork.SaveChanges();
                    // Runs after the save, so tags left without any ticket by this removal can be
                    // cleaned up.
                    _tagService.DeleteEmptyTags();
                }
            }

            return count;
        }
        
        /// <summary>
        /// Adds each named tag to every accessible listed ticket, unless the ticket already has a
        /// tag of that name (compared case-insensitively). The result counts links added across all
        /// tickets. Existing ticket-type tags are reused, and unknown names create a new tag.
        /// </summary>
        public int AddTagsToTickets(List<int> ids, List<string> tags, string userProviderKey)
        {
            int count = 0;

            foreach (var id in ids)
            {
                var userDetails = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
                var ticket = GetTicket(id, userDetails.UserProviderKey, userDetails.IsOperator, userDetails.IsSuperOperator);
                if (tags == null)
                {
                    tags = new List<string>();
                }
                if (ticket != null)
                {
                    // The set of names to add is fixed by ToList before the loop, so the links
                    // added inside the loop do not change which names are processed.
                    foreach (var tagToInsert in tags.Where(x => !ticket.TicketTags.Any(an => an.Tag.Name.Equals(x, StringComparison.OrdinalIgnoreCase))).ToList())
                    {
                        count++;
                        // The lookup is restricted to ticket-type tags and matches on the
                        // lowercased name, so "Bug" reuses an existing "bug" tag.
                        var tag = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == tagToInsert.ToLower() && fr.Type == TagTypeEnum.Ticket);
                        if (tag == null)
                        {
                            // New tags get a fixed light-grey background, and their text and
                            // border colours are derived from it by ColorUtils.
                            string backgroundColor = "#f0f0f0";
                            _tagRepository.Insert(new Tag()
                            {
                                Type = TagTypeEnum.Ticket,
                                BackgroundColor = backgroundColor,
                                TextColor = ColorUtils.GetTextColor(backgroundColor),
                                BorderColor =ColorUtils.GetBorderColor(backgroundColor),
                                Name = tagToInsert,
                                NameLower = tagToInsert.ToLower(),
                                Tickets = new List<TicketTag>()
                                {
                                    new TicketTag()
                                    {
                                        // The link is nested in the new Tag's Tickets collection
                                        // rather than added to ticket.TicketTags, so no Tag_Id is
                                        // set here.
                                        Ticket_Id = ticket.Id,
                                        CreationDateUtc = DateTime.UtcNow,
                                        OwnerUserProviderKey = userDetails.UserProviderKey
                                    }
                                }
                            });
                        }
                        else
                        {
                            // For an existing tag the link is added on the ticket side with an
                            // explicit Tag_Id.
                            ticket.TicketTags.Add(new TicketTag()
                            {
                                Ticket_Id = ticket.Id,
                                Tag_Id = tag.Id,
                                CreationDateUtc = DateTime.UtcNow,
                                OwnerUserProviderKey = userDetails.UserProviderKey
                            });
                        }
                    }
                    _unitOfWork.SaveChanges();
                    _tagService.DeleteEmptyTags();
                }
            }

            return count;
        }

        /// <summary>
        /// Sums the per-ticket change counts. Each ticket is saved and cleaned up separately inside
        /// SetTagsToTicket.
        /// </summary>
        public int SetTagsToTickets(List<int> ids, List<string> tags, string userProviderKey)
        {
            int count = 0;

            foreach (var id in ids)
            {
                count += SetTagsToTicket(id, tags, userProviderKey);
            }

            return count;
        }

        /// <summary>
        /// Makes the ticket's tag set equal to the given list and returns removed plus added links.
        /// For example, a ticket with "Bug" and "UI" given ["Bug","Db"] loses UI and gains Db,
        /// giving 2. A null list removes every tag. Both comparisons on Name are exact, so ["bug"]
        /// against an existing "Bug" link removes that link and then re-adds a link to the same tag
        /// through the NameLower lookup, giving 2.
        /// </summary>
        public int SetTagsToTicket(int id, List<string> tags, string userProviderKey)
        {
            int count = 0;
            var userDetails = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
            var ticket = GetTicket(id, userDetails.UserProviderKey, userDetails.IsOperator, userDetails.IsSuperOperator);
            if (tags == null)
            {
                tags = new List<string>();
            }
            if (ticket != null)
            {
                // ToList is needed because the loop removes from the collection it filtered.
                foreach (TicketTag ticketTag in ticket.TicketTags.Where(x => !tags.Any(aa => aa == x.Tag.Name)).ToList())
                {
                    count++;
                    ticket.TicketTags.Remove(ticketTag);
                }
                // This runs after the removals, so names dropped above are no longer found and
                // only genuinely missing names are added.
                foreach (var tag in tags.Where(x => !ticket.TicketTags.Any(an => an.Tag.Name.Equals(x))).ToList())
                {
                    {
                        count++;
                        var tagFromDb = _tagRepository.Query().FirstOrDefault(fr => fr.NameLower == tag.ToLower() && fr.Type == TagTypeEnum.Ticket);
                        if (tagFromDb == null)
                        {
                            string backgroundColor = "#f0f0f0";
                            _tagRepository.Insert(new Tag()
                            {
                                Type = TagTypeEnum.Ticket,
                                BackgroundColor = backgroundColor,
                                TextColor = ColorUtils.GetTextColor(backgroundColor),
                                BorderColor = ColorUtils.GetBorderColor(backgroundColor),
                                Name = tag,
                                NameLower = tag.ToLower(),
                                Tickets = new List<TicketTag>()
                                {
                                    new TicketTag()
                                    {
                                        Ticket_Id = ticket.Id,
                                        CreationDateUtc = DateTime.UtcNow,
                                        OwnerUserProviderKey = userDetails.UserProviderKey
                                    }
                                }
                            });
                        }
                        else
                        {
                            ticket.TicketTags.Add(new TicketTag()
                            {
                                Ticket_Id = ticket.Id,
                                Tag_Id = tagFromDb.Id,
                                CreationDateUtc = DateTime.UtcNow,
                                OwnerUserProviderKey = userDetails.UserProviderKey
                            });
                        }
                    }
                }

                _unitOfWork.SaveChanges();
                // Cleanup follows the save, so tags left without any ticket by the removals are
                // eligible.
                _tagService.DeleteEmptyTags();
            }

            return count;
        }

        public void SendTicketHasChangedEvent(int ticketId, TicketChangeEnum whatHasChanged, int? ticketMessageId, ViewRuleFieldEnum viewConditionThatCouldInfluenceView, string whoDidItUserProviderKey)
        {
            // Notifies both hubs. The desktop hub receives neither the ticket id nor the message
            // id, only the kind of change, the view rule and the user who made it.
            TicketListHub.SendTicketHasChangedEvent(ticketId, whatHasChanged, ticketMessageId, viewConditionThatCouldInfluenceView, whoDidItUserProviderKey);
            TicketDesktopHub.SendTicketHasChangedEvent(whatHasChanged, viewConditionThatCouldInfluenceView, whoDidItUserProviderKey);
        }

        /// <summary>
        /// Sets both TicketId and the Ticket navigation loaded through GetTicket. Indexing and
        /// notifications come after SaveChanges, so they see the note's Id after the save.
        /// </summary>
        public TicketStickyNote InsertTicketStickyNote(int ticketId, string text, string color, bool isPrivate, string userProviderKey, string exceptConnectionId = null)
        {
            TicketStickyNote ticketStickyNote = new TicketStickyNote {
                Color = color,
                CreatedUtc = DateTime.UtcNow,
                IsPrivate = isPrivate,
                Text = text,
                TicketId = ticketId,
                Ticket = GetTicket(ticketId),
                UserProviderKey = userProviderKey,
            };

            _ticketStickyNoteRepository.Insert(ticketStickyNote);
            _unitOfWork.SaveChanges();

            LuceneTicketStickyNote.AddTicketStickyNote(ticketStickyNote);

            // The connection in exceptConnectionId is passed so the originating client can be left
            // out of the broadcast.
            TicketViewHub.SendTicketViewStickyNoteEvent("AddNewTicketStickyNote", ticketId, ticketStickyNote.Id, isPrivate, userProviderKey, exceptConnectionId);

            // The ticket list is told whether the new note is private or public. No message id and
            // no view rule are passed.
            TicketListHub.SendTicketHasChangedEvent(ticketId, isPrivate ? TicketChangeEnum.NewPrivateStickyNoteAdded : TicketChangeEnum.NewStickyNoteAdded, null, null, userProviderKey);

            return ticketStickyNote;
        }
        /// <summary>
        /// The note is fetched with the caller's key passed to the repository. If nothing comes
        /// back, null is returned and nothing is saved, indexed or broadcast. Only the ticket view
        /// hub is notified here; the ticket list hub is not.
        /// </summary>
        public TicketStickyNote UpdateTicketStickyNote(int id, string text, string color, bool isPrivate, string userProviderKey, string exceptConnectionId = null)
        {
            TicketStickyNote ticketStickyNote = _ticketStickyNoteRepository.Get(id, userProviderKey);
            if (ticketStickyNote != null)
            {
                ticketStickyNote.Text = text;
                ticketStickyNote.Color = color;
                ticketStickyNote.IsPrivate = isPrivate;
                ticketStickyNote.EditedUtc = DateTime.UtcNow;
                _unitOfWork.SaveChanges();

                LuceneTicketStickyNote.UpdateTicketStickyNote(ticketStickyNote);

                TicketViewHub.SendTicketViewStickyNoteEvent("EditTicketStickyNote", ticketStickyNote.TicketId, ticketStickyNote.Id, isPrivate, userProviderKey, exceptConnectionId);
            }

            return ticketStickyNote;
        }

        /// <summary>
        /// Deletion is allowed when the caller authored the note, or when the note is public and
        /// the caller is a manager of its ticket according to Ticket.IsManager. Any other caller is
        /// ignored without an error.
        /// </summary>
        public void DeteteTicketStickyNote(int id, string userProviderKey, string exceptConnectionId = null)
        {
            TicketStickyNote ticketStickyNote = _ticketStickyNoteRepository.Get(id);
            if(ticketStickyNote != null)
            {
                if(ticketStickyNote.UserProviderKey == userProviderKey || (!ticketStickyNote.IsPrivate && ticketStickyNote.Ticket.IsManager(userProviderKey)))
                {
                    _ticketStickyNoteRepository.Delete(ticketStickyNote);
                    _unitOfWork.SaveChanges();


                    LuceneTicketStickyNote.DeleteTicketStickyNote(ticketStickyNote.Id);

                    // The event reads TicketId, Id and IsPrivate from the entity still held in
                    // memory after the delete was saved.
                    TicketViewHub.SendTicketViewStickyNoteEvent("DeleteTicketStickyNote", ticketStickyNote.TicketId, ticketStickyNote.Id, ticketStickyNote.IsPrivate, userProviderKey, exceptConnectionId);
                }
            }
        }

        /// <summary>
        /// Changes only the colour and edit time. Unlike UpdateTicketStickyNote, it does not update
        /// the search index or send a hub event.
        /// </summary>
        public void SetTicketStickyColor(int id, string color, string userProviderKey)
        {
            TicketStickyNote ticketStickyNote = _ticketStickyNoteRepository.Get(id, userProviderKey);
            if (ticketStickyNote != null)
            {
                ticketStickyNote.Color = color;
                ticketStickyNote.EditedUtc = DateTime.UtcNow;
                _unitOfWork.SaveChanges();
            }
        }
        public TicketStickyNote GetLastTicketStickyNote(int ticketId, string userProviderKey, bool isOperator)
        {
            return _ticketStickyNoteRepository.GetLastTicketStickyNote(ticketId, userProviderKey, isOperator); 
        }

        public IQueryable<TicketStickyNote> AllTicketStickyNotes()
        {
            return _ticketStickyNoteRepository.Query();
        }

        public IQueryable<TicketStickyNote> SearchForTicketStickyNote(bool isOperator, bool isSuperOperator, List<int> ids, string userProviderKey)
        {
            // Starts from the tickets the user may see through QueryWithServiceAndRights, flattens
            // their notes and keeps notes whose Id is in the list. A note passes if it is private
            // and written by the caller, or public when the caller is an operator, so
            // non-operators never receive public notes and nobody receives another user's private
            // notes. The result is returned unexecuted as a query.
            return _ticketRepository.QueryWithServiceAndRights(userProviderKey, isOperator, isSuperOperator, null).SelectMany(sl => sl.ticket.TicketStickyNotes).Where(wh => ids.Contains(wh.Id) && ((wh.IsPrivate && wh.UserProviderKey == userProviderKey) || (!wh.IsPrivate && isOperator)));
        }

        public SatisfactionResult GetTicketSatisfaction(string id)
        {
            return _ticketSatisfactionRepository.GetSatisfactionWithSelectedOption(id);
        }

        public IQueryable<TicketMetrics> GetAllMetricsAsQueryable()
        {
            return _ticketMetricsRepository.Query();
        }

        /// <summary>
        /// Keeps at most one record per ticket and metric kind. Later calls for the same pair are
        /// ignored, even when their duration differs.
        /// </summary>
        public void InsertTicketMetric(int ticketId, TimeSpan duration, TicketMetricsEnum metrics)
        {
            if (!_ticketMetricsRepository.Query().Any(x => x.Metrics == metrics && x.TicketId == ticketId))
            {
                _ticketMetricsRepository.Insert(new TicketMetrics
                {
                    CreatedUtc = DateTime.UtcNow,
                    Duration = duration,
                    Metrics = metrics,
                    TicketId = ticketId
                });
                _unitOfWork.SaveChanges();
            }
        }

        public List<UserTicketRightBoxOrder> GetRightBoxOrder(string userProviderKey)
        {
            // Ordered by the stored Index, ascending.
            return _userTicketRightBoxOrderRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).OrderBy(or => or.Index).ToList();
        }

        /// <summary>
        /// Rewrites the user's box order: for each type, any existing row for that user and type is
        /// deleted, then a new row is inserted with its position as Index. typesShow must hold at
        /// least as many entries as typesInOrder, or the indexer throws. For example, [2,0] with
        /// [true,false] stores type 2 at index 0 shown and type 0 at index 1 hidden. Types not
        /// listed keep their old rows.
        /// </summary>
        public void ChangeRightBoxesOrder(List<int> typesInOrder, List<bool> typesShow, string userProviderKey)
        {
            if (typesInOrder != null && typesInOrder.Any() && typesShow != null)
            {
                int index = 0;
                foreach (int type in typesInOrder)
                {
                    // The int is cast straight to TicketRightBoxTypeEnum without a range check.
                    UserTicketRightBoxOrder userTicketRightBoxOrder = _userTicketRightBoxOrderRepository.Query().FirstOrDefault(fr => fr.UserProviderKey == userProviderKey && fr.Type == (TicketRightBoxTypeEnum)type);
                    if (userTicketRightBoxOrder != null)
                    {
                        _userTicketRightBoxOrderRepository.Delete(userTicketRightBoxOrder);
                        _unitOfWork.SaveChanges();
                    }
                    _userTicketRightBoxOrderRepository.Insert(new UserTicketRightBoxOrder()
                    {
                        Index = index,
                        Type = (TicketRightBoxTypeEnum)type,
                        UserProviderKey = userProviderKey,
                        Show = typesShow[index]
                    });
                    // Changes are saved after every delete and every insert, so each type's rows
                    // are committed one at a time.
                    _unitOfWork.SaveChanges();
                    index++;
                }
            }
        }

        public IQueryable<ChatSessionInTicket> GetChatSessionsAsQueryable(int id)
        {
            // Returns an unexecuted query of the chat sessions linked to the ticket.
            return _chatSessionInTicketRepository.Query().Where(wh=> wh.TicketId == id );
        }
    }
}
