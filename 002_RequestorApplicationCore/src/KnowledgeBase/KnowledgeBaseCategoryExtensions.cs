using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.KnowledgeBase
{
    public static class KnowledgeBaseCategoryExtensions
    {

        /// <summary>
        /// Metoda ověřuje, že zadaný uživatel, má právo vidět uvedenou kategorii znalostní báze.
        /// 
        /// Ke kategorii lze přidat uživatele (kbcu_categoryId-kbc_categoryId) a ten bude moci vidět všechny KB.
        /// Tedy metoda returne TRUE, když:
        /// 	- uživatel je Správce
        /// 	- uživatel byl přidán k dané kategorii (tj. podřízená kategorie)
        /// 	- nastavení viditelnosti je pro všechny
        /// 	- je nastavení viditelnosti pro obsluhu a uživatel je obsluha
        /// 	- je nastavení viditelnosti pro skupiny obsluhy (sl, isl, c) a uživatel je členem některé z těchto skupin
        /// 
        /// </summary>
        public static bool CheckRule(string userProviderKey, KbCategory category)
        {
            // Looks up the user from the provider key, then applies the same rules as the overload
            // below.
            return CheckRule(MembershipR.GetUserByUserProviderKey(userProviderKey), category);
        }

        /// <summary>
        /// Metoda ověřuje, že zadaný uživatel, má právo vidět uvedenou kategorii znalostní báze.
        /// 
        /// Ke kategorii lze přidat uživatele (kbcu_categoryId-kbc_categoryId) a ten bude moci vidět všechny KB.
        /// Tedy metoda returne TRUE, když:
        /// 	- uživatel je Správce
        /// 	- uživatel byl přidán k dané kategorii (tj. podřízená kategorie)
        /// 	- nastavení viditelnosti je pro všechny
        /// 	- je nastavení viditelnosti pro obsluhu a uživatel je obsluha
        /// 	- je nastavení viditelnosti pro skupiny obsluhy (sl, isl, c) a uživatel je členem některé z těchto skupin
        /// 
        /// </summary>
        public static bool CheckRule(this MembershipUserR user, KbCategory category)
        {
            // Administrators see every category whatever its visibility. Public and Everyone both
            // open the category to all users.
            if (user.IsAdministrator)
            {
                return true;
            }
            else if (category.Visibility == KnowledgeBaseVisibilityTypeEnum.Public)
            {
                return true;
            }
            else if (category.Visibility == KnowledgeBaseVisibilityTypeEnum.Everyone)
            {
                return true;
            }
            else if ((category.Visibility == KnowledgeBaseVisibilityTypeEnum.OperatorsOnly) && user.IsOperator)
            {
                // OperatorsOnly for a non-operator matches no other branch, so it ends in the
                // final false.
                return true;
            }
            else if (category.Visibility == KnowledgeBaseVisibilityTypeEnum.CustomRights)
            {
                // For CustomRights, the allowed users are the union of operator groups, internal
                // groups, customers and users added directly to the category. Duplicates do not
                // matter, because only membership is tested.
                var userList =
                    category.OperatorGroups.SelectMany(sl => sl.Users)
                        .Select(sl => sl.UserProviderKey)
                        .ToList();
                userList.AddRange(
                    category.InternalGroups.SelectMany(sl => sl.Users)
                        .Select(sl => sl.UserProviderKey)
                        .ToList());
                userList.AddRange(
                    category.Customers.SelectMany(sl => sl.Users)
                        .Select(sl => sl.UserProviderKey)
                        .ToList());
                userList.AddRange(
                    category.KbCategoryUsers
                        .Select(sl => sl.UserProviderKey)
                        .ToList());


                // A user whose provider key is null is never granted access this way, because a
                // null match also yields null.
                return userList.FirstOrDefault(fr => fr == user.UserProviderKey) != null;
            }
            // Any other visibility value denies access.
            return false;
        }



        /// <summary>
        /// Metoda ověřuje, že zadaný uživatel, má právo vidět uvedenou kategorii znalostní báze a její rodiče.
        /// 
        /// Ke kategorii lze přidat uživatele (kbcu_categoryId-kbc_categoryId) a ten bude moci vidět všechny KB.
        /// Tedy metoda returne TRUE, když:
        /// 	- uživatel je Správce
        /// 	- uživatel byl přidán k dané kategorii (tj. podřízená kategorie)
        /// 	- nastavení viditelnosti je pro všechny
        /// 	- je nastavení viditelnosti pro obsluhu a uživatel je obsluha
        /// 	- je nastavení viditelnosti pro skupiny obsluhy (sl, isl, c) a uživatel je členem některé z těchto skupin
        /// 
        /// </summary>
        public static bool CheckRuleAndParentRule(string userProviderKey, KbCategory category)
        {
            return CheckRuleAndParentRule(MembershipR.GetUserByUserProviderKey(userProviderKey), category);
        }

        /// <summary>
        /// Metoda ověřuje, že zadaný uživatel, má právo vidět uvedenou kategorii znalostní báze a její rodiče.
        /// 
        /// Ke kategorii lze přidat uživatele (kbcu_categoryId-kbc_categoryId) a ten bude moci vidět všechny KB.
        /// Tedy metoda returne TRUE, když:
        /// 	- uživatel je Správce
        /// 	- uživatel byl přidán k dané kategorii (tj. podřízená kategorie)
        /// 	- nastavení viditelnosti je pro všechny
        /// 	- je nastavení viditelnosti pro obsluhu a uživatel je obsluha
        /// 	- je nastavení viditelnosti pro skupiny obsluhy (sl, isl, c) a uživatel je členem některé z těchto skupin
        /// 
        /// </summary>
        public static bool CheckRuleAndParentRule(this MembershipUserR user, KbCategory category)
        {
            KbCategory checkCategory = category;
            // Walks from the category up through its parents. Every level must pass CheckRule, so
            // one hidden ancestor hides the whole branch. The walk ends when Parent is null or is
            // not a KbCategory.
            while (checkCategory != null)
            {
                if (CheckRule(user, checkCategory))
                {
                    checkCategory = checkCategory.Parent as KbCategory;
                }
                else
                {
                    return false;
                }
            }
            return true;

        }


        /// <summary>
        /// Metoda odstraní ze seznamu (a z podřízených kategorií) ty kategorie znalostní báze,
        /// které zadaný uživatel nemá právo vidět, a vrátí upravený seznam.
        /// </summary>
        public static List<KbCategory> CheckRule(this MembershipUserR user, List<KbCategory> categories)
        {
            // Items to remove are collected first and removed afterwards, so the index loop does
            // not skip entries. The list passed in is changed in place, and the same instance is
            // returned.
            var removeItems = new List<KbCategory>();

            for (int i = 0; i < categories.Count; i++)
            {
                if (CheckRule(user, categories[i]))
                {
                    var category = categories[i];
                    // Visible categories keep only those children the user may see. The children
                    // are pruned in place on the same objects.
                    CheckChildren(user, ref category);
                }
                else
                {
                    removeItems.Add(categories[i]);
                }
            }

            foreach (var kbCategory in removeItems)
            {
                categories.Remove(kbCategory);
            }

            return categories;
        }

        /// <summary>
        /// Metoda ověřuje, že zadaný uživatel, má právo vidět článek znalostní báze.
        /// 
        /// Ke článku lze přidat uživatele (kbau_categoryId-kba_kbaId) a ten bude moci vidět tento KB. 
        /// Tedy metoda returne TRUE, když:
        /// 	- uživatel je Správce
        /// 	- uživatel byl přidán k danému článku
        /// 	- nastavení viditelnosti je pro všechny
        /// 	- je nastavení viditelnosti pro obsluhu a uživatel je obsluha
        /// 	- je nastavení viditelnosti pro skupiny obsluhy (sl, isl, c) a uživatel je členem některé z těchto skupin
        /// 	- článek je draft a přihlášený uživatel je autorem článku
        /// </summary>
        public static bool CheckRule(this MembershipUserR user, KbArticle article)
        {
            // Drafts are checked before the administrator rule, so a draft is visible only to its
            // author, administrators included.
            if (article.Draft)
            {
                return article.AuthorUserProviderKey == user.UserProviderKey;
            }

            if (user.IsAdministrator)
            {
                return true;
            }
            else if (article.Visibility == KnowledgeBaseVisibilityTypeEnum.Everyone || article.Visibility == KnowledgeBaseVisibilityTypeEnum.Public)
            {
                return true;
            }
            else if ((article.Visibility == KnowledgeBaseVisibilityTypeEnum.OperatorsOnly) && user.IsOperator)
            {
                return true;
            }
            else if (article.Visibility == KnowledgeBaseVisibilityTypeEnum.CustomRights)
            {
                // Same union as for categories, with users added directly to the article in place
                // of category users.
                var userList =
                    article.OperatorGroups.SelectMany(sl => sl.Users)
                        .Select(sl => sl.UserProviderKey)
                        .ToList();
                userList.AddRange(
                    article.InternalGroups.SelectMany(sl => sl.Users)
                        .Select(sl => sl.UserProviderKey)
                        .ToList());
                userList.AddRange(
                    article.Customers.SelectMany(sl => sl.Users)
                        .Select(sl => sl.UserProviderKey)
                        .ToList());
                userList.AddRange(
                    article.KbArticleUsers
                        .Select(sl => sl.UserProviderKey)
                        .ToList());


                return userList.FirstOrDefault(fr => fr == user.UserProviderKey) != null;
            }

            return false;
        }
        /// <summary>
        /// Metoda rekurzivně odstraní z podřízených kategorií ty kategorie znalostní báze,
        /// které zadaný uživatel nemá právo vidět.
        /// </summary>
        public static void CheckChildren(MembershipUserR user, ref KbCategory category)
        {
            // Children cannot be removed while they are being enumerated, so removals are applied
            // after the loop. A removed child takes its whole subtree with it. Only visible
            // children are pruned recursively.
            var removeItems = new List<KbCategory>();
            foreach (var child in category.Children)
            {
                if (CheckRule(user, child))
                {
                    var childCategory = child;
                    CheckChildren(user, ref childCategory);

                }
                else
                {
                    removeItems.Add(child);
                }
            }
            foreach (var removeItem in removeItems)
            {
                category.Children.Remove(removeItem);
            }

        }
    }


}
