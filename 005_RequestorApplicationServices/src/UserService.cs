/*
 * Provides user, skill and tag operations over the user, skill and user-skill repositories plus a
 * tag service, committing changes through one shared unit of work. Most user methods pass straight
 * through to IUserRepository. GetFirstLetters and SearchForUser build LINQ queries, the latter
 * with LinqKit predicates, that run only when materialised with ToList. Skill methods keep an
 * Index on Skill and UserSkill rows computed as the table-wide maximum plus one, or 0 on an empty
 * table. Tag methods change a user's UserTags, save, and then call
 * MembershipR.RefreshUserByUserProviderKey for that user.
 */
using LinqKit;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    /// <summary>
    /// The five dependencies are set once in the constructor; skill and tag changes made through
    /// different repositories are all committed by the shared _unitOfWork.
    /// </summary>
    public class UserService : IUserService
    {
        private IUserRepository _userRepository;
        private IUnitOfWork _unitOfWork;
        private ISkillRepository _skillRepository;
        private IUserSkillRepository _userSkillRepository;
        private ITagService _tagService;

        /// <summary>
        /// Stores the injected dependencies as given, without null checks.
        /// </summary>
        public UserService(IUserRepository userRepository, IUnitOfWork unitOfWork, ISkillRepository skillRepository, IUserSkillRepository userSkillRepository, ITagService tagService)
        {
            _userRepository = userRepository;
            _unitOfWork = unitOfWork;
            _skillRepository = skillRepository;
            _userSkillRepository = userSkillRepository;
            _tagService = tagService;
        }

        /// <summary>
        /// Returns the repository query unexecuted, so callers can add filters and paging before it
        /// hits the store.
        /// </summary>
        public IQueryable<User> GetAllUsersAsQueryable()
        {
            return _userRepository.Query();
        }

        /// <summary>
        /// Builds the alphabet index from first letters of user names and last names, limited to
        /// users with no roles or a SmartUser or EndUser role. The two letter queries are joined
        /// with Union, which drops duplicates, then sorted. For example a user "anna" with last
        /// name "Berg" and a user "bob" with no last name give "A", "B" and "B", which yields ["A",
        /// "B"].
        /// </summary>
        public List<string> GetFirstLetters(bool restrictOperatorsAccessToCustomers, string userProviderKey)
        {
            var user = MembershipR.GetUserByUserProviderKey(userProviderKey, false, null);
            // Only a plain operator under restriction is limited; administrators and
            // super-operators fall through to the unrestricted query below.
            if (restrictOperatorsAccessToCustomers && user.IsOperator && !user.IsAdministrator && !user.IsSuperOperator)
            {
                // A user counts here only if one of their customers sits in a customer group that
                // grants access to an operator group containing the calling user.
                return _userRepository.Query().Where(w => !w.Roles.Any() || w.Roles.Any(a => a.Role.Name == "SmartUser" || a.Role.Name == "EndUser")).Where(
                w => w.CustomerUsers.SelectMany(cu => cu.Customer.CustomerGroups)
                        .Any(cg => cg.OperatorAccessToCustomerGroups.Any(
                            oatcg => oatcg.OperatorGroup.Users.Any(u => u.UserProviderKey == user.UserProviderKey))))
                .Where(w => !string.IsNullOrEmpty(w.UserName))
                .Select(sl => sl.UserName.Substring(0, 1).ToUpper()).Union(
                _userRepository.Query().Where(w => !w.Roles.Any() || w.Roles.Any(a => a.Role.Name == "SmartUser" || a.Role.Name == "EndUser")).Where(
                w => w.CustomerUsers.SelectMany(cu => cu.Customer.CustomerGroups)
                        .Any(cg => cg.OperatorAccessToCustomerGroups.Any(
                            oatcg => oatcg.OperatorGroup.Users.Any(u => u.UserProviderKey == user.UserProviderKey))))
                .Where(sl => !string.IsNullOrEmpty(sl.UserDetail.LastName))
                .Select(x => x.UserDetail.LastName.Substring(0, 1).ToUpper())).OrderBy(x => x).ToList();
            }
            // Same letter projection as above but without the customer-group access filter.
            return _userRepository.Query().Where(w => !w.Roles.Any() || w.Roles.Any(a => a.Role.Name == "SmartUser" || a.Role.Name == "EndUser"))
                .Where(w => !string.IsNullOrEmpty(w.UserName))
                .Select(sl => sl.UserName.Substring(0, 1).ToUpper()).Union(
                _userRepository.Query().Where(w => !w.Roles.Any() || w.Roles.Any(a => a.Role.Name == "SmartUser" || a.Role.Name == "EndUser"))
                .Where(sl => !string.IsNullOrEmpty(sl.UserDetail.LastName))
                .Select(x => x.UserDetail.LastName.Substring(0, 1).ToUpper())).OrderBy(x => x).ToList();
        }

        /// <summary>
        /// Delegates to the repository, which builds the keyed dictionary.
        /// </summary>
        public Dictionary<string, UserResult> GetAllUsers()
        {
            return _userRepository.GetAllUsers();
        }

        public UserResult GetUserResult(string id)
        {
            return _userRepository.GetUserResult(id);
        }

        /// <summary>
        /// Passes through to the repository's migration step of the same name.
        /// </summary>
        public void FinishMigrationMembershipUnlockDataIntegrityTables()
        {
            _userRepository.FinishMigrationMembershipUnlockDataIntegrityTables();
        }

        /// <summary>
        /// Passes the directory identifiers for one membership user straight to the repository.
        /// </summary>
        public void FinishMigrationMembershipActiveDirectoryUser(string membershipGuid, string adSid, string adGuid, string userName, string domain)
        {
            _userRepository.FinishMigrationMembershipActiveDirectoryUser(membershipGuid, adSid, adGuid, userName, domain);
        }

        public void FinishMigrationMembershipLockDataIntegrityTables()
        {
            _userRepository.FinishMigrationMembershipLockDataIntegrityTables();
        }

        public int CheckNumberOfMigratingUsers()
        {
            // Counts users stored as LDAP accounts whose Domain has not been filled in.
            var number = _userRepository.Query().Where(x => x.AccountStorage == UserAccountStorageEnum.LDAP && x.Domain == null).Count();
            return number;
        }

        /// <summary>
        /// Finds users matching an email, a phone number, or either one when both are given.
        /// </summary>
        public List<User> SearchForUser(string email = null, string phone = null)
        {
            // Only null on both is rejected; empty strings pass this check but add no condition,
            // so that search returns an empty list.
            if(email == null && phone == null)
            {
                throw new ArgumentException("At least one argument must be filled.");
            }

            // A predicate started as false matches nothing until an Or adds a condition, so an
            // unused email or phone branch drops out of the final Or.
            ExpressionStarter<User> emailPredicate = PredicateBuilder.New<User>(false);
            if (!String.IsNullOrEmpty(email))
            {
                // Matches the primary email or any secondary email exactly.
                emailPredicate = emailPredicate.Or(x => x.Email == email || x.SecondaryEmails.Any(y => y.Email == email));
            }

            PhoneNumbers.PhoneNumber number = null;
            ExpressionStarter<User> phonePredicate = PredicateBuilder.New<User>(false);
            if (!String.IsNullOrEmpty(phone))
            {
                PhoneNumbers.PhoneNumberUtil phoneUtil = PhoneNumbers.PhoneNumberUtil.GetInstance();
                try
                {
                    // Parsing uses the configured default region for numbers given without a
                    // country code; a parse failure is swallowed and leaves number null.
                    number = phoneUtil.Parse(phone, RequestorConfig.loadedConfig.DefaultPhoneRegion);
                }
                catch (PhoneNumbers.NumberParseException)
                {
                }
                if (number != null)
                {
                    // Three spellings of the parsed number are tried, because stored numbers may
                    // be in international, 00-prefixed or national form.
                    String e164Format = phoneUtil.Format(number, PhoneNumbers.PhoneNumberFormat.E164);
                    String nationalFormat = phoneUtil.Format(number, PhoneNumbers.PhoneNumberFormat.NATIONAL).RemoveWhitespace();
                    // PhoneNumber is matched as a substring, while entries in Phones must equal
                    // the formatted value exactly.
                    phonePredicate = phonePredicate.Or(x => x.PhoneNumber.Contains(e164Format) || x.Phones.Any(y => y.Phone == e164Format));
                    if(e164Format.StartsWith("+"))
                    {
                        // Turns "+49301234567" into "0049301234567".
                        var zeroFormat = "00" + e164Format.Substring(1);
                        phonePredicate = phonePredicate.Or(x => x.PhoneNumber.Contains(zeroFormat) || x.Phones.Any(y => y.Phone == zeroFormat));
                    }
                    phonePredicate = phonePredicate.Or(x => x.PhoneNumber.Contains(nationalFormat) || x.Phones.Any(y => y.Phone == nationalFormat));
                }
                else
                {
                    // Unparseable input is matched as typed, with whitespace removed.
                    phone = phone.RemoveWhitespace();
                    phonePredicate = phonePredicate.Or(x => x.PhoneNumber.Contains(phone) || x.Phones.Any(y => y.Phone == phone));
                }

            }

            // Either the email or the phone condition is enough for a user to match.
            var predicate = emailPredicate.Or(phonePredicate);

            var users = _userRepository.Query().Where(predicate).ToList();

            return users;
        }

        /// <summary>
        /// Creates a skill, then links each given user to it.
        /// </summary>
        public void CreateSkillAndAddUsersToSkill(string name, string description, List<string> userProviderKeys)
        {
            // Index is one above the current highest skill Index, or 0 when no skills exist.
            Skill skill = new Skill
            {
                Description = description,
                Index = _skillRepository.Query().Any() ? _skillRepository.Query().Max(mx => mx.Index) + 1 : 0,
                Name = name,
            };
            _skillRepository.Insert(skill);
            // The skill is saved before the links are built, and the links then use skill.Id.
            _unitOfWork.SaveChanges();

            if (userProviderKeys != null)
            {
                foreach (string ukey in userProviderKeys)
                {
                    // The link Index is the highest Index over all UserSkill rows of every user,
                    // plus one.
                    var newIndex = _userSkillRepository.Query().Any() ? _userSkillRepository.Query().Max(mx => mx.Index) + 1 : 0;
                    _userSkillRepository.Insert(new UserSkill { UserId = ukey, SkillId = skill.Id, Index = newIndex });
                }
                // All new links are committed in one save; a null key list creates the skill with
                // no users.
                _unitOfWork.SaveChanges();
            }
        }

        public IQueryable<Skill> GetAllSkillsAsQueryable()
        {
            return _skillRepository.Query();
        }

        public Skill GetSkill(int id)
        {
            return _skillRepository.Get(id);
        }

        /// <summary>
        /// Deletes a skill after first deleting and committing all of its user links.
        /// </summary>
        public void DeleteSkill(int id)
        {
            var skill = _skillRepository.Get(id);
            // ToList copies the links so deleting them does not change the collection being looped
            // over.
            foreach (var us in skill.UserSkills.ToList())
            {
                _userSkillRepository.Delete(us);
            }
            _unitOfWork.SaveChanges();

            _skillRepository.Delete(skill);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Removes one user's link to a skill; does nothing when no such link exists.
        /// </summary>
        public void DeleteUserSkill(string userProviderKey, int id)
        {
            var item = _userSkillRepository.Query().FirstOrDefault(fr => fr.UserId == userProviderKey && fr.SkillId == id);
            if (item != null)
            {
                _userSkillRepository.Delete(item);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Rewrites each link's Index to its position in ids, for example ids [7, 3] gives skill 7
        /// Index 0 and skill 3 Index 1.
        /// </summary>
        public void ChangeUsersSkillsPosition(string userProviderKey, List<int> ids)
        {
            var i = 0;
            foreach (var id in ids)
            {
                var item = _userSkillRepository.Query().FirstOrDefault(fr => fr.UserId == userProviderKey && fr.SkillId == id);
                item.Index = i;
                _userSkillRepository.Update(item);
                i++;
            }
            // All reordered links are committed together after the loop.
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Appends a link for the user at the next table-wide Index, saves it, then loads and
        /// returns the skill.
        /// </summary>
        public Skill AddUserToSkill(string userProviderKey, int id)
        {
            var newIndex = _userSkillRepository.Query().Any() ? _userSkillRepository.Query().Max(mx => mx.Index) + 1 : 0;
            _userSkillRepository.Insert(new UserSkill { UserId = userProviderKey, SkillId = id, Index = newIndex });
            _unitOfWork.SaveChanges();

            var skill = _skillRepository.Get(id);
            return skill;
        }

        /// <summary>
        /// Renames a skill and replaces its whole user list; an unknown id does nothing.
        /// </summary>
        public void UpdateSkillAndSetUsersToSkill(int id, string name, string description, List<string> userProviderKeys)
        {
            var skill = _skillRepository.Get(id);
            if (skill != null)
            {
                skill.Name = name;
                skill.Description = description;
                _skillRepository.Update(skill);
                _unitOfWork.SaveChanges();

                // Existing links are deleted, then the new ones inserted, and both are committed
                // by the one save below.
                foreach (var us in skill.UserSkills.ToList())
                {
                    _userSkillRepository.Delete(us);
                }

                if (userProviderKeys != null)
                {
                    foreach (string ukey in userProviderKeys)
                    {
                        var newIndex = _userSkillRepository.Query().Any() ? _userSkillRepository.Query().Max(mx => mx.Index) + 1 : 0;
                        _userSkillRepository.Insert(new UserSkill { UserId = ukey, SkillId = skill.Id, Index = newIndex });
                    }
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the repository's result for the id change.
        /// </summary>
        public bool ChangeUserId(string oldGuid, string newGuid)
        {
            return _userRepository.ChangeUserId(oldGuid, newGuid);
        }

        /// <summary>
        /// Returns the repository's result for the rename.
        /// </summary>
        public bool ChangeUserName(string guid, string newUserName)
        {
            return _userRepository.ChangeUserName(guid, newUserName);
        }


        #region Tags

            /// <summary>
            /// Adds a tag only if it exists, is of type UserAndCompany, the user exists and does
            /// not already carry it; otherwise nothing happens.
            /// </summary>
            public void AddTagToUser(int tagId, string userProviderKey, string whoDidItUserProviderKey)
            {
                var tag = _tagService.GetTag(tagId);
                var user = _userRepository.Get(userProviderKey);
                if (tag != null && tag.Type == TagTypeEnum.UserAndCompany && user != null && !user.UserTags.Any(ut => ut.TagId == tagId))
                {
                    // Records who added the tag and when, in UTC.
                    user.UserTags.Add(new UserTag() { UserProviderKey = userProviderKey, TagId = tagId, CreationDateUtc = DateTime.UtcNow, OwnerUserProviderKey = whoDidItUserProviderKey });
                    _unitOfWork.SaveChanges();
                    // Runs after the save so the refresh sees the new tag.
                    MembershipR.RefreshUserByUserProviderKey(userProviderKey);
                }
            }

            /// <summary>
            /// Removes a UserAndCompany tag from an existing user; nothing happens if the tag, the
            /// user or the link is missing.
            /// </summary>
            public void RemoveTagFromUser(int tagId, string userProviderKey)
            {
                var tag = _tagService.GetTag(tagId);
                var user = _userRepository.Get(userProviderKey);
                if (tag != null && tag.Type == TagTypeEnum.UserAndCompany && user != null)
                {
                    var usertag = user.UserTags.FirstOrDefault(ut => ut.TagId == tagId);
                    if(usertag != null)
                    {
                        user.UserTags.Remove(usertag);
                        _unitOfWork.SaveChanges();
                        // After the link is saved away, the tag service deletes tags it considers
                        // empty, which may include this one.
                        _tagService.DeleteEmptyTags();
                        MembershipR.RefreshUserByUserProviderKey(userProviderKey);
                    } 
                }
            }

        #endregion
    }
}
