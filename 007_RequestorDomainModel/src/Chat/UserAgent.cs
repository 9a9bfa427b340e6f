/*
 * Mutable holder for a parsed user agent: the raw UA string plus name/version, device and CPU
 * details.
 */
using System.DirectoryServices;

namespace Requestor.Domain.Model.Chat
{
	/// <summary>
	/// Details about a user's agent.
	/// </summary>
	public class UserAgent
	{
		public string UA { get; set; }
		public NameVersion Browser { get; set; }
		public NameVersion Engine { get; set; }
		public NameVersion OS { get; set; }
		public DeviceInfo Device { get; set; }
		public CPUInfo CPU { get; set; }

		/// <summary>
		/// Being structs, these come back from the properties as copies, so a change needs a whole
		/// struct assigned back.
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

		public UserAgent()
		{
		}
	}
}
