/*
 * Row shapes for time and worksheet reports. TicketTimeRow holds one ticket's time with its
 * service and type, and TicketOperatorTimeRow adds the operator's key and names.
 * WorkSheetForTicketResult is one worksheet entry and builds a readable ticket reference from its
 * type and ids.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Enumerations;
using System;

namespace Requestor.Application.Interfaces
{

    public class TicketTimeRow
    {
        public int TicketId { get; set; }

        public int? ServiceId { get; set; }
        public string ServiceName { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public DateTime DateTimeUtc { get; set; }
        /// <summary>
        /// The duration is stored only as ticks, and the TimeSpan property below converts on each
        /// get and set. For example, 1.5 hours written through TimeSpan reads back here as
        /// 54,000,000,000.
        /// </summary>
        public long TimeSpanTicks { get; set; }
        public TimeSpan TimeSpan
        {
            set
            {
                TimeSpanTicks = value.Ticks;
            }
            get
            {
                return new TimeSpan(TimeSpanTicks);
            }
        }
    }

    public class TicketOperatorTimeRow : TicketTimeRow
    {
        public string UserProviderKey { get; set; }
        public string FullName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
    }

    public class WorkSheetForTicketResult
    {
        public string UserProviderKey { get; set; }

        public TicketTypeEnum TicketType { get; set; }

        public int? ServiceId { get; set; }

        public string ServiceName { get; set; }

        public int? CustomerId { get; set; }

        public string CustomerName { get; set; }

        public string UserFullName { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// The duration is whole seconds held as a long, unlike the tick-based rows above.
        /// </summary>
        public long DurationInSeconds { get; set; }

        /// <summary>
        /// Plain tickets use TicketId and other types use TicketTypeIdREF, padded to six digits.
        /// For example, EndUserTicket 42 gives "TIC-000042". Larger numbers are not cut off.
        /// </summary>
        public string TicketREF => string.Format("{0}-{1:000000}", TicketTypeShortcut, TicketType == TicketTypeEnum.EndUserTicket ? TicketId : TicketTypeIdREF);

        public int TicketId { get; set; }

        /// <summary>
        /// TicketREF uses this for every type except EndUserTicket, which uses TicketId instead;
        /// for example, Incident 7 gives INC-000007.
        /// </summary>
        public int TicketTypeIdREF { get; set; }

        /// <summary>
        /// Maps each listed type to a three-letter prefix. Any other value gives UNKNOWN_TYPE, so
        /// TicketREF still formats, as in UNKNOWN_TYPE-000012.
        /// </summary>
        public string TicketTypeShortcut
        {
            get
            {
                switch (TicketType)
                {
                    case TicketTypeEnum.EndUserTicket:
                        return "TIC";
                    case TicketTypeEnum.Incident:
                        return "INC";
                    case TicketTypeEnum.ServiceRequest:
                        return "REQ";
                    case TicketTypeEnum.Problem:
                        return "PRO";
                    case TicketTypeEnum.Change:
                        return "CHG";
                    default:
                        return "UNKNOWN_TYPE";
                }
            }
        }

        public DateTime TrackTimeDate { get; set; }

        public string FolderName { get; set; }

        public string TrackTimeDescription { get; set; }

        public Domain.Model.Entities.Task Task { get; set; }

    }

}
