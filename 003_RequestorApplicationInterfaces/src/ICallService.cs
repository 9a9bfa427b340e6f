/*
 * Declares the telephony contract. Call sessions, keyed by a string unique id, are built up in
 * stages: a ringing record, then the answered details, then an extended record. A session can then
 * be marked processed, assigned a user, given a note, categorized and linked to tickets. The rest
 * of the contract configures custom call fields and their values per session, dashboard items,
 * user box fields and grid columns per user.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface ICallService
    {
        /// <summary>
        /// First stage of a session, when only the caller, the date and the direction are known.
        /// Later stages refer to the same uniqueId.
        /// </summary>
        void InsertRingingInfoOfSession(string uniqueId, string from, string fromProviderKey, DateTime date, bool incoming);

        void SetAnsweredInfoOfSession(string uniqueId, string from, string to, string email, string line,
            string operatorKey, string operatorFullName, DateTime date, bool incoming);

        /// <summary>
        /// Takes the raw call detail fields as separate arguments, including their own ids
        /// (linkedId, id and callId) next to the session's uniqueId.
        /// </summary>
        void SaveExtendedInfoOfSession(string uniqueId, DateTime callDate, string CLID, string SRC, string DST, int duration,
            string disposition, string fileName, string way, string hangupCause, string peerIp, string recvIp,
            string userAgent, DateTime stamp, string linkedId, string id, string callId);

        IQueryable<CallSession> GetBasicCallSessions();
        /// <summary>
        /// Every filter defaults to null, so callers pass only the ones they need.
        /// exceptingUniqueIds lists sessions to leave out.
        /// </summary>
        IQueryable<CallSession> GetCallSessions(bool? processed = null, string operatorKey = null, IEnumerable<string> exceptingUniqueIds = null);
        /// <summary>
        /// Takes the same filters as GetCallSessions, but without default values.
        /// </summary>
        int GetCallSessionsCount(bool? processed, string operatorKey, IEnumerable<string> exceptingUniqueIds);

        void ProcessCallSession(string uniqueId);

        void ProcessCallSessions(string userProviderKey, IEnumerable<string> uniqueIds);

        void SetUserOfCallSession(string uniqueId, string userProviderKey);

        CallSession GetCallSession(string id);

        void SetNote(string uniqueId, string note);

        void SetCallSessionUser(string callSessionId, string userProviderKey);

        void CreateRelationBetweenTicketAndCallSession(string id, IEnumerable<int> ticketIds, string userProviderKey);

        void DeleteRelationBetweenTicketAndCallSession(string id, int ticketId);

        IQueryable<CallSessionInTicket> GetRelatedTickets(string id);

        IQueryable<CallSessionInTicket> GetCallSessionsAsQueryable(int ticketId);

        IQueryable<CallField> GetAllCallFieldsAsQueryable();

        IQueryable<CallField> GetFilteredAndOrderedCallFieldsAsQueryable();

        void DeleteCallField(int id);

        void CallFieldChangePositions(List<int> ids);

        CallField GetCallField(int id);

        int AddCallFieldType(CustomFieldTypeEnum type, int index, string title);

        /// <summary>
        /// news holds the newly added items, kept apart from the items already on callField.
        /// </summary>
        void CallFieldSaveSettings(CallField callField, List<CallFieldItem> news);

        void CallSessionSaveFields(string callSessionId, List<CallFieldData> fields);

        void CallSessionSaveField(string callSessionId, int callFieldId, string val);


        /// <summary>
        /// AddCategories takes several category item ids at once, while SetCategory below sets one
        /// category with an optional item.
        /// </summary>
        void AddCategories(string id, List<int> categoryItems);

        void SetCategory(string uniqueId, int categoryId, int? categoryItemId);


        void SetDashboardItems(IEnumerable<CallDashboardItemEnum> items, int layoutPosition, string ownerProviderKey);

        IEnumerable<CallDashboardItem> GetDashboardItems(string ownerProviderKey);

        List<CallSessionByTicketWithData> GetCallSessionsForTicket(int ticketId);

        IQueryable<CallUserBoxField> GetCallUserBoxFields();

        CallUserBoxField AddCallUserBoxField(CallUserBoxField callUserBoxField);

        void DeleteCallUserBoxField(int id);

        void SetPositionOfCallUserBoxFields(IEnumerable<int> ids);

        List<CallGridColumn> ColumnsForUserAndSettings(string userProviderKey);

        /// <summary>
        /// The three leading lists are passed side by side, and each entry of callfieldids is
        /// nullable.
        /// </summary>
        void SetColumnsOrder(List<int> fieldtypes, List<int?> callfieldids, List<bool> typesShow, string userProviderKey);

        List<CallGridColumn> ColumnsForUser(string userProviderKey);
    }
}
