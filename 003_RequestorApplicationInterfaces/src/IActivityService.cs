/*
 * Contract for managing Activity entities: a composable IQueryable, create, edit, delete by id
 * with the user's key, disable, specific price lookup and a default-activity setting.
 */
using Requestor.Domain.Model.Entities;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IActivityService
    {
        IQueryable<Activity> ActivitiesQueryable();

        void Create(Activity activity);

        void Edit(Activity activity);

        void Delete(int id, string userProviderKey);

        Activity Get(int id);

        ActivitySpecificPrice GetSpecificPrice(int id);

        void Disable(int id, bool disabled);

        int? GetDefaultActivity(bool timeTypeOnly);

        void SetAsDefault(int id);

        bool IsDefault(int id);
    }
}
