/*
 * Request to unregister a device id for one platform.
 */
using Requestor.Domain.Enumerations;

namespace RequestorApiDataStructures.Posts
{
	public class UnregisterDevicePost
	{
		public string DeviceId { get; set; }
		public ClientInstancePlatformEnum Platform { get; set; }
	}
}
