/*
 * Adds two reads that call stored procedures by name with one user provider key and map each
 * returned row to a ChatMessengerVirtualSession; the other members come from the generic
 * repository.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Requestor.Domain.Model.Entities;
using System.Linq;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{
	public class ChatMessengerUserRepository:GenericRepository<ChatMessengerUser>, IChatMessengerUserRepository
	{
		public IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessionsByOperators(string userProviderKey)
		{
			// The key goes in as a VarChar parameter of size 184, and .Result blocks the calling
			// thread until every row has been read into the array.
			var sessions = context.Database.SqlQuery<ChatMessengerVirtualSession>("GetChatMessengerVirtualPeerSessionsByOperators @UserProviderKey", new SqlParameter("UserProviderKey", SqlDbType.VarChar, 184) { Value = userProviderKey }).ToArrayAsync().Result;
			return sessions;
		}

		public IEnumerable<ChatMessengerVirtualSession> GetChatMessengerVirtualPeerSessions(string userProviderKey)
		{
			// Uses the same parameter and blocking read as the operator variant, but calls the
			// other stored procedure.
			var sessions = context.Database.SqlQuery<ChatMessengerVirtualSession>("GetChatMessengerVirtualPeerSessions @UserProviderKey", new SqlParameter("UserProviderKey", SqlDbType.VarChar, 184) { Value = userProviderKey }).ToArrayAsync().Result;
			return sessions;
		}
	}
}
