/*
 * Manages user field definitions, their dropdown items and per-user values through several
 * repositories that share one unit of work. Field order is kept in an Index column: AddType shifts
 * existing fields up to open a slot, and ChangePositions renumbers fields from a list of ids.
 * Deleting or editing a field also touches its dependents, removing or detaching data rows, items
 * and display form fields before the field itself. The Check methods answer uniqueness questions
 * by comparing TextBoxValue across different users of the same field.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class UserFieldService : IUserFieldService
    {
        private readonly IUserFieldDataRepository _userFieldDataRepository;
        private readonly IUserFieldRepository _userFieldRepository;
        private readonly IUserFieldInUserRepository _userFieldInUserRepository;
        private readonly IUserFieldItemRepository _userFieldItemRepository;
        private readonly IUserDisplayFormFieldRepository _submitterBoxFieldRepository;
        private readonly IUnitOfWork _unitOfWork;

        public UserFieldService(IUserFieldRepository userFieldRepository,
            IUserFieldItemRepository userFieldItemRepository,
            IUserFieldInUserRepository userFieldInUserRepository,
            IUnitOfWork unitOfWork,
            IUserDisplayFormFieldRepository submitterBoxFieldRepository,
            IUserFieldDataRepository userFieldDataRepository)
        {
            _userFieldRepository = userFieldRepository;
            _userFieldInUserRepository = userFieldInUserRepository;
            _userFieldItemRepository = userFieldItemRepository;
            _submitterBoxFieldRepository = submitterBoxFieldRepository;
            _userFieldDataRepository = userFieldDataRepository;
            _unitOfWork = unitOfWork;
        }

        #region Public Actions

        public IQueryable<UserField> GetAllAsQueryable()
        {
            return _userFieldRepository.Query();
        }

        /// <summary>
        /// Fields whose Index is at or above the requested index move up by one and are saved
        /// first, so the new field takes that slot. With stored indexes 0, 1 and 2 and an index of
        /// 1, the old 1 and 2 become 2 and 3, and the new field gets 1.
        /// </summary>
        public int AddType(CustomFieldTypeEnum type, int index, string title)
        {
            IncreaseIndexUpperThan(index);

            string domain = null;
            string userDomainProperty = null;
            // Only AD fields get Domain and ADProperty, filled through the out parameters; other
            // types keep both null.
            if (type == CustomFieldTypeEnum.AD)
            {
                MembershipR.GetFirstDomainWithProperty(out domain, out userDomainProperty);
            }

            UserField userField = new UserField
            {
                CustomFieldTitle = title,
                CustomFieldType = type,
                FieldType = UserFieldTypeEnum.Custom,
                Index = index,
                Show = true,
                Domain = domain,
                ADProperty = userDomainProperty
            };
            _userFieldRepository.Insert(userField);
            _unitOfWork.SaveChanges();
            // The Id is read only after SaveChanges has run on the inserted entity.
            return userField.Id;
        }

        /// <summary>
        /// Only Custom fields are removed; other field types return without change. Each dependent
        /// collection is copied with ToList before its rows are deleted, so the loops do not
        /// enumerate a collection that changes beneath them. All deletions are committed together
        /// by one SaveChanges.
        /// </summary>
        public void Delete(int id)
        {
            UserField entity = _userFieldRepository.Get(id);
            if (entity.FieldType != UserFieldTypeEnum.Custom)
            {
                return;
            }

            foreach (var data in entity.UserFieldData.ToList())
            {
                _userFieldInUserRepository.Delete(data);
            }

            foreach (var data in entity.UserFieldItems.ToList())
            {
                _userFieldItemRepository.Delete(data);
            }
            foreach (var submitterBoxField in entity.SubmitterBoxFields.ToList())
            {
                _submitterBoxFieldRepository.Delete(submitterBoxField);
            }
            _userFieldRepository.Delete(entity);
            _unitOfWork.SaveChanges();
        }

        public UserField Get(int id)
        {
            return _userFieldRepository.Get(id);
        }

        /// <summary>
        /// Each field's new Index is its position in the list: ids 7, 3 and 9 give field 7 index 0,
        /// field 3 index 1 and field 9 index 2. Fields not in the list keep their index, and
        /// everything is saved once at the end.
        /// </summary>
        public void ChangePositions(List<int> ids)
        {
            int index = 0;
            foreach (var id in ids)
            {
                var userField = _userFieldRepository.Get(id);
                userField.Index = index;
                _userFieldRepository.Update(userField);
                index++;
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Copies the listed settings onto the stored field, and returns silently if the field is
        /// missing. Item changes and the news list are applied only when the stored field is a
        /// DropDown; for other types both are ignored.
        /// </summary>
        public void SaveSettings(UserField userField, List<UserFieldItem> news)
        {
            var entity = _userFieldRepository.Get(userField.Id);
            if (entity != null)
            {
                entity.HintText = userField.HintText;
                entity.Required = userField.Required;
                entity.IsUnique = userField.IsUnique;
                entity.Show = userField.Show;
                entity.ShowInPublicRegistrationForm = userField.ShowInPublicRegistrationForm;
                entity.ShowInRegistrationForm = userField.ShowInRegistrationForm;
                entity.MinLength = userField.MinLength;
                entity.MaxLength = userField.MaxLength;
                entity.CustomFieldTitle = userField.CustomFieldTitle;
                entity.PleaseSelect = userField.PleaseSelect;

                if (entity.CustomFieldType == CustomFieldTypeEnum.DropDown)
                {
                    foreach (var item in userField.UserFieldItems)
                    {
                        var dbItem = _userFieldItemRepository.Get(item.Id);
                        if (dbItem != null)
                        {
                            dbItem.Index = item.Index;
                            dbItem.Title = item.Title;
                            _userFieldItemRepository.Update(dbItem);
                        }
                    }

                    // Items to delete are stored item ids absent from the submitted list: stored
                    // 1, 2 and 3 with submitted 1 and 3 give 2. Items in news are not compared
                    // here, because they are inserted afterwards.
                    var deleteIds = entity.UserFieldItems.Select(x => x.Id)
                        .Except(userField.UserFieldItems.Select(x => x.Id)).ToList();

                    foreach (var userFieldItemId in deleteIds)
                    {
                        // Before an item is deleted, every user value pointing at it has
                        // UserFieldItemId set to null, so those rows no longer refer to the
                        // deleted item.
                        var usrFieldValues = _userFieldRepository.Query().SelectMany(sl => sl.UserFieldData)
                            .Where(wh => wh.UserFieldItemId == userFieldItemId).ToList();
                        foreach (var usrFieldValue in usrFieldValues)
                        {
                            usrFieldValue.UserFieldItemId = null;
                            _userFieldInUserRepository.Update(usrFieldValue);
                        }
                        _userFieldItemRepository.Delete(userFieldItemId);
                    }

                    foreach (var item in news)
                    {
                        _userFieldItemRepository.Insert(new UserFieldItem()
                        {
                            Index = item.Index,
                            Title = item.Title,
                            UserFieldId = userField.Id
                        });
                    }

                    // The item changes are committed before the field update, so a dropdown edit
                    // runs SaveChanges twice.
                    _unitOfWork.SaveChanges();
                }
                _userFieldRepository.Update(entity);
                _unitOfWork.SaveChanges();
            }
        }

        public void SaveDomainProperty(int id, string domain, string property)
        {
            var entity = _userFieldRepository.Get(id);
            if (entity != null)
            {
                entity.Domain = domain;
                entity.ADProperty = property;
                _userFieldRepository.Update(entity);
                _unitOfWork.SaveChanges();
            }
        }

        #endregion

        #region Private Actions

        /// <summary>
        /// Works like IncreaseIndexUpperThan in the other direction: every field at or above index
        /// moves down by one, and the change is saved immediately.
        /// </summary>
        private void DecreaseIndexUpperThan(int index)
        {
            var listItems = _userFieldRepository.Query().Where(wh => wh.Index >= index).ToList();
            foreach (var item in listItems)
            {
                item.Index--;
                _userFieldRepository.Update(item);
            }
            _unitOfWork.SaveChanges();
        }

        private void IncreaseIndexUpperThan(int index)
        {
            var listItems = _userFieldRepository.Query().Where(wh => wh.Index >= index).ToList();
            foreach (var item in listItems)
            {
                item.Index++;
                _userFieldRepository.Update(item);
            }
            _unitOfWork.SaveChanges();
        }

        #endregion

        /// <summary>
        /// Returns false when two different users hold the same TextBoxValue for this field.
        /// Duplicates within one user do not count, and a field with no values counts as unique. A
        /// separate existence query runs for each value row, so the work grows with the number of
        /// rows.
        /// </summary>
        public bool CheckAllIsUnique(int id)
        {
            var switchUserFields = _userFieldInUserRepository.Query().Where(wh => wh.UserFieldId == id);
            if (switchUserFields.Any())
            {
                foreach (var field in switchUserFields)
                {
                    if (_userFieldInUserRepository.Query().Any(wh => wh.UserFieldId == id && wh.UserId != field.UserId && wh.TextBoxValue == field.TextBoxValue))
                    {
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// With a null or empty provider key, every user's value is compared. Otherwise the edited
        /// user's own value is excluded, so resaving an unchanged value is not reported as a
        /// duplicate.
        /// </summary>
        public bool CheckValueAlreadyExists(string editedUserProviderKey, string value, int userFieldId)
        {
            IQueryable<UserFieldData> q = _userFieldInUserRepository.Query().Where(wh => wh.UserFieldId == userFieldId);
            if (!string.IsNullOrEmpty(editedUserProviderKey))
            {
                q = q.Where(wh => wh.UserId != editedUserProviderKey);
            }
            return q.Any(an => an.TextBoxValue == value);
        }

        /// <summary>
        /// Returns null when the user has no value row for this field.
        /// </summary>
        public UserFieldData GetUserFieldData(string userId, int userFieldId)
        {
            return _userFieldDataRepository.Query()
                .FirstOrDefault(fr => fr.UserId == userId && fr.UserFieldId == userFieldId);
        }

        public UserFieldItem GetFieldItem(int id)
        {
            return _userFieldItemRepository.Get(id);
        }
    }
}
