/*
 * Manages predefined replies and their ordered categories through two repositories and a shared
 * unit of work. Each mutating method changes entities and then calls SaveChanges once, so a call's
 * edits are saved together. Categories carry an Index that adding, sorting and deleting maintain
 * as a position order from 0, with new categories placed first. Replies can also be grouped by
 * category for one user, with uncategorized replies under key -1.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class PredefinedReplyService : IPredefinedReplyService
    {
        private readonly IPredefinedReplyRepository _predefinedReplyRepository;
        private readonly IPredefinedReplyCategoryRepository _predefinedReplyCategoryRepository;
        private readonly IUnitOfWork _unitOfWork;

        public PredefinedReplyService(IPredefinedReplyRepository predefinedReplyRepository, IPredefinedReplyCategoryRepository predefinedReplyCategoryRepository, IUnitOfWork unitOfWork)
        {
            _predefinedReplyRepository = predefinedReplyRepository;
            _predefinedReplyCategoryRepository = predefinedReplyCategoryRepository;
            _unitOfWork = unitOfWork;
        }

        public List<PredefinedReply> GetAll()
        {
            return _predefinedReplyRepository.GetAll();
        }

        public void AddCategory(string name)
        {
            // Shifts every existing category one position down so the new one can take Index 0;
            // for example indexes 0, 1, 2 become 1, 2, 3.
            foreach (PredefinedReplyCategory c in _predefinedReplyCategoryRepository.GetAll())
            {
                c.Index++;
            }

            _predefinedReplyCategoryRepository.Insert(new PredefinedReplyCategory()
            {
                Name = name,
                Index = 0
            });

            _unitOfWork.SaveChanges();
        }

        public List<PredefinedReplyCategory> GetAllCategories()
        {
            return _predefinedReplyCategoryRepository.Query().OrderBy(or => or.Index).ToList();
        }

        public void SortCategories(List<int> sortedIds)
        {
            // Reorders only when the id list is non-null and has exactly as many entries as there
            // are categories; otherwise nothing changes. Each category's Index becomes its
            // position in the list, so [7, 3, 5] gives category 7 Index 0, category 3 Index 1 and
            // category 5 Index 2. Ids that find no category are skipped, leaving their position
            // unused.
            if (sortedIds != null && _predefinedReplyCategoryRepository.Query().Count() == sortedIds.Count)
            {
                for (int i = 0; i < sortedIds.Count; i++)
                {
                    PredefinedReplyCategory c = _predefinedReplyCategoryRepository.Get(sortedIds[i]);
                    if (c != null)
                    {
                        c.Index = i;
                        _predefinedReplyCategoryRepository.Update(c);
                    }
                }
                _unitOfWork.SaveChanges();
            }
        }

        public void SaveCategory(int id, string name)
        {
            // The fetched category is used without a null check, so id must name an existing
            // category.
            PredefinedReplyCategory c = _predefinedReplyCategoryRepository.Get(id);
            c.Name = name;
            _predefinedReplyCategoryRepository.Update(c);
            _unitOfWork.SaveChanges();
        }

        public void DeleteCategory(int id)
        {
            PredefinedReplyCategory category = _predefinedReplyCategoryRepository.Get(id);

            // Closes the gap left by the deleted category: with indexes 0 to 3 and index 1
            // deleted, the categories at 2 and 3 become 1 and 2. The category must exist, since
            // its Index is read here.
            foreach (PredefinedReplyCategory c in _predefinedReplyCategoryRepository.Query().Where(x => x.Index > category.Index).ToList())
            {
                c.Index--;
            }

            // Replies in the deleted category are kept but left without a category, so they later
            // appear under key -1 in the per-user grouping.
            var predefinedRepliesInCategory = _predefinedReplyRepository.Query().Where(pr => pr.CategoryId == id);
            foreach (var predefinedReply in predefinedRepliesInCategory)
            {
                predefinedReply.CategoryId = null;
            }

            _predefinedReplyCategoryRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public PredefinedReply GetReply(int id)
        {
            return _predefinedReplyRepository.Get(id);
        }

        public void SaveReply(PredefinedReply reply)
        {
            _predefinedReplyRepository.Insert(reply);
            _unitOfWork.SaveChanges();
        }

        public void UpdateReply(PredefinedReply reply)
        {
            _predefinedReplyRepository.Update(reply);
            _unitOfWork.SaveChanges();
        }

        public void DeleteReply(int id)
        {
            PredefinedReply reply = _predefinedReplyRepository.Get(id);
            // Removes the reply's operator group links before the reply itself is deleted.
            if (reply.OperatorGroups != null)
            {
                reply.OperatorGroups.Clear();
            }
            _predefinedReplyRepository.Delete(reply);
            _unitOfWork.SaveChanges();
        }

        public Dictionary<int, List<PredefinedReply>> GetCategoriesAndAnswerForUser(string userProviderKey)
        {
            // A reply is visible to the user when it is marked for all operators or any of its
            // operator groups contains a user with the given provider key. Categorized replies are
            // ordered by category Index, so the dictionary below receives categories in that
            // order.
            List<PredefinedReply> repliesWithCategory =
                _predefinedReplyRepository.Query().Where(
                    pr => pr.CategoryId != null && (pr.AllOperators || pr.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey))).OrderBy(or => or.Category.Index).ToList();

            List<PredefinedReply> repliesWithoutCategory =
                _predefinedReplyRepository.Query().Where(
                    pr => pr.CategoryId == null && (pr.AllOperators || pr.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey))
                    ).ToList();

            // Keys are category ids; the -1 key for uncategorized replies is added only when at
            // least one such reply exists.
            Dictionary<int, List<PredefinedReply>> predefinedReplies = new Dictionary<int, List<PredefinedReply>>();
            foreach (var predefinedReply in repliesWithCategory)
            {
                if (predefinedReplies.ContainsKey(predefinedReply.Category.Id))
                {
                    predefinedReplies[predefinedReply.Category.Id].Add(predefinedReply);
                }
                else
                {
                    predefinedReplies.Add(predefinedReply.Category.Id, new List<PredefinedReply>() { predefinedReply });
                }
            }

            if (repliesWithoutCategory.Count > 0)
            {
                predefinedReplies.Add(-1, repliesWithoutCategory);
            }

            return predefinedReplies;
        }

        public List<int> GetPredefinedRepliesOperatorGroups()
        {
            List<int> operatorGroupIds = new List<int>();
            // Gathers the ids of operator groups linked to any reply; Distinct ensures a group
            // shared by several replies is listed once.
            foreach (PredefinedReply predefinedReply in _predefinedReplyRepository.Query())
            {
                if (predefinedReply.OperatorGroups != null && predefinedReply.OperatorGroups.Any())
                {
                    operatorGroupIds.AddRange(predefinedReply.OperatorGroups.Select(g => g.Id));
                }
            }
            return operatorGroupIds.Distinct().ToList();
        }
    }
}
