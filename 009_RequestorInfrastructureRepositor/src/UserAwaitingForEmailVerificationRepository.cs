/*
 * Removes email verification records registered more than a year before the current UTC time, as
 * one batch delete run in the database.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class UserAwaitingForEmailVerificationRepository : GenericRepository<UserAwaitingForEmailVerification>, IUserAwaitingForEmailVerificationRepository
    {
        public void DeleteOldRecords()
        {
            // The comparison is strict, so a record registered exactly one year ago is kept.
            DateTime past = DateTime.UtcNow.AddYears(-1);
            dbSet.Where(x => x.RegisteredUtc < past).Delete();
        }

    }
}
