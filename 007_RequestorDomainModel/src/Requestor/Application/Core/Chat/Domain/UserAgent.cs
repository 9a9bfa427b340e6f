/*
 * Holds a user-agent string in UA together with its parts: browser, engine and OS names with
 * versions, the device model, type and vendor, and the CPU architecture.
 */
using System.ComponentModel.DataAnnotations;
namespace Requestor.Application.Core.Chat.Domain
{
    #region JustForNewtonsoftJson
    public class UserAgent
    {
        public string UA { get; set; }
        public NameVersion Browser { get; set; }
        public NameVersion Engine { get; set; }
        public NameVersion OS { get; set; }

        public DeviceInfo Device { get; set; }

        public CPUInfo CPU { get; set; }

        /// <summary>
        /// These are structs, so an unassigned property holds a value with null fields rather than
        /// null.
        /// </summary>
        public struct NameVersion
        {
            public string name;
            public string version;
        }

        public struct DeviceInfo
        {
            public string model;
            public string type;
            public string vendor;
        }

        public struct CPUInfo
        {
            public string architecture;
        }
    }
    #endregion
}
