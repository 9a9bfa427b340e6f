/*
 * Extends the generic repository with a parameterless cleanup of old pending verification records.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  public interface IUserAwaitingForEmailVerificationRepository : IGenericRepository<UserAwaitingForEmailVerification>
  {
    void DeleteOldRecords();
  }
}
