using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  /// <summary>
  /// Saved ticket views.
  /// </summary>
  public interface IViewRepository : IGenericRepository<View>
  {
    /// <summary>
    /// Delete all drafts
    /// </summary>
    void DeleteDrafts();
  }
}
