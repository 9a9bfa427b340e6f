/*
 * Picks the service layout that applies to a service and a set of category items, then lists the
 * enabled custom forms linked to that layout for a ticket type, in link index order.
 * GetCustomFormsForService calls the nullable-list GetLayoutId, which strips nulls and hands off
 * to the int-list overload that runs the query. Two further queries list all forms by name.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Requestor.Infrastructure.Repository.EF
{
    public class CustomFormRepository : GenericRepository<CustomForm>, ICustomFormRepository
    {
        public int? GetLayoutId(int? serviceId, List<int?> categoryItemsIds)
        {
            // A null list becomes an empty one, so only a layout tied directly to the service can
            // then match.
            var parameterCategoryItemsIds = categoryItemsIds != null ? categoryItemsIds.Where(wh => wh.HasValue).Select(sl => sl.Value).ToList() : new List<int>();

            return GetLayoutId(serviceId, parameterCategoryItemsIds);
        }

        /// <summary>
        /// A layout matches if its category item is one of the given items and that item's category
        /// has no services or includes serviceId, or if its own ServiceId equals serviceId. Among
        /// matches, the highest CategoryItemId wins; for example, items 5 and 9 both matching picks
        /// the layout for 9. Returns null when nothing matches.
        /// </summary>
        public int? GetLayoutId(int? serviceId, List<int> categoryItemsIds)
        {
            return context.ServiceLayouts
                .Where(sl => (categoryItemsIds.Any(an => an == sl.CategoryItemId &&
                            (!sl.CategoryItem.Category.Services.Any() || sl.CategoryItem.Category.Services.Any(s => s.Id == serviceId)))) ||
                            (sl.ServiceId.HasValue && sl.ServiceId == serviceId))
                .OrderByDescending(sl => sl.CategoryItemId)
                .Select(sl => new { sl.Id })
                .FirstOrDefault()?.Id;
        }

        public List<CustomForm> GetCustomFormsForService(int? serviceId, List<int?> categoryItems, TicketTypeEnum ticketType)
        {
            var serviceLayoutId = GetLayoutId(serviceId, categoryItems);

            // Each ticket type checks exactly one flag on the link; any other ticket type matches
            // no rows and yields an empty list.
            return context.CustomForms
                .Join(context.CustomFormServiceLayouts, cf => cf.Id, cfs => cfs.CustomFormId, (cf, cfs) => new { cf, cfs })
                .Where(h => !h.cf.Disabled && h.cfs.ServiceLayout.Id == serviceLayoutId &&
                            ((ticketType == TicketTypeEnum.Incident && h.cfs.IncidentManagement) ||
                            (ticketType == TicketTypeEnum.ServiceRequest && h.cfs.RequestFulfilment) ||
                            (ticketType == TicketTypeEnum.Problem && h.cfs.ProblemManagement) ||
                            (ticketType == TicketTypeEnum.Change && h.cfs.ChangeManagement)))
                .OrderBy(h => h.cfs.Index)
                .Select(h => h.cf)
                .ToList();
        }

        /// <summary>
        /// All forms by name, each with whether any ticket holds a value of one of its fields.
        /// </summary>
        public List<CustomFormResult> GetCustomFormsWithData()
        {
            // HasData is computed in the database as a per-form subquery, not by loading ticket
            // data.
            return context.CustomForms
                .OrderBy(cf => cf.Name)
                .Select(cf => new CustomFormResult
                {
                    CustomForm = cf,
                    HasData = context.CustomFormFieldsTicketsData.Any(d => d.CustomFormField.CustomFormId == cf.Id)
                })
                .ToList();
        }

        public List<CustomForm> GetCustomForms()
        {
            // Include loads each form's fields in the same query.
            return context.CustomForms
                .Include(x => x.CustomFormFields)
                .OrderBy(cf => cf.Name)
                .ToList();
        }
    }
}
