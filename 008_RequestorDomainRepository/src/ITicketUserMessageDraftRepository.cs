using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  /// <summary>
  /// Drafts of ticket messages and their attachments.
  /// </summary>
  public interface ITicketUserMessageDraftRepository : IGenericRepository<TicketUserMessageDraft>
  {
    /// <summary>
    /// IMPORTANT: Deletes all data using just objects '_TicketUserMessageDrafts' and '_TicketUserMessageDraftAttachments'
    /// </summary>
    void BulkDeleteOldDrafts();
  }
}
