/*
 * Decides which document folders a user may see and prunes folder trees to match. The
 * single-folder CheckRule holds the rule. CheckRuleAndParentRule applies it up the Parent chain.
 * The list overload and CheckChildren apply it down the tree, removing denied folders from the
 * lists they are given.
 */
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Documents
{
    public static class DocumentExtensions
    {
        /// <summary>
        /// Administrators and operators pass every folder. Others are refused operator-only folders
        /// and pass unrestricted ones. For a restricted folder, they pass only if listed in one of
        /// its groups, customers or direct users.
        /// </summary>
        public static bool CheckRule(this MembershipUserR user, Folder folder)
        {
            if (user.IsAdministrator || user.IsOperator)
            {
                return true;
            }

            if (folder.OperatorsOnly)
            {
                if (user.IsAdministrator || user.IsOperator)
                {
                    return true;
                }

                return false;
            }

            if (!folder.RestrictVisibility)
            {
                return true;
            }

            // Membership comes from operator groups, internal groups, customers and direct folder
            // users, matched by ordinal equality on UserProviderKey.
            List<string> groupUserIds = folder.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
            groupUserIds.AddRange(folder.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
            groupUserIds.AddRange(folder.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
            groupUserIds.AddRange(folder.FolderUsers.Select(sl => sl.UserProviderKey));

            string userId = groupUserIds.FirstOrDefault(fr => fr == user.UserProviderKey);

            return userId != null;
        }

        /// <summary>
        /// Walks up through Parent and returns false at the first folder that fails. A null folder
        /// passes.
        /// </summary>
        public static bool CheckRuleAndParentRule(this MembershipUserR user, Folder folder)
        {
            Folder f = folder;

            while (f != null)
            {
                if (CheckRule(user, f))
                {
                    f = f.Parent;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Filters the list in place and returns the same instance; folders that are kept get their
        /// child trees pruned.
        /// </summary>
        public static List<Folder> CheckRule(MembershipUserR user, List<Folder> folders)
        {
            List<Folder> foldersToRemove = new List<Folder>();
            for (int i = 0; i < folders.Count; i++)
            {
                if (CheckRule(user, folders[i]))
                {
                    var fol = folders[i];
                    CheckChildren(user, ref fol);
                }
                else
                {
                    foldersToRemove.Add(folders[i]);
                }
            }

            // Removal waits until the index loop ends, so no entry is skipped by shifting
            // positions.
            foreach (Folder folder in foldersToRemove)
            {
                folders.Remove(folder);
            }

            return folders;
        }

        /// <summary>
        /// Removes denied children from folder.Children recursively. Dropping a denied child drops
        /// its whole subtree, even descendants that would pass on their own. Removal waits until
        /// the enumeration of Children ends.
        /// </summary>
        public static void CheckChildren(MembershipUserR user, ref Folder folder)
        {
            List<Folder> childrenToRemove = new List<Folder>();
            foreach (Folder child in folder.Children)
            {
                if (CheckRule(user, child))
                {
                    var fol = child;
                    CheckChildren(user, ref fol);
                }
                else
                {
                    childrenToRemove.Add(child);
                }
            }

            foreach (Folder folderr in childrenToRemove)
            {
                folder.Children.Remove(folderr);
            }
        }
    }
}
