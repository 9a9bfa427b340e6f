/*
 * Declares reading the last count password-change log entries for a user and inserting a new
 * entry; passwordIsChanging defaults to true.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface IPasswordChangeLogService
    {
        IEnumerable<PasswordChangeLog> GetLastPasswordChanges(string userProviderKey, int count, bool passwordIsChanging = true);
        void InsertPasswordChangeLog(PasswordChangeLog passwordChangeLog);
    }
}
