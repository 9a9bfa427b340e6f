/*
 * Manages activities through the activity and specific-price repositories and commits each change
 * through the unit of work. Methods that change data load the stored entity by id, change it, mark
 * it updated and call SaveChanges once at the end, so one call's changes are committed together.
 * Deleting an activity first removes its time records through the time record service. Default
 * handling clears the first activity found flagged as default before flagging a new one, and the
 * default lookup chooses among enabled activities only.
 */
using System.Linq;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class ActivityService : IActivityService
    {
        readonly IActivityRepository _activityRepository;
        readonly IActivitySpecificPriceRepository _activitySpecificPriceRepository;
        readonly ITrackTimeRecordService _trackTimeRecordService;
        readonly IUnitOfWork _unitOfWork;

        public ActivityService(IActivityRepository activityRepository, IActivitySpecificPriceRepository activitySpecificPriceRepository, ITrackTimeRecordService trackTimeRecordService, IUnitOfWork unitOfWork)
        {
            _activitySpecificPriceRepository = activitySpecificPriceRepository;
            _activityRepository = activityRepository;
            _unitOfWork = unitOfWork;
            _trackTimeRecordService = trackTimeRecordService;
        }

        public IQueryable<Activity> ActivitiesQueryable()
        {
            return _activityRepository.Query();
        }

        public void Create(Activity activity)
        {
            _activityRepository.Insert(activity);
            _unitOfWork.SaveChanges();
        }

        public void Edit(Activity activity)
        {
            // If no stored activity has this id, Edit does nothing and saves nothing.
            var activityFromDb = _activityRepository.Get(activity.Id);
            if (activityFromDb != null)
            {
                activityFromDb.Currency = activity.Currency;
                activityFromDb.DefaultPrice = activity.DefaultPrice;
                activityFromDb.DefaultInvoiceState = activity.DefaultInvoiceState;
                activityFromDb.Name = activity.Name;
                activityFromDb.Unit = activity.Unit;
                activityFromDb.Color = activity.Color;
                activityFromDb.UnitLabel = activity.UnitLabel;
                activityFromDb.Disabled = activity.Disabled;
                activityFromDb.DefaultTimeInMinutes = activity.DefaultTimeInMinutes;

                // ToList takes a copy so that deleting prices does not change the collection being
                // looped over; the stored prices are then replaced as a whole by the incoming
                // list, not merged with it.
                foreach (var specificPrice in activityFromDb.SpecificPrices.ToList())
                {
                    _activitySpecificPriceRepository.Delete(specificPrice);
                }
                activityFromDb.SpecificPrices.Clear();
                activityFromDb.SpecificPrices = activity.SpecificPrices;

                _activityRepository.Update(activityFromDb);

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// The user key is passed unchanged to each time record deletion.
        /// </summary>
        public void Delete(int id, string userProviderKey)
        {
            var activityFromDb = _activityRepository.Get(id);
            if (activityFromDb != null)
            {
                //remove trackrecords
                foreach (var trackTimeRecord in activityFromDb.TrackTimeRecords.ToList())
                    _trackTimeRecordService.DeleteTrackTimeRecord(trackTimeRecord.Id, userProviderKey);

                // The activity is deleted only after its time records, and the single SaveChanges
                // commits both.
                _activityRepository.Delete(activityFromDb);

                _unitOfWork.SaveChanges();
            }
        }

        public Activity Get(int id)
        {
            return _activityRepository.Get(id);
        }

        public ActivitySpecificPrice GetSpecificPrice(int id)
        {
            return _activitySpecificPriceRepository.Get(id);
        }

        public void Disable(int id, bool disabled)
        {
            var activity = _activityRepository.Get(id);
            if (activity != null)
            {
                activity.Disabled = disabled;
                _activityRepository.Update(activity);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Yields null when no enabled activity matches the rules in GetActivityIfOnlyOne.
        /// </summary>
        public int? GetDefaultActivity(bool timeTypeOnly)
        {
            return GetActivityIfOnlyOne(timeTypeOnly)?.Id;
        }

        public void SetAsDefault(int id)
        {
            // Only the first flagged activity is cleared; any others stay flagged.
            var currentDefault = _activityRepository.Query().FirstOrDefault(f => f.Default);
            if (currentDefault != null)
            {
                currentDefault.Default = false;
                _activityRepository.Update(currentDefault);
            }

            var theNextDefault = _activityRepository.Get(id);
            // Unlike Edit and Delete, there is no null check here, so the id must name an existing
            // activity; IsDefault expects the same.
            theNextDefault.Default = true;
            _activityRepository.Update(theNextDefault);

            _unitOfWork.SaveChanges();
        }

        public bool IsDefault(int id)
        {
            return _activityRepository.Get(id).Default;
        }

        /// <summary>
        /// Example: with timeTypeOnly true and enabled time activities A and B where B is flagged
        /// as default, B is returned; with neither flagged, the first of A and B is returned. With
        /// timeTypeOnly false, only a flagged enabled activity of any type can be returned, else
        /// null.
        /// </summary>
        private Activity GetActivityIfOnlyOne(bool timeTypeOnly)
        {
            var query = _activityRepository.Query().Where(wh => !wh.Disabled);

            if (timeTypeOnly)
            {
                query = query.Where(x => x.Type == ActivityTypeEnum.Time);

                if (query.Any(x => x.Default))
                {
                    query = query.Where(x => x.Default);
                }
            }
            else
            {
                query = query.Where(x => x.Default);
            }

            // There is no ordering, so when several activities match, the store decides which one
            // comes first.
            return query.FirstOrDefault();
        }
    }
}
