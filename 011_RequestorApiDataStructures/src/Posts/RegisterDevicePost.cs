/*
 * Request to register a device id for one platform, with a notification language and a set of
 * notification types; the HashSet holds each type once.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
	public class RegisterDevicePost
	{
		public string DeviceId { get; set; }
		public ClientInstancePlatformEnum Platform { get; set; }
		public LanguageEnum NotificationLanguage { get; set; }
		public HashSet<GeneralNotificationTypeEnum> NotificationTypes { get; set; }
	}
}
