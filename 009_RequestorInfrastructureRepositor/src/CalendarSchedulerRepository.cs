/*
 * Builds a deferred query over the inherited dbSet that returns the calendar schedulers a user may
 * see; nothing runs until the caller enumerates it.
 */
using LinqKit;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Data.Entity;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CalendarSchedulerRepository : GenericRepository<CalendarScheduler>, ICalendarSchedulerRepository
    {
        public IQueryable<CalendarScheduler> GetCalendarSchedulers(string userProviderKey, bool isOperator)
        {
            // Matches rows the user owns, shared AllOperators rows when isOperator is true, or
            // shared SelectedOperators rows whose operator groups or scheduler users include the
            // user's key; a non-operator never gets AllOperators shares they don't own.
            return dbSet.Where(wh =>
                  //Proprietario do post
                  wh.UserProviderKey == userProviderKey
                  ||
                    //Compartilhado com operadores
                    (
                  wh.Share == true
                  &&
                  (((wh.ShareType == CalendarSchedulerShareTypeEnum.AllOperators) && isOperator)
                    ||
                  (wh.ShareType == CalendarSchedulerShareTypeEnum.SelectedOperators
                  &&
                  (wh.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == userProviderKey)
                  || wh.CalendarSchedulerUsers.Any(an => an.UserProviderKey == userProviderKey)))))); ;
        }
    }
}
