/*
 * Holds one stance in a chat session: either an offer made by a chat user, or a yes/no attitude
 * with its time, changed later only through SetAttitude.
 */
using System;

namespace Requestor.Domain.Model.Chat
{
	public class ChatSessionExpression
	{
		public bool? Attitude { get; private set; }
		public DateTime? AttitudeTime { get; private set; }

		public class OfferClass
		{
			public OfferClass(ChatSessionOfferType type, DateTime time, string offerorProviderKey, string offerorFullName)
			{
				Type = type;
				Time = time;
				OfferorProviderKey = offerorProviderKey;
				OfferorFullName = offerorFullName;
			}

			public ChatSessionOfferType Type { get; private set; }
			public DateTime Time { get; private set; }
			public string OfferorProviderKey { get; private set; }
			public string OfferorFullName { get; private set; }
		}

		public OfferClass Offer { get; private set; }

		public ChatSessionExpression(ChatUser offeror, ChatSessionOfferType offerType, DateTime offerTime)
		{
			if (offeror == null)
			{
				throw new ArgumentNullException();
			}
			// Only the offeror's key and name are stored, not the ChatUser itself.
			Offer = new OfferClass(offerType, offerTime, offeror.UserProviderKey, offeror.FullName);
		}

		public ChatSessionExpression(bool attitude, DateTime attitudeTime)
		{
			SetAttitude(attitude, attitudeTime);
		}

		public void SetAttitude(bool attitude, DateTime attitudeTime, bool clearOffer = false)
		{
			// False after true resets Attitude to null instead of storing false: true then false
			// gives null, while false then false gives false.
			Attitude = !attitude && Attitude == true ? null : (bool?)attitude;
			// The time is kept only while an attitude is set, so a reset also clears AttitudeTime.
			AttitudeTime = Attitude != null ? (DateTime?)attitudeTime : null;
			if (clearOffer)
			{
				Offer = null;
			}
		}
	}
}
