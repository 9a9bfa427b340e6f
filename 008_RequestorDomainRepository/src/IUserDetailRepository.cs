using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  /// <summary>
  /// Extra user data, including the photo.
  /// </summary>
  public interface IUserDetailRepository : IGenericRepository<UserDetail>
  {
    /// <summary>
    /// Updates Photo and PhotoUrlHash in all encrypted photo fields possible
    /// </summary>
    void UpdatePhoto(UserDetail userDetail, byte[] photo, string urlHash);

    /// <summary>
    /// Photos are addressed by user provider key, not by UserDetail entity.
    /// </summary>
    void DeletePhoto(string userProviderKey);

    byte[] GetPhoto(string userProviderKey);
  }
}
