/*
 * Loads every call session linked to a ticket, each paired with its visible call fields and the
 * value recorded for that session. The query is built on the inherited context and runs once, at
 * the final ToList.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CallSessionInTicketRepository : GenericRepository<CallSessionInTicket>, ICallSessionInTicketRepository
    {
        public List<CallSessionByTicketWithData> CallSessionsForTicketWithData(int ticketId)
        {
            return context.CallSessions.Where(wh => wh.CallSessionInTickets.Any(an => an.TicketId == ticketId))
                .Select(sl => new CallSessionByTicketWithData()
                {
                    CallSession = sl,
                    CallFieldData = context.CallFields.Where(wh => !wh.DoNotShow).Select(cfd => new CallFieldDataWithValue()
                    {
                        Id = cfd.Id,
                        CustomFieldType = cfd.CustomFieldType,
                        Title = cfd.CustomFieldTitle,
                        HintText = cfd.HintText,
                        Index = cfd.Index,
                        BoolValue = (bool?)cfd.CallFieldData.FirstOrDefault(fr => fr.CallSessionUniqueId == sl.UniqueId).CheckBoxValue ?? false,
                        StringValue = (string)cfd.CallFieldData.FirstOrDefault(fr => fr.CallSessionUniqueId == sl.UniqueId).TextBoxValue ??
                                        cfd.CallFieldData.FirstOrDefault(fr => fr.CallSessionUniqueId == sl.UniqueId).CallFieldItem.Title ?? null,
                    }).OrderBy(or => or.Index).ToList()

                }).ToList();
        }
    }
}
