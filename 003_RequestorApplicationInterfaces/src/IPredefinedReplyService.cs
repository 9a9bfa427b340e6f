/*
 * Declares predefined replies and their categories. GetCategoriesAndAnswerForUser returns a user's
 * replies grouped in a Dictionary keyed by int, and categories are reordered by passing a list of
 * ids to SortCategories.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface IPredefinedReplyService
    {
        List<PredefinedReply> GetAll();
        List<PredefinedReplyCategory> GetAllCategories();
        PredefinedReply GetReply(int id);
        void SaveReply(PredefinedReply reply);
        void UpdateReply(PredefinedReply reply);
        void DeleteReply(int id);
        void AddCategory(string name);
        void SortCategories(List<int> sortedIds);
        void SaveCategory(int id, string name);
        void DeleteCategory(int id);
        Dictionary<int, List<PredefinedReply>> GetCategoriesAndAnswerForUser(string userProviderKey);
        List<int> GetPredefinedRepliesOperatorGroups();
    }
}
