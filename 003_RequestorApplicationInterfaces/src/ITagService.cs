/*
 * Declares tag handling for tags split by TagTypeEnum: creating, renaming, recoloring, setting the
 * static flag, deleting one tag or the empty ones, and setting the tags on a user, customer or
 * ticket, with lookups per owner.
 */
namespace Requestor.Application.Interfaces
{
    #region

    using System.Collections.Generic;
    using System.Linq;

    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.Enumerations;

    #endregion

    public interface ITagService
    {
        void DeleteEmptyTags();

        IQueryable<Tag> AllTagsQueryable(TagTypeEnum? type = null);

        IQueryable<TicketTag> AllTicketTagsQueryable();

        void DeleteTag(int id);

        Tag GetTag(int id);

        void UpdateTag(int id, bool staticValue, string userProviderKey);

        void UpdateTag(int id, string color, string userProviderKey);

        void ChangeName(int id, string name);

        void CreateTag(string name, TagTypeEnum type);

        /// <summary>
        /// Only this CreateTag overload returns an int and takes a color, and isStatic defaults to
        /// true.
        /// </summary>
        int CreateTag(string name, string color, TagTypeEnum type, bool isStatic = true);

        bool TagNameExists(string name, TagTypeEnum type);

        /// <summary>
        /// SetTagsTo takes a nullable id, a provider key, the tag names, the provider key of
        /// whoever set them, and the tag type.
        /// </summary>
        void SetTagsTo(
            int? id, 
            string userProviderKey, 
            List<string> tags, 
            string userProviderKeyWhoSetTheTag, 
            TagTypeEnum type);

        List<Tag> UserTags(string userProviderKey);

        List<Tag> CustomerTags(int customerId);

        List<Tag> TicketTags(int ticketId);

        List<Tag> CustomerAndUserTags(int customerId, string userProviderKey);

        bool TagExists(int id);

        TagTypeEnum GetTagType(int id);
    }
}
