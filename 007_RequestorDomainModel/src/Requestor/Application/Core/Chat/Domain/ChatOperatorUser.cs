/*
 * Operator user that adds a switch for taking new guests, which raises OnChanged only when its
 * value changes, and the chat profile keys the operator belongs to.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Domain.Model.Chat
{
    public class ChatOperatorUser : ChatAuthenticatedUser, IChatOperatorUser
    {
        private bool _canReceiveNewGuests;

        public ChatOperatorUser(string userProviderKey, string fullName)
            : base(userProviderKey, fullName)
        {
        }

        public bool CanReceiveNewGuests
        {
            get => _canReceiveNewGuests;

            set
            {
                if (_canReceiveNewGuests != value)
                {
                    _canReceiveNewGuests = value;
                    OnChanged();
                }
            }
        }

        public IEnumerable<Guid> ChatProfilesKeys { get; set; }

        /// <summary>
        /// False when the keys are null or empty.
        /// </summary>
        public bool IsInAnyChatProfile => ChatProfilesKeys?.Any() == true;
    }
}
