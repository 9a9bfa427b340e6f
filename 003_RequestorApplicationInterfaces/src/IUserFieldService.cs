/*
 * Declares the custom user fields: field definitions and their items, their positions and
 * uniqueness checks, the stored value per user, and a domain and property mapping.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IUserFieldService
    {
        void Delete(int id);

        UserField Get(int id);

        IQueryable<UserField> GetAllAsQueryable();

        /// <summary>
        /// Takes a CustomFieldTypeEnum, an index and a title, and returns an int.
        /// </summary>
        int AddType(CustomFieldTypeEnum type, int index, string title);

        /// <summary>
        /// Takes the field together with a list of UserFieldItem values named news.
        /// </summary>
        void SaveSettings(UserField userField, List<UserFieldItem> news);

        void ChangePositions(List<int> ids);

        bool CheckAllIsUnique(int id);

        /// <summary>
        /// Takes the edited user's key, the candidate value and the field id, and returns a bool.
        /// </summary>
        bool CheckValueAlreadyExists(string editedUserProviderKey, string value, int userFieldId);

        /// <summary>
        /// The user is passed as a string userId here, where other members use a user provider key.
        /// </summary>
        UserFieldData GetUserFieldData(string userId, int userFieldId);

        UserFieldItem GetFieldItem(int id);

        void SaveDomainProperty(int id, string domain, string property);
    }
}
