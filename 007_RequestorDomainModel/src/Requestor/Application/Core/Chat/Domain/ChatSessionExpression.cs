/*
 * Records one stance toward a chat session. It is either an offer, to add the session or pass it
 * on, made by a chat user, or a yes/no attitude with the time it was given.
 */
using System;

namespace Requestor.Application.Core.Chat.Domain
{
    public enum ChatSessionOfferType { Add, PassOn }

    public class ChatSessionExpression
    {
        public class OfferClass
        {
            public OfferClass(ChatSessionOfferType type, DateTime time, string offerorProviderKey, string offerorFullName) {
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

        #region Konstruktoren
        public ChatSessionExpression(ChatUser offeror, ChatSessionOfferType offerType, DateTime offerTime) {
            if (offeror == null) {
                // An offer needs an offeror to copy key and name from.
                throw new ArgumentNullException();
            }

            // Key and name are copied as they are now, so a later rename of the offeror leaves the
            // offer unchanged.
            Offer = new OfferClass(offerType, offerTime, offeror.UserProviderKey, offeror.FullName);
        }

        public ChatSessionExpression(bool attitude, DateTime attitudeTime) {
            SetAttitude(attitude, attitudeTime);
        }

        public void SetAttitude(bool attitude, DateTime attitudeTime, bool clearOffer = false) {
            // The attitude toggles. True always sets true, while false turns an earlier true into
            // null (withdrawn) and otherwise sets false. Example: null then false gives false, and
            // true then false gives null.
            Attitude = attitude ? true : Attitude == true ? (bool?)null : false;

            // The time is kept only while an attitude exists, so a withdrawn attitude also clears
            // its time.
            AttitudeTime = Attitude.HasValue ? (DateTime?)attitudeTime : (DateTime?)null;

            if (clearOffer) {
                Offer = null;
            }
        }
        #endregion



        public bool? Attitude { get; private set; }

        public DateTime? AttitudeTime { get; private set; }

        public OfferClass Offer { get; private set; }
    }
}
