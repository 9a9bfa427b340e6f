/*
 * Manages custom forms, their fields and the selectable items of each field, working only through
 * repositories and a unit of work whose SaveChanges commits each step. Adding and editing run in
 * two passes: the form graph is saved first, and a second pass then turns the index-based parent
 * and default references sent by the caller into stored ids. Deleting a field or item first
 * removes the rows the code finds pointing at it (view rules, columns, report conditions, entered
 * data) through the private helpers, saving between steps, before the field or item itself is
 * deleted. Validation checks submitted values against each field's type and Required flag and
 * gathers every failure into one message. The lookups by service can filter forms by a per-user
 * visibility list.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace Requestor.Application.Services
{
    /// <summary>
    /// Each public method that changes data calls SaveChanges itself, so callers do not need to
    /// commit afterwards.
    /// </summary>
    public class CustomFormService : ICustomFormService
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and never reassigned in this class.
        /// </summary>
        private ICustomFormRepository _customFormRepository;
        private ICustomFormFieldRepository _customFormFieldRepository;
        private ICustomFormFieldItemRepository _customFormFieldItemRepository;
        private ICustomFormFieldDataRepository _customFormFieldDataRepository;
        private ICustomFormFieldItemDataRepository _customFormFieldItemDataRepository;
        /// <summary>
        /// _reportConditionRepository, like _customViewRuleRepository and the two column
        /// repositories, is read only by DeleteNonDeleteOnCascadeFields to remove rows that point
        /// at a field being deleted.
        /// </summary>
        private IReportConditionRepository _reportConditionRepository;
        private ICustomFormServiceLayoutRepository _customFormServiceLayoutRepository;
        private IViewRuleRepository _customViewRuleRepository;
        private ICustomColumnRepository _customColumnRepository;
        private IReportColumnRepository _reportColumnRepository;
        private IUnitOfWork _unitOfWork;
        private IServiceLayoutRepository _serviceLayoutRepository;
        private ICustomerRepository _customerRepository;
        private IInternalGroupRepository _internalGroupRepository;
        private IOperatorGroupRepository _operatorGroupRepository;
        #endregion

        #region Constructors

        /// <summary>
        /// The parameter order differs from the field order; each argument is stored unchanged,
        /// with no null checks.
        /// </summary>
        public CustomFormService(
            ICustomFormRepository customFormRepository,
            ICustomFormFieldRepository customFormFieldRepository,
            ICustomFormFieldItemRepository customFormFieldItemRepository,
            ICustomFormServiceLayoutRepository customFormServiceLayoutRepository,
            IViewRuleRepository customViewRuleRepository,
            ICustomColumnRepository customColumnRepository,
            IReportColumnRepository reportColumnRepository,
            IUnitOfWork unitOfWork,
            IServiceLayoutRepository serviceLayoutRepository,
            ICustomerRepository customerRepository,
            IInternalGroupRepository internalGroupRepository,
            IOperatorGroupRepository operatorGroupRepository,
            ICustomFormFieldDataRepository customFormFieldDataRepository,
            ICustomFormFieldItemDataRepository customFormFieldItemDataRepository,
            IReportConditionRepository reportConditionRepository)
        {
            _customFormRepository = customFormRepository;
            _customFormFieldRepository = customFormFieldRepository;
            _customFormFieldItemRepository = customFormFieldItemRepository;
            _customFormServiceLayoutRepository = customFormServiceLayoutRepository;
            _customViewRuleRepository = customViewRuleRepository;
            _customColumnRepository = customColumnRepository;
            _reportColumnRepository = reportColumnRepository;
            _unitOfWork = unitOfWork;
            _serviceLayoutRepository = serviceLayoutRepository;
            _customerRepository = customerRepository;
            _internalGroupRepository = internalGroupRepository;
            _operatorGroupRepository = operatorGroupRepository;
            _customFormFieldDataRepository = customFormFieldDataRepository;
            _customFormFieldItemDataRepository = customFormFieldItemDataRepository;
            _reportConditionRepository = reportConditionRepository;
        }

        #endregion

        #region Methods

        public List<Domain.Model.DataTypes.CustomFormResult> GetCustomFormsWithData()
        {
            // Passes straight through to the form repository with no filtering.
            return _customFormRepository.GetCustomFormsWithData();
        }

        /// <summary>
        /// Adds a custom form.
        /// </summary>
        /// <param name="customForm">
        /// The custom form to add.
        /// </param>
        /// <param name="internalGroupsIds">
        /// Internal groups ids.
        /// </param>
        /// <param name="operatorGroupsIds">
        /// Operator groups ids.
        /// </param>
        /// <param name="customersIds">
        /// Customers ids.
        /// </param>
        public void CustomFormAdd(CustomForm customForm, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds)
        {
            // A null list leaves the form's collection as submitted, while an empty list replaces
            // it with an empty one; ids with no matching group are silently dropped by the Where.
            if (operatorGroupsIds != null)
            {
                customForm.OperatorGroups = _operatorGroupRepository.Query()
                    .Where(x => operatorGroupsIds.Contains(x.Id)).ToList();
            }

            if (internalGroupsIds != null)
            {
                customForm.InternalGroups = _internalGroupRepository.Query()
                    .Where(x => internalGroupsIds.Contains(x.Id)).ToList();
            }

            if (customersIds != null)
            {
                customForm.Customers = _customerRepository.Query()
                    .Where(x => customersIds.Contains(x.Id)).ToList();
            }
            // The form with its submitted fields and items is inserted and saved before the
            // reference pass below, because that pass sets parent links from the Id values of
            // other fields and items rather than from object references.
            _customFormRepository.Insert(customForm);
            _unitOfWork.SaveChanges();

            #region Fix reference to Parent Custom Form Field

            // Visits the form's fields and resolves, for each one, the index-based references the
            // caller sent.
            foreach (var field in customForm.CustomFormFields.Where(y => customForm.CustomFormFields.Select(x => x.Id).Intersect(customForm.CustomFormFields.Select(x => x.Id)).Contains(y.Id)).ToList())
            {
                var cfieldOriginal = customForm.CustomFormFields.Single(x => x.Id == field.Id);

                // CustomFormFieldIndex names the parent by its Index within this form; for
                // example, a field with CustomFormFieldIndex 2 gets the Id of the field whose
                // Index is 2, so the value must match a field of the form.
                if (field.CustomFormFieldIndex != null)
                {
                    cfieldOriginal.CustomFormFieldParentId = customForm.CustomFormFields.FirstOrDefault(fr => fr.Index == field.CustomFormFieldIndex.Value).Id;
                }
                else
                {
                    cfieldOriginal.CustomFormFieldParentId = (int?)null;
                }

                #region Fix Custom Form Fields Items default value

                // A null item list skips both parent and default resolution for that field's
                // items.
                if (field.CustomFormFieldItems != null)
                {
                    foreach (var item in field.CustomFormFieldItems.Where(y => cfieldOriginal.CustomFormFieldItems.Select(x => x.Id).Intersect(field.CustomFormFieldItems.Select(x => x.Id)).Contains(y.Id)).ToList())
                    {
                        var cffOriginalItem = cfieldOriginal.CustomFormFieldItems.Single(x => x.Id == item.Id);

                        // An item's parent is found in two steps: first the parent field through
                        // this field's CustomFormFieldIndex, then, within that field, the item
                        // whose Index equals CustomFormFieldItemIndex. For example, field parent
                        // index 1 and item parent index 0 link the item to item 0 of field 1. An
                        // item may carry CustomFormFieldItemIndex only when its field has
                        // CustomFormFieldIndex, because .Value is read on it.
                        if (item.CustomFormFieldItemIndex != null)
                        {
                            cffOriginalItem.CustomFormFieldItemParentId = customForm.CustomFormFields.FirstOrDefault(fr => fr.Index == field.CustomFormFieldIndex.Value).CustomFormFieldItems.FirstOrDefault(fr => fr.Index == item.CustomFormFieldItemIndex.Value).Id;
                        }
                        else
                        {
                            cffOriginalItem.CustomFormFieldItemParentId = (int?)null;
                        }

                        // DefaultValues lists item Index values inside the field whose Index
                        // equals this field's DefaultValueParent. The target set is rebuilt from
                        // scratch each time, and a null or empty list clears it.
                        if (item.DefaultValues != null && item.DefaultValues.Count > 0)
                        {
                            if (cffOriginalItem.CustomFormFieldItemTargetDefaults == null)
                            {
                                cffOriginalItem.CustomFormFieldItemTargetDefaults = new List<CustomFormFieldItem>();
                            }
                            cffOriginalItem.CustomFormFieldItemTargetDefaults.Clear();
                            foreach (int defaultValue in item.DefaultValues)
                            {
                                // Looked up through the item repository rather than the in-memory
                                // fields. For example, DefaultValues {0, 2} with
                                // DefaultValueParent 3 adds items 0 and 2 of field 3 of this form.
                                cffOriginalItem.CustomFormFieldItemTargetDefaults.Add(_customFormFieldItemRepository.Query().FirstOrDefault(fr => fr.Index == defaultValue && fr.CustomFormField.Index == field.DefaultValueParent && fr.CustomFormField.CustomFormId == customForm.Id));
                            }
                        }
                        else
                        {
                            if (cffOriginalItem.CustomFormFieldItemTargetDefaults != null)
                            {
                                cffOriginalItem.CustomFormFieldItemTargetDefaults.Clear();
                            }
                        }
                    }
                }

                #endregion
            };
            // The second save commits the parent ids and default links set in this pass.
            _unitOfWork.SaveChanges();
            #endregion
        }

        /// <summary>
        /// Deletes the custom form.
        /// </summary>
        /// <param name="id">
        /// The id of the custom form.
        /// </param>
        public void DeleteCustomForm(int id)
        {
            // The form must exist, since cf and its collections are used without null checks.
            var cf = _customFormRepository.Get(id);
            // The dependent rows of every field are removed first through the helper, which saves
            // as it goes; the fields themselves are only marked deleted there and are committed by
            // the save below.
            DeleteNonDeleteOnCascadeFields(cf.CustomFormFields.Select(x => x.Id).ToList());
            // Links to customers, groups and automation records are cleared before the form itself
            // is deleted.
            cf.Customers.Clear();
            cf.InternalGroups.Clear();
            cf.OperatorGroups.Clear();
            cf.AutomationEventLogs.Clear();
            cf.AutomationEventActions.Clear();
            _customFormRepository.Delete(id);
            _unitOfWork.SaveChanges();

        }

        /// <summary>
        /// Gets a custom form.
        /// </summary>
        /// <param name="id">
        /// The id of the custom form.
        /// </param>
        /// <returns>
        /// The custom form.
        /// </returns>
        public CustomForm GetCustomForm(int id)
        {
            return _customFormRepository.Get(id);
        }

        /// <summary>
        /// Checks is required custom fields filled.
        /// </summary>
        /// <param name="cffsit">
        /// The cffsit.
        /// </param>
        /// <param name="cffs">
        /// The cffs.
        /// </param>
        /// <returns>
        /// Operation message.
        /// </returns>
        public OperationMessage ValidateCustomForms(List<CustomFormFieldData> cffsit, List<CustomFormField> cffs)
        {
            // Collects one line per failed check, so a single field can add two lines: a required
            // Date field with text but no DateValue gets CustomFieldMustBeDate from both the
            // required block and the switch.
            StringBuilder sbMessage = new StringBuilder();

            // Only fields in cffs are checked; data entries for other fields are ignored, and a
            // field with no entry counts as empty.
            foreach (var cff in cffs)
            {
                // At most one data entry per field is allowed: SingleOrDefault throws
                // InvalidOperationException if two entries share a CustomFormFieldId.
                var cffsitEx =
                    cffsit.SingleOrDefault(x => x.CustomFormFieldId == cff.Id);
                var required = cff.Required;

                // File controls never get the required check, and they have no case in the type
                // switch below, so they never produce a message.
                if (cff.Type != CustomFieldTypeEnum.FileControl)
                {
                    if (required)
                    {
                        // Each type is judged empty by its own storage: DropDown by
                        // SelectedCustomFormFieldItemId, Decimal by DecimalValue, Numeric and Time
                        // both by IntegerValue, and the four text types by TextBoxValue. Other
                        // types, apart from Date, pass the required check as soon as any entry
                        // exists.
                        if (cffsitEx == null ||
                            (cff.Type == CustomFieldTypeEnum.DropDown &&
                             !cffsitEx.SelectedCustomFormFieldItemId.HasValue) ||
                            (cff.Type == CustomFieldTypeEnum.Decimal &&
                             !cffsitEx.DecimalValue.HasValue) ||
                            (cff.Type == CustomFieldTypeEnum.Numeric &&
                             !cffsitEx.IntegerValue.HasValue) ||
                            (cff.Type == CustomFieldTypeEnum.Time &&
                             !cffsitEx.IntegerValue.HasValue) ||
                            ((cff.Type == CustomFieldTypeEnum.MultiLine ||
                              cff.Type == CustomFieldTypeEnum.Textbox ||
                              cff.Type == CustomFieldTypeEnum.RegularExpression ||
                              cff.Type == CustomFieldTypeEnum.Url) &&
                             string.IsNullOrEmpty(cffsitEx.TextBoxValue)))
                        {
                            sbMessage.AppendLine(string.Format(Localization.CustomFieldRequired, cff.Title));
                        }
                        else if (cff.Type == CustomFieldTypeEnum.Date)
                        {
                            // A required Date with an entry but no DateValue reports MustBeDate
                            // instead of Required; with no entry at all, it already failed the
                            // Required branch above.
                            if (!cffsitEx.DateValue.HasValue)
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeDate, cff.Title));
                            }
                        }
                    }
                }


                // Format checks run for required and optional fields alike, but only when an entry
                // exists.
                if (cffsitEx != null)
                {
                    switch (cff.Type)
                    {
                        case CustomFieldTypeEnum.Decimal:
                            // The failing case is non-empty TextBoxValue with no DecimalValue;
                            // both empty means blank, which passes here.
                            if (!cffsitEx.DecimalValue.HasValue && !string.IsNullOrEmpty(cffsitEx.TextBoxValue))
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeDecimal, cff.Title));
                            }

                            break;
                        case CustomFieldTypeEnum.Numeric:
                            if (!cffsitEx.IntegerValue.HasValue && !string.IsNullOrEmpty(cffsitEx.TextBoxValue))
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeInteger, cff.Title));
                            }

                            break;
                        case CustomFieldTypeEnum.Date:
                            if (!cffsitEx.DateValue.HasValue && !string.IsNullOrEmpty(cffsitEx.TextBoxValue))
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeDate, cff.Title));
                            }

                            break;
                        case CustomFieldTypeEnum.Time:
                            // Time values are stored in IntegerValue, so Time is checked like
                            // Numeric but reports CustomFieldMustBeTime.
                            if (!cffsitEx.IntegerValue.HasValue && !string.IsNullOrEmpty(cffsitEx.TextBoxValue))
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeTime, cff.Title));
                            }

                            break;
                        case CustomFieldTypeEnum.Url:
                            var regexUrl = new Regex(@"^(\w+:\/\/|(www\.)).*$", RegexOptions.IgnoreCase);
                            if (!string.IsNullOrEmpty(cffsitEx.TextBoxValue) && !regexUrl.IsMatch(cffsitEx.TextBoxValue))
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeRegularValid, cff.Title));
                            }

                            break;
                        case CustomFieldTypeEnum.RegularExpression:
                            // The stored pattern is wrapped in ^ and $ so the whole text must
                            // match, not just part of it; with pattern [0-9]+ the text 12a fails.
                            // An empty pattern or empty text skips the check.
                            var regexTextBox = new Regex("^" + cff.RegularExpression + "$");
                            if (!string.IsNullOrEmpty(cff.RegularExpression) && !string.IsNullOrEmpty(cffsitEx.TextBoxValue) && !regexTextBox.IsMatch(cffsitEx.TextBoxValue))
                            {
                                sbMessage.AppendLine(string.Format(Localization.CustomFieldMustBeRegularValid, cff.Title));
                            }

                            break;
                    }
                }

            }
            // Every failing field adds one line. The result is Success only when no line was added;
            // otherwise all lines are returned together as a single error.
            if (sbMessage.Length == 0)
            {
                return new OperationMessage(MessageType.Success);
            }
            else
            {
                return new OperationMessage(sbMessage.ToString(), MessageType.Error);
            }

        }

        /// <summary>
        /// Edit the custom form.
        /// </summary>
        /// <param name="id">
        /// The id of the custom form.
        /// </param>
        /// <param name="customForm">
        /// The custom form to update it.
        /// </param>
        /// <param name="internalGroupsIds">
        /// Internal groups ids.
        /// </param>
        /// <param name="operatorGroupsIds">
        /// Operator groups ids.
        /// </param>
        /// <param name="customersIds">
        /// Customers ids.
        /// </param>
        public void CustomFormEdit(int id, CustomForm customForm, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds)
        {

            // The stored form is edited in place; customForm only supplies values, except that its
            // new fields and new items are moved into the stored graph further down.
            CustomForm cfOriginal = _customFormRepository.Get(id);

            // Only these form properties are copied; Disabled, for example, keeps its stored
            // value.
            cfOriginal.Name = customForm.Name;
            cfOriginal.Description = customForm.Description;
            cfOriginal.OperatorsOnly = customForm.OperatorsOnly;
            cfOriginal.CustomLayout = customForm.CustomLayout;
            cfOriginal.LayoutTemplate = customForm.LayoutTemplate;
            cfOriginal.Users = customForm.Users;
            cfOriginal.SetVisibility = customForm.SetVisibility;
            // Group and customer links are always cleared first, so a null id list leaves that
            // collection empty rather than unchanged, unlike CustomFormAdd, where null leaves it
            // as submitted.
            if (cfOriginal.OperatorGroups != null)
                cfOriginal.OperatorGroups.Clear();
            if (cfOriginal.InternalGroups != null)
                cfOriginal.InternalGroups.Clear();
            if (cfOriginal.Customers != null)
                cfOriginal.Customers.Clear();
            if (operatorGroupsIds != null)
            {
                cfOriginal.OperatorGroups =
                   _operatorGroupRepository.Query()
                       .Where(x => operatorGroupsIds.Contains(x.Id))
                       .ToList();
            }

            if (internalGroupsIds != null)
            {
                cfOriginal.InternalGroups =
                    _internalGroupRepository.Query()
                        .Where(x => internalGroupsIds.Contains(x.Id))
                        .ToList();
            }

            if (customersIds != null)
            {

                cfOriginal.Customers =
                    _customerRepository.Query()
                        .Where(x => customersIds.Contains(x.Id))
                        .ToList();
            }

            // First pass: fields found both in the submission and in the stored form (matched by
            // Id) get their settings copied. Type is not among them, so an edit never changes a
            // field's type.
            foreach (var field in customForm.CustomFormFields.Where(y => customForm.CustomFormFields.Select(x => x.Id).Intersect(cfOriginal.CustomFormFields.Select(x => x.Id)).Contains(y.Id)).ToList())
            {
                var cfieldOriginal = cfOriginal.CustomFormFields.Single(x => x.Id == field.Id);
                // This value is provisional; the second pass after the save overwrites
                // CustomFormFieldParentId from CustomFormFieldIndex for every field.
                cfieldOriginal.CustomFormFieldParentId = field.CustomFormFieldParentId;
                cfieldOriginal.AddPleaseSelect = field.AddPleaseSelect;
                cfieldOriginal.Description = field.Description;
                cfieldOriginal.Disabled = field.Disabled;

                // Index is taken as submitted and renumbered into a gap-free sequence once all
                // fields are merged.
                cfieldOriginal.Index = field.Index;
                cfieldOriginal.PlaceHolderText = field.PlaceHolderText;
                cfieldOriginal.RegularExpression = field.RegularExpression;
                cfieldOriginal.Required = field.Required;
                cfieldOriginal.RequiredWhenFinished = field.RequiredWhenFinished;
                cfieldOriginal.AllowEditingByOperatorsOnly = field.AllowEditingByOperatorsOnly;
                cfieldOriginal.Title = field.Title;
                cfieldOriginal.ReadOnly = field.ReadOnly;
                cfieldOriginal.NewPage = field.NewPage;

                // Items are reconciled in three steps: stored items that match are updated, stored
                // items missing from the submission are deleted, and submitted items whose Id is
                // not stored yet are added. A null item list skips all three and leaves the stored
                // items untouched.
                if (field.CustomFormFieldItems != null)
                {
                    foreach (var item in field.CustomFormFieldItems.Where(y => cfieldOriginal.CustomFormFieldItems.Select(x => x.Id).Intersect(field.CustomFormFieldItems.Select(x => x.Id)).Contains(y.Id)).ToList())
                    {
                        var cffiOriginal = cfieldOriginal.CustomFormFieldItems.Single(x => x.Id == item.Id);
                        cffiOriginal.Disabled = item.Disabled;
                        cffiOriginal.Index = item.Index;
                        cffiOriginal.Title = item.Title;
                        cffiOriginal.DefaultValueBoolean = item.DefaultValueBoolean;
                    }

                    #region Remove permanently removed items
                    // Each stored item absent from the submission is deleted together with its
                    // default links, its item data rows, and every field data row that selected it
                    // (plus that row's own item data). For example, stored ids {5, 6, 7} and
                    // submitted {5, 7} delete item 6.
                    foreach (int customFormFieldItemId in cfieldOriginal.CustomFormFieldItems.Select(x => x.Id).Except(field.CustomFormFieldItems.Select(x => x.Id)).ToList())
                    {
                        var toRemove = _customFormFieldItemRepository.Get(customFormFieldItemId);
                        // Default links are cleared in both directions so no other item still
                        // refers to this one through them.
                        toRemove.CustomFormFieldItemSourceDefaults.Clear();
                        toRemove.CustomFormFieldItemTargetDefaults.Clear();
                        var toDelete = _customFormFieldItemDataRepository.Query().Where(wh => wh.CustomFormFieldItemId == customFormFieldItemId).ToList();
                        if (toDelete.Count > 0)
                        {
                            foreach (var obj in toDelete)
                                _customFormFieldItemDataRepository.Delete(obj);
                        }
                        var dataToDelete = _customFormFieldDataRepository.Query().Where(wh => wh.SelectedCustomFormFieldItemId == customFormFieldItemId).ToList();
                        if (dataToDelete.Count > 0)
                        {
                            foreach (var o in dataToDelete)
                            {
                                foreach (var d in o.CustomFormFieldItemsData.ToList())
                                {
                                    _customFormFieldItemDataRepository.Delete(d);
                                }
                                _customFormFieldDataRepository.Delete(o);
                            }
                        }

                        _customFormFieldItemRepository.Delete(toRemove);
                    }
                    #endregion

                    // Submitted items whose Id is not among the stored item ids are attached to
                    // the stored field as new items.
                    foreach (var item in field.CustomFormFieldItems.Where(y => field.CustomFormFieldItems.Select(x => x.Id).Except(cfieldOriginal.CustomFormFieldItems.Select(x => x.Id)).Contains(y.Id)).ToList())
                    {
                        cfieldOriginal.CustomFormFieldItems.Add(item);
                    }
                }
            }
            #region Remove permanently removed fields
            // Stored fields whose Id is missing from the submission go through the same cleanup as
            // a full form delete; their removal is committed by the save below.
            DeleteNonDeleteOnCascadeFields(cfOriginal.CustomFormFields.Select(x => x.Id).Except(customForm.CustomFormFields.Select(x => x.Id)).ToList());
            #endregion
            // Submitted fields whose Id is not in the stored form are attached as new fields,
            // together with their items.
            foreach (var field in customForm.CustomFormFields.Where(y => customForm.CustomFormFields.Select(x => x.Id).Except(cfOriginal.CustomFormFields.Select(x => x.Id)).Contains(y.Id)).ToList())
            {
                cfOriginal.CustomFormFields.Add(field);
            }
            // Renumbers all fields by their current Index so the values run 0, 1, 2 without gaps;
            // for example, Index values 0, 4, 9 become 0, 1, 2. Fields with equal Index keep their
            // collection order, since OrderBy is stable.
            int index = 0;
            foreach (var field in cfOriginal.CustomFormFields.OrderBy(x => x.Index).ToList())
            {
                field.Index = index++;
            }
            // Commits the merged fields and items, so the new ones are stored before their parents
            // and defaults are resolved below.
            _unitOfWork.SaveChanges();

            // Second pass, as in CustomFormAdd, turning CustomFormFieldIndex,
            // CustomFormFieldItemIndex and DefaultValues into Ids; it now also covers the fields
            // just added.
            foreach (var field in customForm.CustomFormFields.Where(y => customForm.CustomFormFields.Select(x => x.Id).Intersect(cfOriginal.CustomFormFields.Select(x => x.Id)).Contains(y.Id)).ToList())
            {
                var cfieldOriginal = cfOriginal.CustomFormFields.Single(x => x.Id == field.Id);


                if (field.CustomFormFieldIndex != null)
                {
                    // The parent is looked up by Index among the submitted fields: existing fields
                    // there keep their submitted Index, while new fields are the same objects as
                    // in the stored form and carry the renumbered Index. An index with no match
                    // gives a null parent through ?..
                    cfieldOriginal.CustomFormFieldParentId = customForm.CustomFormFields.FirstOrDefault(fr => fr.Index == field.CustomFormFieldIndex.Value)?.Id;
                }
                else
                {
                    cfieldOriginal.CustomFormFieldParentId = (int?)null;
                }

                if (field.CustomFormFieldItems != null)
                {
                    foreach (var item in field.CustomFormFieldItems.Where(y => cfieldOriginal.CustomFormFieldItems.Select(x => x.Id).Intersect(field.CustomFormFieldItems.Select(x => x.Id)).Contains(y.Id)).ToList())
                    {
                        var cffiOriginal = cfieldOriginal.CustomFormFieldItems.Single(x => x.Id == item.Id);

                        if (item.CustomFormFieldItemIndex != null)
                        {
                            // Same two-step lookup as in CustomFormAdd, but the ?. operators turn
                            // a missing field or item into a null parent; the field's
                            // CustomFormFieldIndex must still be set, because .Value is read on
                            // it.
                            cffiOriginal.CustomFormFieldItemParentId = customForm.CustomFormFields.FirstOrDefault(fr => fr.Index == field.CustomFormFieldIndex.Value)?.CustomFormFieldItems.FirstOrDefault(fr => fr.Index == item.CustomFormFieldItemIndex.Value)?.Id;
                        }
                        else
                        {
                            cffiOriginal.CustomFormFieldItemParentId = (int?)null;
                        }

                        // The target default list is cleared and refilled with items found by
                        // Index in the field named by DefaultValueParent; an empty or null
                        // DefaultValues just clears it.
                        if (item.DefaultValues != null && item.DefaultValues.Count > 0)
                        {
                            if (cffiOriginal.CustomFormFieldItemTargetDefaults == null)
                            {
                                cffiOriginal.CustomFormFieldItemTargetDefaults = new List<CustomFormFieldItem>();
                            }
                            cffiOriginal.CustomFormFieldItemTargetDefaults.Clear();
                            foreach (int defaultValue in item.DefaultValues)
                            {
                                cffiOriginal.CustomFormFieldItemTargetDefaults.Add(_customFormFieldItemRepository.Query().FirstOrDefault(fr => fr.Index == defaultValue && fr.CustomFormField.Index == field.DefaultValueParent && fr.CustomFormField.CustomFormId == cfOriginal.Id));
                            }
                        }
                        else
                        {
                            if (cffiOriginal.CustomFormFieldItemTargetDefaults != null)
                            {
                                cffiOriginal.CustomFormFieldItemTargetDefaults.Clear();
                            }
                        }
                    }
                }
            }
            // Commits the parent ids and default links set in the second pass.
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// For each field id, deletes the rows found referring to it in view rules, custom columns,
        /// report columns, report conditions and entered field data, then its items, and finally
        /// marks the field deleted. Each nonempty group is saved right away, but the field's own
        /// Delete waits for the next SaveChanges, whether in the next loop turn or in the caller.
        /// </summary>
        private void DeleteNonDeleteOnCascadeFields(List<int> customFormFieldsIds)
        {
            foreach (int customFormFieldId in customFormFieldsIds)
            {
                var toDelete = _customViewRuleRepository.Query().Where(x => x.CustomFormFieldId == customFormFieldId).ToList();
                if (toDelete.Count > 0)
                {
                    foreach (var obj in toDelete)
                        _customViewRuleRepository.Delete(obj);
                    _unitOfWork.SaveChanges();
                }

                var columnsToDelete = _customColumnRepository.Query().Where(x => x.CustomFormFieldId == customFormFieldId).ToList();
                if (columnsToDelete.Count > 0)
                {
                    foreach (var obj in columnsToDelete)
                        _customColumnRepository.Delete(obj);
                    _unitOfWork.SaveChanges();
                }

                var reportColumnsToDelete = _reportColumnRepository.Query().Where(x => x.CustomFormFieldId == customFormFieldId).ToList();
                if (reportColumnsToDelete.Count > 0)
                {
                    foreach (var obj in reportColumnsToDelete)
                        _reportColumnRepository.Delete(obj);
                    _unitOfWork.SaveChanges();
                }

                var reportConditionsToDelete = _reportConditionRepository.Query().Where(x => x.CustomFormFieldId == customFormFieldId).ToList();
                if (reportConditionsToDelete.Count > 0)
                {
                    foreach (var obj in reportConditionsToDelete)
                        _reportConditionRepository.Delete(obj);
                    _unitOfWork.SaveChanges();
                }

                // Each field data row loses its item data children before the row itself is
                // deleted.
                var dataToDelete = _customFormFieldDataRepository.Query().Where(wh => wh.CustomFormFieldId == customFormFieldId).ToList();
                if (dataToDelete.Count > 0)
                {
                    foreach (var obj in dataToDelete)
                    {
                        // ToList takes a snapshot of the children before any of them is deleted.
                        foreach (var d in obj.CustomFormFieldItemsData.ToList())
                        {
                            _customFormFieldItemDataRepository.Delete(d);
                        }

                        _customFormFieldDataRepository.Delete(obj);
                    }

                    _unitOfWork.SaveChanges();
                }

                var cff = _customFormFieldRepository.Get(customFormFieldId);

                #region Reset Defaults Between Custom Form Fields Items

                // Default links between items are cleared in both directions before any item is
                // deleted.
                foreach (var cffi in cff.CustomFormFieldItems)
                {
                    cffi.CustomFormFieldItemTargetDefaults.Clear();
                    cffi.CustomFormFieldItemSourceDefaults.Clear();
                }

                #endregion
                // Only items with no parent item are passed here; their dependents are deleted
                // first through the recursion in DeleteCustomFormFieldItemChildren.
                DeleteCustomFormFieldItemChildren(cff.CustomFormFieldItems.Where(wh => wh.CustomFormFieldItemParentId == null).ToList());

                #region Remove sub-level items

                // Commits the item removals and cleared default links before the field itself is
                // marked deleted.
                _unitOfWork.SaveChanges();
                #endregion

                _customFormFieldRepository.Delete(cff);
            }
        }
        /// <summary>
        /// Deletes items depth-first: for each item, its dependents first, then its item data rows,
        /// then the field data rows that selected it, then the item itself, with a save after every
        /// single delete. For example, A with dependent B, and B with dependent C, are removed in
        /// the order C, B, A.
        /// </summary>
        private void DeleteCustomFormFieldItemChildren(List<CustomFormFieldItem> cffis)
        {
            foreach (var cffi in cffis)
            {
                // ToList takes a snapshot of the dependents, so the recursion works on a fixed
                // list.
                if (cffi.DependentsCustomFormFieldItems.Any())
                {
                    DeleteCustomFormFieldItemChildren(cffi.DependentsCustomFormFieldItems.ToList());
                }


                foreach (var fieldValue in _customFormFieldItemDataRepository.Query().Where(wh => wh.CustomFormFieldItemId == cffi.Id).ToList())
                {
                    _customFormFieldItemDataRepository.Delete(fieldValue);
                    _unitOfWork.SaveChanges();
                }


                var toDelete = _customFormFieldDataRepository.Query().Where(wh => wh.SelectedCustomFormFieldItemId == cffi.Id).ToList();
                foreach (var cffd in toDelete)
                {
                    _customFormFieldDataRepository.Delete(cffd);
                    _unitOfWork.SaveChanges();
                }

                // The item goes last, after the rows found pointing at it.
                _customFormFieldItemRepository.Delete(cffi);
                _unitOfWork.SaveChanges();
            }
        }





        /// <summary>
        /// Gets the forms for service layout.
        /// </summary>
        /// <param name="serviceId">
        /// The service id.
        /// </param>
        /// <param name="ticketType">
        /// Type of the ticket.
        /// </param>
        /// <returns>
        /// The list of custom forms..
        /// </returns>
        public List<CustomForm> GetCustomFormsForService(int serviceId, TicketTypeEnum ticketType)
        {
            // Same as the category overload with no category items: the repository receives null
            // for them.
            return _customFormRepository.GetCustomFormsForService(serviceId, null, ticketType);
        }

        /// <summary>
        /// Gets the forms for service layout.
        /// </summary>
        /// <param name="serviceId">
        /// The service id.
        /// </param>
        /// <param name="categoryItemsIds">
        /// The category items ids.
        /// </param>
        /// <param name="ticketType">
        /// Type of the ticket.
        /// </param>
        /// <returns>
        /// The list of custom forms.
        /// </returns>
        public List<CustomForm> GetCustomFormsForService(int serviceId, List<int?> categoryItemsIds, TicketTypeEnum ticketType)
        {
            return _customFormRepository.GetCustomFormsForService(serviceId, categoryItemsIds, ticketType);
        }
        /// <summary>
        /// Gets the forms for service layout.
        /// </summary>
        /// <param name="serviceId">
        /// The service id.
        /// </param>
        /// <param name="categoryItemsIds">
        /// The category items ids.
        /// </param>
        /// <param name="ticketType">
        /// Type of the ticket.
        /// </param>
        /// <param name="userProviderKey"></param>
        /// <returns>
        /// The list of custom forms.
        /// </returns>
        public List<CustomForm> GetCustomFormsForService(int serviceId, List<int?> categoryItemsIds, TicketTypeEnum ticketType, string userProviderKey)
        {
            // Narrows the repository result to forms the user may see, using the same filter as
            // the overload below.
            var forms = _customFormRepository.GetCustomFormsForService(serviceId, categoryItemsIds, ticketType);
            forms = CheckCustomFormsForUser(forms, userProviderKey);
            return forms;
        }


        /// <summary>
        /// Gets the forms for service layout.
        /// </summary>
        /// <param name="serviceId">
        /// The service id.
        /// </param>
        /// <param name="categoryItemsIds">
        /// The category items ids.
        /// </param>
        /// <param name="ticketType">
        /// Type of the ticket.
        /// </param>
        /// <param name="after"></param>
        /// <param name="userKey"></param>
        /// <returns>
        /// The list of custom forms.
        /// </returns>
        public List<CustomForm> GetCustomFormsForService(int? serviceId, List<int?> categoryItemsIds, TicketTypeEnum ticketType, bool after, string userKey)
        {
            // Forms are fetched first, but if no layout id is found, the method returns an empty
            // list regardless of them.
            var forms = _customFormRepository.GetCustomFormsForService(serviceId, categoryItemsIds, ticketType);

            // serviceId may be null here; the layout found for the service and categories decides
            // where each form sits relative to that layout's MessageIndex.
            int? layoutId = _customFormRepository.GetLayoutId(serviceId, categoryItemsIds);
            if (!layoutId.HasValue)
            {
                return new List<CustomForm>();
            }

            var layout = _serviceLayoutRepository.Get(layoutId);
            forms = CheckCustomFormsForUser(forms, userKey);

            // A form's position is the Index of its first link to this layout, so every form here
            // must have such a link. When after is true, forms with Index strictly below
            // MessageIndex are kept; otherwise, forms strictly above it. A form at exactly
            // MessageIndex is in neither list: with MessageIndex 3 and indexes 1, 3, 5, the result
            // is [1] or [5].
            if (after)
            {
                return forms.Where(sr => sr.CustomFormServices.FirstOrDefault(fr => fr.ServiceLayoutId == layoutId).Index < layout.MessageIndex).ToList();
            }
            else
            {
                return forms.Where(sr => sr.CustomFormServices.FirstOrDefault(fr => fr.ServiceLayoutId == layoutId).Index > layout.MessageIndex).ToList();
            }

        }
        /// <summary>
        /// Removes, in place, every form with SetVisibility whose allowed users do not include the
        /// key, and returns the same list object; forms without SetVisibility always stay.
        /// </summary>
        private List<CustomForm> CheckCustomFormsForUser(List<CustomForm> forms, string userProviderKey)
        {
            // Walks backwards so that RemoveAt does not shift forms that have not been checked
            // yet.
            for (int i = forms.Count - 1; i >= 0; i--)
            {
                if (forms[i].SetVisibility)
                {
                    List<string> users = new List<string>();
                    if (!string.IsNullOrEmpty(forms[i].Users))
                    {
                        // Users holds keys separated by ';', and a null or empty value adds none;
                        // a trailing ';' adds an empty string to the list.
                        users = forms[i].Users.Split(';').ToList();
                    }
                    // The allowed users are the explicit list plus the UserProviderKey of every
                    // user in the form's operator groups, internal groups and customers, and Union
                    // drops duplicates. For example, Users "a;b" and an operator group with user c
                    // allow a, b and c.
                    users = users.Union(
                        forms[i].OperatorGroups.SelectMany(x => x.Users).Select(x => x.UserProviderKey).Union(
                        forms[i].InternalGroups.SelectMany(x => x.Users).Select(x => x.UserProviderKey).Union(
                        forms[i].Customers.SelectMany(x => x.Users).Select(x => x.UserProviderKey)
                        ).ToList()
                        ).ToList()).ToList();
                    // Matching is by exact, case-sensitive string equality.
                    if (users.FirstOrDefault(fr => fr == userProviderKey) == null)
                    {
                        forms.RemoveAt(i);
                    }
                }
            }
            return forms;
        }


        /// <summary>
        /// Gets all custom form fields.
        /// </summary>
        /// <returns>List of all custom form fields.</returns>
        public List<CustomFormField> GetAllCustomFormFields()
        {
            return _customFormFieldRepository.GetAllCustomFormFields();
        }

        /// <summary>
        /// Gets the custom form fields grouped by title.
        /// </summary>
        /// <param name="isOperator">is operator</param>
        /// <returns>
        /// List of all unique custom form fields by title.
        /// </returns>
        public List<string> GetCustomFormFieldsGroupedByTitle(bool isOperator)
        {
            // Returns each distinct title once across all forms; non-operators only get titles
            // from forms not marked OperatorsOnly.
            var query = _customFormFieldRepository.Query().Where(cff => (isOperator || !cff.CustomForm.OperatorsOnly)).GroupBy(cff => cff.Title).Select(g => g.Key);
            return query.ToList();
        }

        /// <summary>
        /// Gets all custom forms.
        /// </summary>
        /// <returns>List of all custom forms.</returns>
        public List<CustomForm> GetCustomForms()
        {
            return _customFormRepository.GetCustomForms();
        }

        /// <summary>
        /// Gets the custom form field.
        /// </summary>
        /// <param name="id">
        /// The id of the custom form field.
        /// </param>
        /// <returns>
        /// The custom form field.
        /// </returns>
        public CustomFormField GetCustomFormField(int id)
        {
            return _customFormFieldRepository.Get(id);
        }

        /// <summary>
        /// The custom form field exists.
        /// </summary>
        /// <param name="id">
        /// The id of the custom form field.
        /// </param>
        /// <returns>
        /// The response.
        /// </returns>
        public bool CustomFormFieldExists(int id)
        {
            // Tests existence with Any instead of fetching the field through Get.
            return _customFormFieldRepository.Query().Any(x => x.Id == id);
        }

        /// <summary>
        /// The custom form field item exists.
        /// </summary>
        /// <param name="id">
        /// The id of the custom form field item.
        /// </param>
        /// <returns>
        /// The response.
        /// </returns>
        public bool CustomFormFieldItemExists(int id)
        {
            return _customFormFieldItemRepository.Query().Any(x => x.Id == id);
        }

        /// <summary>
        /// Builds a new form by copying values into fresh objects, so the copy gets its own service
        /// layouts, fields and items. Not carried over are customer and group links, Users,
        /// SetVisibility, the fields' ReadOnly and NewPage, parent links between fields and items,
        /// and item default links.
        /// </summary>
        public void CopyForm(int id)
        {
            var cf = _customFormRepository.Get(id);
            CustomForm cfNew = new CustomForm();
            cfNew.CustomLayout = cf.CustomLayout;
            cfNew.Description = cf.Description;
            cfNew.Disabled = cf.Disabled;
            cfNew.LayoutTemplate = cf.LayoutTemplate;
            // The suffix is appended with no space, and copying a copy appends it again.
            cfNew.Name = cf.Name + "(" + Localization.Copy + ")";
            cfNew.OperatorsOnly = cf.OperatorsOnly;
            cfNew.CustomFormServices = cf.CustomFormServices.Select(sl => new CustomFormServiceLayout()
            {
                ChangeManagement = sl.ChangeManagement,
                IncidentManagement = sl.IncidentManagement,
                Index = sl.Index,
                ProblemManagement = sl.ProblemManagement,
                RequestFulfilment = sl.RequestFulfilment,
                ServiceLayoutId = sl.ServiceLayoutId
            }).ToList();
            cfNew.CustomFormFields = cf.CustomFormFields.Select(sl => new CustomFormField()
            {
                AddPleaseSelect = sl.AddPleaseSelect,
                Description = sl.Description,
                Disabled = sl.Disabled,
                Index = sl.Index,
                PlaceHolderText = sl.PlaceHolderText,
                RegularExpression = sl.RegularExpression,
                Required = sl.Required,
                RequiredWhenFinished = sl.RequiredWhenFinished,
                AllowEditingByOperatorsOnly = sl.AllowEditingByOperatorsOnly,
                Title = sl.Title,
                Type = sl.Type,
                CustomFormFieldItems = sl.CustomFormFieldItems.Select(sl2 => new CustomFormFieldItem()
                {
                    DefaultValueBoolean = sl2.DefaultValueBoolean,
                    Disabled = sl2.Disabled,
                    Index = sl2.Index,
                    Title = sl2.Title
                }).ToList()
            }).ToList();
            // The source form is only read; a single save inserts the whole new graph.
            _customFormRepository.Insert(cfNew);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The get custom form fields.
        /// </summary>
        /// <param name="customFormId">
        /// The custom form.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <returns>
        /// The custom form fields.
        /// </returns>
        public List<CustomFormField> GetAllCustomFormFields(int customFormId, CustomFieldTypeEnum type)
        {
            // Both sides are cast to int, so the enum comparison is made on the numeric values.
            return _customFormFieldRepository.Query().Where(cff => cff.CustomFormId == customFormId && (int)cff.Type == (int)type).ToList();

        }

        /// <summary>
        /// Gets all custom form field items.
        /// </summary>
        /// <param name="customFromFieldId">
        /// The custom form field id.
        /// </param>
        /// <returns>
        /// The custom form fields.
        /// </returns>
        public List<CustomFormFieldItem> GetAllCustomFormFieldItems(int customFromFieldId)
        {
            return _customFormFieldItemRepository.Query().Where(cffi => cffi.CustomFormFieldId == customFromFieldId).ToList();

        }
        /// <summary>
        /// Gets the custom form field item.
        /// </summary>
        /// <param name="customFormItemId">
        /// The custom form item id.
        /// </param>
        /// <returns>
        /// The custom form field item.
        /// </returns>
        public CustomFormFieldItem GetCustomFormFieldItem(int customFormItemId)
        {
            return _customFormFieldItemRepository.Get(customFormItemId);
        }

        /// <summary>
        /// Customs the form field items import.
        /// </summary>
        /// <param name="customFormFieldId">The custom form field id.</param>
        /// <param name="importItems">The import items.</param>
        public void CustomFormFieldItemsImport(int customFormFieldId, List<string> importItems)
        {
            // The field must exist; its item collection is changed directly and committed by the
            // save at the end.
            var customFormFieldRepo = _customFormFieldRepository.Get(customFormFieldId);

            // Every existing item is disabled first, and index ends up as the item count, which
            // becomes the Index of the first new item.
            int index = 0;
            foreach (var item in customFormFieldRepo.CustomFormFieldItems)
            {
                item.Disabled = true;
                index++;
            }

            // A null import list just leaves every item disabled.
            if(importItems != null)
            {
                foreach (var item in importItems)
                {
                    // Matching is by exact title, and a match is re-enabled rather than
                    // duplicated. For example, items A, B, C with import B, D leave A and C
                    // disabled, re-enable B, and add D with Index 3. Because new items join the
                    // same collection, a title repeated in the import is added only once.
                    var customFormFieldItem = customFormFieldRepo.CustomFormFieldItems.FirstOrDefault(fr => fr.Title == item);
                    if (customFormFieldItem != null)
                    {
                        customFormFieldItem.Disabled = false;
                    }
                    else
                    {
                        customFormFieldRepo.CustomFormFieldItems.Add(new CustomFormFieldItem() { Title = item, Index = index++ });
                    }
                }
            }
            
            _unitOfWork.SaveChanges();
        }

        #endregion
    }
}
