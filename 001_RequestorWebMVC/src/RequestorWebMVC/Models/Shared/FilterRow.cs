/*
 * Base class for one filter row. It holds the chosen column, operator and string value as plain
 * ids, and subclasses supply the field, operator and enum choices through the three abstract
 * methods. Each nullable id has a companion property that loads the referenced entity on first
 * read by resolving a service from the IoC container, then caches it in a private field. Changing
 * an id does not clear its cache, so a row that was read before the change keeps returning the
 * earlier entity.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models.Shared
{
    public abstract class FilterRow
    {
        public string RowType { get; set; }
        public int index { get; set; }
        public int FilterColumn { get; set; }
        public int FilterOperator { get; set; }
        public int? CustomFieldId { get; set; }
        private CustomField _customField;
        /// <summary>
        /// Returns null whenever CustomFieldId is unset, without using the container. If the
        /// service returns null, the cache stays null and the next read queries again. The form
        /// field, SLA, priority, category and portal properties below follow the same pattern.
        /// </summary>
        public CustomField CustomField { get { if (CustomFieldId.HasValue)
        {
            if (_customField == null)
            {
                // The service is resolved again on every cache miss, not once per row.
                ICustomFieldService customFieldService = Requestor.IoC.IoCWorker.Resolve<ICustomFieldService>();
                _customField = customFieldService.GetByID(CustomFieldId.Value);
            }
            return _customField;
        }
        else
        {
            return null;
        }} }
        public int? CustomFormFieldId { get; set; }
        private CustomFormField _customFormField;
        public CustomFormField CustomFormField { get { if (CustomFormFieldId.HasValue)
        {
            if (_customFormField == null)
            {
                ICustomFormService customFormService = Requestor.IoC.IoCWorker.Resolve<ICustomFormService>();
                _customFormField = customFormService.GetCustomFormField(CustomFormFieldId.Value);
            }
            return _customFormField;
        }
        else
        {
            return null;
        }} }
        public int? SlaId { get; set; }
        private Sla _sla;
        public Sla Sla { get { if (SlaId.HasValue)
        {
            if (_sla == null)
            {
                ISlaService slaService = Requestor.IoC.IoCWorker.Resolve<ISlaService>();
                _sla = slaService.Get(SlaId.Value);
            }
            return _sla;
        }
        else
        {
            return null;
        }} }
        public int? PriorityId { get; set; }
        private Priority _priority;
        public Priority Priority { get { if (PriorityId.HasValue)
        {
            if (_priority == null)
            {
                IPriorityService priorityService = Requestor.IoC.IoCWorker.Resolve<IPriorityService>();
                _priority = priorityService.Get(PriorityId.Value);
            }
            return _priority;
        }
        else
        {
            return null;
        }} }
        public int? CategoryId { get; set; }
        private Category _category;
        public Category Category { get { if (CategoryId.HasValue)
        {
            if (_category == null)
            {
                ICategoryService categoryService = Requestor.IoC.IoCWorker.Resolve<ICategoryService>();
                _category = categoryService.GetCategory(CategoryId.Value);
            }
            return _category;
        }
        else
        {
            return null;
        }} }
        public int? PortalId { get; set; }
        private Portal _portal;
        public Portal Portal { get { if (PortalId.HasValue)
        {
            if (_portal == null)
            {
                IPortalService portalService = Requestor.IoC.IoCWorker.Resolve<IPortalService>();
                _portal = portalService.GetPortal(PortalId.Value);
            }
            return _portal;
        }
        else
        {
            return null;
        }} }

        public string FilterStringValue { get; set; }

        public abstract IEnumerable<SelectListItem> GetFilterFieldEnumValues();
        public abstract IEnumerable<GroupedSelectListItem> GetFilterFields();
        public abstract IEnumerable<SelectListItem> GetFilterOperations();
    }
}
