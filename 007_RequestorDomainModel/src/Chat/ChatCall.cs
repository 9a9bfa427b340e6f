/*
 * Records one chat call: the date, user and session are fixed at construction, while Length stays
 * open for later updates.
 */
namespace Requestor.Domain.Model.Chat {
    using System;

    public class ChatCall {

        public ChatCall(DateTime date, ChatUser user, ChatSession session) {
            Date = date;
            User = user;
            Session = session;
            // Length starts at -1 and keeps that value until a caller assigns one.
            Length = -1;
        }

        public DateTime Date { get; private set; }
        public IChatUser User { get; private set; }
        public IChatSession Session { get; private set; }
        public int Length { get; set; }
    }
}
