/*
 * Records a call in a session. Length stays -1 while the call runs, and ChatSession.EndLastCall
 * sets it to whole seconds.
 */
using System;

namespace Requestor.Application.Core.Chat.Domain
{
    public class ChatCall
    {
        public ChatCall(DateTime date, ChatUser user, ChatSession session)
        {
            Date = date;
            User = user;
            Session = session;
            Length = -1;
        }

        public DateTime Date { get; private set; }

        public IChatUser User { get; private set; }

        public IChatSession Session { get; private set; }

        public int Length { get; set; }
    }
}
