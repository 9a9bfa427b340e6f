using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// A call session of a ticket with the values of the call fields shown for it.
    /// </summary>
    public class CallSessionByTicketWithData
    {
        public CallSession CallSession { get; set; }
        public List<CallFieldDataWithValue> CallFieldData { get; set; }
    }
}
