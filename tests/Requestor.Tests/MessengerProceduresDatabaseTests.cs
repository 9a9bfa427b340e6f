/*
 * Seeds two users, a messenger entry for the other user, and a peer session that both users belong
 * to, with two unspotted messages on my side. It then asks IChatService for my virtual peer
 * sessions and expects the other user back with my unread count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The operator messenger's stored procedure, created by the migrations, on PostgreSQL through the
    /// program's repository (its SqlParameter and its call of the procedure).
    /// </summary>
    [Collection("database")]
    public class MessengerProceduresDatabaseTests
    {
        [Fact]
        public void Messenger_PeerSessionsListTheOtherUserWithMyUnspottedMessages()
        {
            // Guid suffixes make the user ids unique on each run, so rows left by earlier runs on
            // the same database cannot add extra sessions.
            var mine = "c32-mine-" + Guid.NewGuid().ToString("N");
            var theirs = "c32-theirs-" + Guid.NewGuid().ToString("N");
            var context = DbContextManager.GetDbContext();
            context.Set<User>().Add(new User { Id = mine, UserName = mine });
            context.Set<User>().Add(new User { Id = theirs, UserName = theirs });
            // Only the other user gets a ChatMessengerUser row, and that user is the one expected
            // back as the peer.
            context.Set<ChatMessengerUser>().Add(new ChatMessengerUser { UserProviderKey = theirs, LastActivity = DateTime.UtcNow });
            var session = new ChatMessengerPeerSession { Id = Guid.NewGuid().ToString("N"), CreationDateUtc = DateTime.UtcNow };
            context.Set<ChatSession>().Add(session);
            context.Set<ChatMessengerUserSession>().Add(new ChatMessengerUserSession { UserProviderKey = mine, SessionId = session.Id, SpotTimestamp = DateTime.UtcNow, UnspottedMessagesCount = 2 });
            context.Set<ChatMessengerUserSession>().Add(new ChatMessengerUserSession { UserProviderKey = theirs, SessionId = session.Id, SpotTimestamp = DateTime.UtcNow });
            context.SaveChanges();
            // The seeding context is removed so that the service reads through a new one.
            DbContextManager.RemoveCurrentThreadDbContext();

            var sessions = IoCWorker.Resolve<IChatService>().GetChatMessengerVirtualPeerSessions(mine).ToList();

            // Exactly one session must come back. Its operator is the other user, and its count is
            // the 2 stored on my membership, while theirs has no count set.
            var peer = Assert.Single(sessions);
            Assert.Equal(theirs, peer.OperatorProviderKey);
            Assert.Equal(2, peer.UnspottedMessagesCount);
            // A user with no rows gets an empty list rather than an error.
            Assert.Empty(IoCWorker.Resolve<IChatService>().GetChatMessengerVirtualPeerSessions("c32-nobody"));
        }
    }
}
