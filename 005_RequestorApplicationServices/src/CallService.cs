/*
 * Stores telephone call sessions and the per-session and per-user data around them, reading and
 * writing everything through injected repositories. Each change is committed by
 * `_unitOfWork.SaveChanges`. A session is created by `InsertRingingInfoOfSession` or
 * `SetAnsweredInfoOfSession` and keyed by its unique id. `SaveExtendedInfoOfSession` only fills in
 * a session that already exists, so one of those two must run first. Other methods link sessions
 * to tickets and categories and store values for admin-defined call fields. The rest keep each
 * user's dashboard layout, the extra box fields and the call grid columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LinqKit;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    /// <summary>
    /// Holds no state beyond the injected repositories, so the data lives in the stores behind
    /// them.
    /// </summary>
    public class CallService : ICallService
    {
        private readonly ICallSessionRepository _callSessionRepository;
        private readonly ICallSessionInTicketRepository _callSessionInTicketRepository;
        private readonly ICallFieldRepository _callFieldRepository;
        private readonly ICallFieldItemRepository _callFieldItemRepository;
        private readonly ICallFieldDataRepository _callFieldDataRepository;
        private readonly ICategoryItemRepository _categoryItemRepository;
        private readonly ICallDashboardRepository _callDashboardRepository;
        private readonly ICallDashboardItemRepository _callDashboardItemRepository;
        private readonly ICallUserBoxFieldRepository _callUserBoxFieldRepository;
        private readonly ICustomerFieldRepository _customerFieldRepository;
        private readonly ICallGridColumnRepository _callGridColumnRepository;
        private readonly IUserFieldRepository _userFieldRepository;
        /// <summary>
        /// Commits whatever the repositories have staged; the mutating methods below stage their
        /// changes first and call SaveChanges at the end.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public CallService(IUnitOfWork unitOfWork,
            ICallSessionRepository callSessionRepository,
            ICallSessionInTicketRepository callSessionInTicketRepository,
            ICallFieldRepository callFieldRepository,
            ICallFieldItemRepository callFieldItemRepository,
            ICallFieldDataRepository callFieldDataRepository,
            ICategoryItemRepository categoryItemRepository,
            ICallDashboardRepository callDashboardRepository,
            ICallDashboardItemRepository callDashboardItemRepository,
            ICallUserBoxFieldRepository callUserBoxFieldRepository,
            ICustomerFieldRepository customerFieldRepository,
            IUserFieldRepository userFieldRepository,
            ICallGridColumnRepository callGridColumnRepository)
        {
            _callSessionInTicketRepository = callSessionInTicketRepository;
            _callSessionRepository = callSessionRepository;
            _callFieldRepository = callFieldRepository;
            _callFieldItemRepository = callFieldItemRepository;
            _callFieldDataRepository = callFieldDataRepository;
            _unitOfWork = unitOfWork;
            _categoryItemRepository = categoryItemRepository;
            _callDashboardRepository = callDashboardRepository;
            _callDashboardItemRepository = callDashboardItemRepository;
            _callUserBoxFieldRepository = callUserBoxFieldRepository;
            _customerFieldRepository = customerFieldRepository;
            _userFieldRepository = userFieldRepository;
            _callGridColumnRepository = callGridColumnRepository;
        }

        /// <summary>
        /// Does nothing if a session with this unique id already exists, so a repeated ringing
        /// event keeps the first session's data. `incoming` maps to Way "In" or "Out".
        /// </summary>
        public void InsertRingingInfoOfSession(string uniqueId, string from, string fromProviderKey, DateTime date, bool incoming)
        {
            var session = _callSessionRepository.Get(uniqueId);
            if (session != null)
            {
                return;
            }
            session = new CallSession
            {
                UniqueId = uniqueId,
                From = @from,
                Way = incoming ? "In" : "Out",
                RingingDateUtc = date,
                UserProviderKey = fromProviderKey
            };
            _callSessionRepository.Insert(session);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Updates the session or, if the ringing event was never stored, creates it first. When
        /// created here, the session's RingingDateUtc is the given date and its Way comes from
        /// `incoming`. For an existing session Way and RingingDateUtc are left as they were.
        /// </summary>
        public void SetAnsweredInfoOfSession(string uniqueId, string from, string to, string email, string line, string operatorKey, string operatorFullName, DateTime date, bool incoming)
        {
            var session = _callSessionRepository.Get(uniqueId);

            if (session == null)
            {
                session = new CallSession
                {
                    UniqueId = uniqueId,
                    Way = incoming ? "In" : "Out",
                    RingingDateUtc = date
                };
                
                _callSessionRepository.Insert(session);
            }
            else
            {
                _callSessionRepository.Update(session);
            }

            // These assignments come after Insert or Update; they are written because SaveChanges
            // runs only after all of them.
            session.From = from;
            session.To = to;
            session.Email = email;
            session.Line = line;
            session.OperatorKey = operatorKey;
            session.OperatorFullName = operatorFullName;

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// An unknown unique id is ignored silently, so this data is lost unless the session was
        /// stored earlier.
        /// </summary>
        public void SaveExtendedInfoOfSession(
            string uniqueId, DateTime callDate, string CLID, string SRC, string DST, int duration, string disposition,
            string fileName, string way, string hangupCause, string peerIp, string recvIp, string userAgent,
            DateTime stamp, string linkedId, string id, string callId)
        {
            var session = _callSessionRepository.Get(uniqueId);

            if (session != null)
            {
                session.CallDate = callDate;
                session.CLID = CLID;
                session.SRC = SRC;
                session.DST = DST;
                session.Duration = duration;
                session.Disposition = disposition;
                session.FileName = fileName;
                // Replaces the "In"/"Out" value set at creation with whatever string the caller
                // passes.
                session.Way = way;
                session.HangupCause = hangupCause;
                session.PeerIp = peerIp;
                session.RecvIp = recvIp;
                session.UserAgent = userAgent;
                // Setting CallDate here is what removes the session from GetBasicCallSessions.
                session.Stamp = stamp;
                session.LinkedId = linkedId;
                session.Id = id;
                session.CallId = callId;

                _callSessionRepository.Update(session);

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Sessions that have no extended info yet (no CallDate) and rang within the last 14 days.
        /// Run at noon, it includes sessions whose ringing time is later than noon fourteen days
        /// earlier. The query is deferred and runs when the caller enumerates it.
        /// </summary>
        public IQueryable<CallSession> GetBasicCallSessions()
        {
            var past = DateTime.Now.AddDays(-14);
            return _callSessionRepository.Query().Where(cs => !cs.CallDate.HasValue && cs.RingingDateUtc > past);
        }

        /// <summary>
        /// Builds a deferred query, newest ringing first, and adds each filter only when its
        /// argument is given. A null `processed` returns processed and unprocessed sessions, and a
        /// null `operatorKey` returns all operators. A null exclusion list excludes nothing.
        /// </summary>
        public IQueryable<CallSession> GetCallSessions(bool? processed, string operatorKey, IEnumerable<string> exceptingUniqueIds)
        {
            IQueryable<CallSession> q = _callSessionRepository.Query().OrderByDescending(cs => cs.RingingDateUtc);

            if (processed.HasValue)
            {
                q = q.Where(cs => cs.Processed == processed.Value);
            }

            if (operatorKey != null)
            {
                q = q.Where(cs => cs.OperatorKey == operatorKey);
            }

            if (exceptingUniqueIds != null)
            {
                // The Contains call on the caller's list becomes a membership test inside the
                // query, so sessions whose unique id is in the list are dropped.
                q = q.Where(cs => !exceptingUniqueIds.Contains(cs.UniqueId));
            }
            return q;
        }

        /// <summary>
        /// Counts with the same filters as GetCallSessions; the ordering does not affect the count.
        /// </summary>
        public int GetCallSessionsCount(bool? processed, string operatorKey, IEnumerable<string> exceptingUniqueIds)
        {
            return GetCallSessions(processed, operatorKey, exceptingUniqueIds).Count();
        }

        /// <summary>
        /// Marks one session as processed; an unknown id changes nothing.
        /// </summary>
        public void ProcessCallSession(string uniqueId)
        {
            var cs = _callSessionRepository.Get(uniqueId);
            if (cs != null)
            {
                cs.Processed = true;
                _callSessionRepository.Update(cs);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Only sessions that are in `uniqueIds` and belong to the given operator are marked. Ids
        /// owned by another operator or missing from the store are skipped without error.
        /// </summary>
        public void ProcessCallSessions(string operatorrKey, IEnumerable<string> uniqueIds)
        {
            var q = _callSessionRepository.Query().Where(cs => cs.OperatorKey == operatorrKey && uniqueIds.Contains(cs.UniqueId));
            // LinqKit's ForEach enumerates the query, loading each matching session before it is
            // flagged. One SaveChanges then commits all of them together.
            q.ForEach(cs =>
            {
                cs.Processed = true;
                _callSessionRepository.Update(cs);
            });
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Assigns the user to a session; an unknown id is a no-op. Behaves the same as
        /// SetCallSessionUser.
        /// </summary>
        public void SetUserOfCallSession(string uniqueId, string userProviderKey)
        {
            var cs = _callSessionRepository.Get(uniqueId);
            if (cs != null)
            {
                cs.UserProviderKey = userProviderKey;
                _callSessionRepository.Update(cs);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Plain lookup by unique id with no filtering.
        /// </summary>
        public CallSession GetCallSession(string id)
        {
            return _callSessionRepository.Get(id);
        }

        /// <summary>
        /// Overwrites the whole note, so passing null clears it; unknown ids are ignored.
        /// </summary>
        public void SetNote(string uniqueId, string note)
        {
            var session = _callSessionRepository.Get(uniqueId);
            if (session != null)
            {
                session.Note = note;
                _callSessionRepository.Update(session);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Same effect as SetUserOfCallSession: sets UserProviderKey and saves, or does nothing for
        /// an unknown id.
        /// </summary>
        public void SetCallSessionUser(string callSessionId, string userProviderKey)
        {
            var cs = _callSessionRepository.Get(callSessionId);
            if (cs != null)
            {
                cs.UserProviderKey = userProviderKey;
                _callSessionRepository.Update(cs);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Only adds links and never removes existing ones. Except yields each new ticket id once,
        /// skipping ids already linked. For example, with tickets 1 and 2 already linked and input
        /// 2, 3, 3, a single link to ticket 3 is inserted. Each new link records the calling user
        /// and its own UTC creation time.
        /// </summary>
        public void CreateRelationBetweenTicketAndCallSession(string id, IEnumerable<int> ticketIds, string userProviderKey)
        {
            var ticketIdsInDb = _callSessionInTicketRepository.Query().Where(sit => sit.CallSessionId == id).Select(sit => sit.TicketId);
            foreach (var ticketId in ticketIds.Except<int>(ticketIdsInDb))
            {
                var rel = new CallSessionInTicket
                {
                    CallSessionId = id,
                    TicketId = ticketId,
                    UserProviderKey = userProviderKey,
                    CreationDateUtc = DateTime.UtcNow
                };
                _callSessionInTicketRepository.Insert(rel);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Removes the link for this session and ticket if there is one; otherwise nothing is
        /// saved.
        /// </summary>
        public void DeleteRelationBetweenTicketAndCallSession(string id, int ticketId)
        {
            var rel =
                _callSessionInTicketRepository.Query().FirstOrDefault(fr => fr.TicketId == ticketId && fr.CallSessionId == id);
            if (rel != null)
            {
                _callSessionInTicketRepository.Delete(rel);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Ticket links of one session, oldest link first.
        /// </summary>
        public IQueryable<CallSessionInTicket> GetRelatedTickets(string id)
        {
            return _callSessionInTicketRepository.Query().Where(wh => wh.CallSessionId == id).OrderBy(or => or.CreationDateUtc);
        }

        /// <summary>
        /// The opposite direction: all session links for a ticket, in no set order.
        /// </summary>
        public IQueryable<CallSessionInTicket> GetCallSessionsAsQueryable(int ticketId)
        {
            return _callSessionInTicketRepository.Query().Where(wh => wh.TicketId == ticketId);
        }

        public List<CallSessionByTicketWithData> GetCallSessionsForTicket(int ticketId)
        {
            return _callSessionInTicketRepository.CallSessionsForTicketWithData(ticketId);
        }

        public IQueryable<CallField> GetAllCallFieldsAsQueryable()
        {
            return _callFieldRepository.Query();
        }

        /// <summary>
        /// Drops fields flagged DoNotShow and sorts by Index. Index is the display position written
        /// by CallFieldChangePositions and AddCallFieldType.
        /// </summary>
        public IQueryable<CallField> GetFilteredAndOrderedCallFieldsAsQueryable()
        {
            return _callFieldRepository.Query().Where(cf => !cf.DoNotShow).OrderBy(cf => cf.Index);
        }

        /// <summary>
        /// Dependent rows are removed before the field itself so the delete does not leave them
        /// pointing at a missing field. Other fields keep their Index values, so a gap remains
        /// where this one was.
        /// </summary>
        public void DeleteCallField(int id)
        {
            _callFieldRepository.DeleteDependencies(id);
            _callFieldRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Writes each field's position in the list as its Index, starting at 0. For example, ids
        /// 7, 3, 9 get Index 0, 1 and 2. Fields not in the list keep their old Index. A null list
        /// returns without saving.
        /// </summary>
        public void CallFieldChangePositions(List<int> ids)
        {
            if (ids == null)
            {
                return;
            }
            var i = 0;
            foreach (var id in ids)
            {
                var cf = _callFieldRepository.Get(id);
                cf.Index = i;
                _callFieldRepository.Update(cf);
                i++;
            }
            _unitOfWork.SaveChanges();
        }

        public CallField GetCallField(int id)
        {
            return _callFieldRepository.Get(id);
        }

        /// <summary>
        /// First opens a slot at `index` by shifting later fields, then inserts the new field
        /// there. Adding at 1 among indexes 0, 1, 2 moves the old 1 and 2 to 2 and 3, and the new
        /// field takes 1. The Id is read after SaveChanges so it holds the stored key.
        /// </summary>
        public int AddCallFieldType(CustomFieldTypeEnum type, int index, string title)
        {
            IncreaseIndexUpperThan(index);
            var callField = new CallField
            {
                CustomFieldTitle = title,
                CustomFieldType = type,
                Index = index
            };
            _callFieldRepository.Insert(callField);
            _unitOfWork.SaveChanges();
            return callField.Id;
        }

        /// <summary>
        /// Moves every field whose Index equals or exceeds `index` up by one and commits at once,
        /// separately from the insert that follows.
        /// </summary>
        private void IncreaseIndexUpperThan(int index)
        {
            var cfs = _callFieldRepository.Query().Where(wh => wh.Index >= index).ToList();
            foreach (var cf in cfs)
            {
                cf.Index++;
                _callFieldRepository.Update(cf);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Copies the editable settings onto the stored field; the field type itself is never
        /// changed. For drop-downs the item list is synchronised: incoming items that exist are
        /// renamed and reordered, and stored items missing from the incoming list are deleted.
        /// Items in `news` are then inserted under this field. For other field types, both item
        /// lists are ignored. An unknown field id does nothing.
        /// </summary>
        public void CallFieldSaveSettings(CallField callField, List<CallFieldItem> news)
        {
            var cf = _callFieldRepository.Get(callField.Id);
            if (cf != null)
            {
                cf.HintText = callField.HintText;
                cf.Required = callField.Required;
                cf.DoNotShow = callField.DoNotShow;
                cf.CustomFieldTitle = callField.CustomFieldTitle;
                cf.PleaseSelect = callField.PleaseSelect;
                if (cf.CustomFieldType == CustomFieldTypeEnum.DropDown)
                {
                    // Incoming items without a stored match are skipped, so brand-new options must
                    // come through `news`.
                    foreach (var callFieldItemm in callField.CallFieldItems)
                    {
                        var cfi = _callFieldItemRepository.Get(callFieldItemm.Id);
                        if (cfi != null)
                        {
                            cfi.Index = callFieldItemm.Index;
                            cfi.Title = callFieldItemm.Title;
                            _callFieldItemRepository.Update(cfi);
                        }
                    }
                    var tobeDeleted = cf.CallFieldItems.Select(x => x.Id).Except(callField.CallFieldItems.Select(x => x.Id)).ToList(); // gelen listede olmayan database'deki itemlar
                    foreach (var callFieldItemId in tobeDeleted)
                    {
                        var items = _callFieldRepository.Query()
                            .SelectMany(sl => sl.CallFieldItems)
                            .Where(wh => wh.CallFieldId == callFieldItemId).ToList();

                        _callFieldItemRepository.Delete(callFieldItemId);
                    }
                    foreach (var cfin in news)
                    {
                        _callFieldItemRepository.Insert(new CallFieldItem { Index = cfin.Index, Title = cfin.Title, CallFieldId = callField.Id });
                    }
                    // Commits the item changes; the field's own settings are saved by the next
                    // SaveChanges.
                    _unitOfWork.SaveChanges();
                }
                _callFieldRepository.Update(cf);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Makes the session's field values match `fields`, keyed by CallFieldId. With stored
        /// values for fields 1 and 2 and incoming values for 2 and 3, value 3 is inserted, 2 is
        /// updated and 1 is deleted. Incoming values are inserted as given, and the update lookup
        /// matches on their CallSessionUniqueId. The caller must therefore set that property to
        /// this session's id. An unknown session id does nothing.
        /// </summary>
        public void CallSessionSaveFields(string callSessionId, List<CallFieldData> fields)
        {
            var callSession = _callSessionRepository.Get(callSessionId);
            if (callSession != null)
            {
                foreach (var callFieldData in fields.Where(wh => !callSession.CallFieldData.Any(an => an.CallFieldId == wh.CallFieldId)))
                {
                    _callFieldDataRepository.Insert(callFieldData);
                }
                var updatingFields = fields.Where(wh => callSession.CallFieldData.Any(an => an.CallFieldId == wh.CallFieldId));
                foreach (var updateField in updatingFields)
                {
                    var updateField1 = updateField;
                    var callFieldData = _callFieldDataRepository.Query().FirstOrDefault(fr => fr.CallFieldId == updateField1.CallFieldId && fr.CallSessionUniqueId == updateField1.CallSessionUniqueId);
                    if (callFieldData != null)
                    {
                        callFieldData.CheckBoxValue = updateField.CheckBoxValue;
                        callFieldData.TextBoxValue = updateField.TextBoxValue;
                        callFieldData.CallFieldItemId = updateField.CallFieldItemId;
                        _callFieldDataRepository.Update(callFieldData);
                    }
                }

                // Values absent from the incoming list are removed, so an empty list deletes all
                // of the session's field values.
                var callFieldDatasTobeDeleted = callSession.CallFieldData.Where(wh => !fields.Any(an => an.CallFieldId == wh.CallFieldId));
                foreach (var callFieldData in callFieldDatasTobeDeleted)
                {
                    _callFieldDataRepository.Delete(callFieldData);
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Creates or updates the one value row for this session and field. SingleOrDefault throws
        /// if that pair has more than one row. The raw string is read according to the field's
        /// type. SaveChanges runs only when the call field is found, so for an unknown field id the
        /// staged row is not saved here.
        /// </summary>
        public void CallSessionSaveField(string callSessionId, int callFieldId, string val)
        {
            var fieldData = _callFieldDataRepository.Query().SingleOrDefault(cfd => cfd.CallSessionUniqueId == callSessionId && cfd.CallFieldId == callFieldId);
            if (fieldData == null)
            {
                fieldData = new CallFieldData
                {
                    CallFieldId = callFieldId,
                    CallSessionUniqueId = callSessionId
                };
                _callFieldDataRepository.Insert(fieldData);
            }
            else
            {
                _callFieldDataRepository.Update(fieldData);
            }

            var s = GetAllCallFieldsAsQueryable().SingleOrDefault(cf => cf.Id == callFieldId);

            if (s != null)
            {
                // Only text-box fields keep the text; any other type clears it.
                fieldData.TextBoxValue = s.CustomFieldType == CustomFieldTypeEnum.Textbox ? val : null;

                // Only the exact strings "true" and "false" set a checkbox. Because the comparison
                // is case-sensitive, "True" or "" gives null, and non-checkbox fields are also
                // given null.
                fieldData.CheckBoxValue = s.CustomFieldType == CustomFieldTypeEnum.CheckBox ? (val == "true" ? true : (val == "false" ? false : (bool?)null)) : null;

                if (s.CustomFieldType == CustomFieldTypeEnum.DropDown)
                {
                    int i;

                    // For a drop-down, "12" stores item id 12. A value that does not parse, such
                    // as "", leaves the earlier item id in place.
                    if (int.TryParse(val, out i))
                    {
                        fieldData.CallFieldItemId = i;
                    }
                }
                else
                {
                    fieldData.CallFieldItemId = null;
                }

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces the session's whole category item set with the items whose ids are listed. Ids
        /// with no stored item are dropped silently, and an empty list removes all categories.
        /// </summary>
        public void AddCategories(string id, List<int> categoryItems)
        {
            var ticket = _callSessionRepository.Get(id);
            if (ticket != null)
            {
                ticket.CategoryItems.Clear();
                ticket.CategoryItems = _categoryItemRepository.Query().Where(wh => categoryItems.Contains(wh.Id)).ToList();
                _callSessionRepository.Update(ticket);
                _unitOfWork.SaveChanges();
            }
        }

        public void SetCategory(string uniqueId, int categoryId, int? categoryItemId)
        {
            var cs = _callSessionRepository.Get(uniqueId);
            if (cs != null)
            {
                // collectiondan kendisine eşit da category idli categoryitemi çıkar
                var remove = cs.CategoryItems.SingleOrDefault(ci => ci.CategoryId == categoryId);
                // SingleOrDefault throws if the session has two items of this category. Apart from
                // that, this keeps at most one item per category: the old one is removed before
                // any new one is added.
                if (remove != null)
                {
                    cs.CategoryItems.Remove(remove);
                }
                // A null item id only clears the category. An item id from another category is not
                // found by the query below, so in that case the category is left empty.
                if (categoryItemId.HasValue)
                {
                    var add = _categoryItemRepository.Query().SingleOrDefault(ci => ci.Id == categoryItemId.Value && ci.CategoryId == categoryId);
                    if (add != null)
                    {
                        cs.CategoryItems.Add(add);
                    }
                }
                _callSessionRepository.Update(cs);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Gets or creates the owner's dashboard, then places the given items in one layout cell.
        /// PositionInCell follows the order of `items`, starting at 0. Items already on the
        /// dashboard are moved, and the others are added. For example, items A, B with
        /// layoutPosition 2 give A cell position 0 and B position 1, both in layout 2. Dashboard
        /// items not in `items` keep their old placement.
        /// </summary>
        public void SetDashboardItems(IEnumerable<CallDashboardItemEnum> items, int layoutPosition, string ownerProviderKey)
        {
            var i = 0;
            var db = _callDashboardRepository.Get(ownerProviderKey);
            if(db == null)
            {
                db = new CallDashboard
                {
                    UserId = ownerProviderKey,
                    CallDashboardItems = new List<CallDashboardItem>(items.Count())
                };
                _callDashboardRepository.Insert(db);
            }
            foreach (var item in items)
            {
                var dashboardItem = db.CallDashboardItems.FirstOrDefault(cdi => cdi.Item == item);
                if (dashboardItem != null)
                {
                    dashboardItem.PositionInCell = i++;
                    dashboardItem.PositionInLayout = layoutPosition;
                }
                else
                {
                    db.CallDashboardItems.Add(new CallDashboardItem
                    {
                        Item = item,
                        UserId = ownerProviderKey,
                        PositionInCell = i++,
                        PositionInLayout = layoutPosition
                    });
                }
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns a deferred query behind the IEnumerable type, so it runs each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<CallDashboardItem> GetDashboardItems(string ownerProviderKey)
        {
            var query = _callDashboardItemRepository.Query().Where(cdi => cdi.UserId == ownerProviderKey);
            return query;
        }

        public IQueryable<CallUserBoxField> GetCallUserBoxFields()
        {
            return _callUserBoxFieldRepository.Query();
        }

        /// <summary>
        /// Appends the new box field after the existing ones: with indexes 0 to 4 it gets 5, and
        /// with no fields it gets 0. Customer and user field references are loaded by id when set;
        /// both can be set at once. Returns the same instance that was passed in, after saving.
        /// </summary>
        public CallUserBoxField AddCallUserBoxField(CallUserBoxField submitterBoxField)
        {
            submitterBoxField.Index = _callUserBoxFieldRepository.Query().Any() ? _callUserBoxFieldRepository.Query().Max(mx => mx.Index) + 1 : 0;
            if (submitterBoxField.CustomerFieldId.HasValue)
            {
                submitterBoxField.CustomerField = _customerFieldRepository.Get(submitterBoxField.CustomerFieldId.Value);
            }
            if (submitterBoxField.UserFieldId.HasValue)
            {
                submitterBoxField.UserField = _userFieldRepository.Get(submitterBoxField.UserFieldId.Value);
            }

            _callUserBoxFieldRepository.Insert(submitterBoxField);

            _unitOfWork.SaveChanges();
            return submitterBoxField;
        }

        /// <summary>
        /// Remaining box fields keep their Index values, so positions can have gaps.
        /// </summary>
        public void DeleteCallUserBoxField(int id)
        {
            _callUserBoxFieldRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Sets Index from each id's position in the sequence, starting at 0; fields not listed
        /// keep their old Index.
        /// </summary>
        public void SetPositionOfCallUserBoxFields(IEnumerable<int> ids)
        {
            var index = 0;
            foreach (var submitterBoxFieldId in ids)
            {
                var submitterBoxField = _callUserBoxFieldRepository.Get(submitterBoxFieldId);
                submitterBoxField.Index = index;
                _callUserBoxFieldRepository.Update(submitterBoxField);
                index++;
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Builds the complete column list for the settings screen. It starts with the user's
        /// stored columns sorted by Index. Then it adds a hidden entry for each built-in column
        /// type and each call field the user has not stored. These added entries are never inserted
        /// and have no UserProviderKey, so they exist only in the returned list.
        /// </summary>
        public List<CallGridColumn> ColumnsForUserAndSettings(string userProviderKey)
        {
            var l = _callGridColumnRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).OrderBy(or => or.Index).ToList();
            
            // Ids of call fields that the user already has as stored custom columns.
            var customColumnTypes = _callGridColumnRepository
                    .Query()
                    .Where(wh => wh.CallFieldId != null && wh.UserProviderKey == userProviderKey &&
                                 (int)wh.FieldType == (int)CallGridFieldTypeEnum.Custom).Select(sl => sl.CallFieldId).ToList();

            // Each placeholder gets the current largest Index plus one, or 1 if the list is empty.
            // Stored indexes 1 to 3 plus two missing types give the placeholders 4 and 5.
            foreach (CallGridFieldTypeEnum fte in Enum.GetValues(typeof(CallGridFieldTypeEnum)))
            {
                if (fte != CallGridFieldTypeEnum.Custom && !l.Any(an => an.FieldType == fte))
                {
                    l.Add(new CallGridColumn
                    {
                        FieldType = fte,
                        Index = (l.Any() ? l.Max(mx => mx.Index) : 0) + 1,
                        Show = false
                    });
                }
            }

            // Considers all call fields, including those marked DoNotShow, and appends their
            // placeholders after the built-in types. Numbering continues from the highest Index in
            // the list.
            foreach (var cf in _callFieldRepository.Query().Where(wh => !customColumnTypes.Any(an => an == wh.Id)).ToList())
            {
                l.Add(new CallGridColumn
                {
                    FieldType = CallGridFieldTypeEnum.Custom,
                    CallField = cf,
                    Index = (l.Any() ? l.Max(mx => mx.Index) : 0) + 1,
                    Show = false
                });
            }

            return l;
        }

        /// <summary>
        /// The three lists are parallel, and position i gives the column's type, call field id and
        /// visibility; the loop length comes from `fieldtypes`. A column is matched on type, call
        /// field id and user; its position becomes its Index, and it is updated or created. Stored
        /// columns not in the lists keep their old Index and Show values.
        /// </summary>
        public void SetColumnsOrder(List<int> fieldtypes, List<int?> callfieldids, List<bool> typesShow, string userProviderKey)
        {
            for (int i = 0; i < fieldtypes.Count; i++)
            {
                var ft = (CallGridFieldTypeEnum)fieldtypes[i];
                var cf = callfieldids[i];

                var entity = _callGridColumnRepository.Query().FirstOrDefault(fr => (int)fr.FieldType == (int)ft && fr.CallFieldId == cf && fr.UserProviderKey == userProviderKey);
                if (entity == null)
                {
                    _callGridColumnRepository.Insert(new CallGridColumn
                    {
                        CallFieldId = cf,
                        Index = i,
                        Show = typesShow[i],
                        UserProviderKey = userProviderKey,
                        FieldType = (CallGridFieldTypeEnum)fieldtypes[i]
                    });
                    // Saving each insert at once means a later lookup in the same loop finds the
                    // new row instead of inserting the same column a second time.
                    _unitOfWork.SaveChanges();
                }
                else
                {
                    entity.Index = i;
                    entity.Show = typesShow[i];
                    _callGridColumnRepository.Update(entity);
                }
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// For a user with no stored columns at all, first seeds five visible default columns with
        /// Index 1 to 5. Then it returns only the shown columns, sorted by Index. A user whose
        /// columns are all hidden still has rows, so the defaults are not added again and the
        /// result is empty.
        /// </summary>
        public List<CallGridColumn> ColumnsForUser(string userProviderKey)
        {
            if (!_callGridColumnRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey).Any())
            {
                _callGridColumnRepository.Insert(new CallGridColumn
                {
                    FieldType = CallGridFieldTypeEnum.RingingDate,
                    Index = 1,
                    Show = true,
                    UserProviderKey = userProviderKey
                });
                _callGridColumnRepository.Insert(new CallGridColumn
                {
                    FieldType = CallGridFieldTypeEnum.Duration,
                    Index = 2,
                    Show = true,
                    UserProviderKey = userProviderKey
                });
                _callGridColumnRepository.Insert(new CallGridColumn
                {
                    FieldType = CallGridFieldTypeEnum.PhoneNumber,
                    Index = 3,
                    Show = true,
                    UserProviderKey = userProviderKey
                });
                _callGridColumnRepository.Insert(new CallGridColumn
                {
                    FieldType = CallGridFieldTypeEnum.Operator,
                    Index = 4,
                    Show = true,
                    UserProviderKey = userProviderKey
                });
                _callGridColumnRepository.Insert(new CallGridColumn
                {
                    FieldType = CallGridFieldTypeEnum.Call,
                    Index = 5,
                    Show = true,
                    UserProviderKey = userProviderKey
                });
                _unitOfWork.SaveChanges();
            }
            var l = _callGridColumnRepository.Query().Where(wh => wh.UserProviderKey == userProviderKey && wh.Show).OrderBy(or => or.Index).ToList();
            return l;
        }
    }
}
