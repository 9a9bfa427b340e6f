/*
 * Builds the option lists for a view-rule editor: the fields a rule can test, the comparison
 * operators that suit a chosen field, and the values that field may be compared against. The field
 * list joins a fixed, ordered set of standard and approval fields with one entry per priority,
 * SLA, custom field, custom form field, category and portal. Those per-item entries come from
 * services resolved through IoCWorker at call time and are filtered by the session user's operator
 * flag. Two builders produce the field list and differ mainly in Value: one holds only the field
 * kind and puts the item id in a data- attribute, while the other holds "field:id". Once a field
 * is picked, GetRuleOperatorValues and GetRuleValuesByField take the field kind plus the matching
 * entity and return the operator and value lists, rebuilt from the services on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Views
{
    /// <summary>
    /// Static helper with no fields. Each result depends only on the arguments, the session user,
    /// the loaded configuration and what the resolved services return at the moment of the call, so
    /// two calls can return different lists if the data changes in between.
    /// </summary>
    public static class ViewRuleDataSource
    {
        /// <summary>
        /// Fixed display order of the "Standard" group in both field-list builders; moving an entry
        /// here moves it in the dropdown. The getter builds a fresh list and runs a product query
        /// on every access.
        /// </summary>
        private static List<ViewRuleFieldEnum> OrderedFieldValues
        {
            get
            {
                var orderedList = new List<ViewRuleFieldEnum>();
                orderedList.Add(ViewRuleFieldEnum.TicketType);
                orderedList.Add(ViewRuleFieldEnum.TicketSummaryState);
                orderedList.Add(ViewRuleFieldEnum.TicketStates);
                orderedList.Add(ViewRuleFieldEnum.TicketEscalationState);
                orderedList.Add(ViewRuleFieldEnum.Source);
                orderedList.Add(ViewRuleFieldEnum.TicketService);
                orderedList.Add(ViewRuleFieldEnum.Department);
                orderedList.Add(ViewRuleFieldEnum.TicketClient);
                orderedList.Add(ViewRuleFieldEnum.Customer);
                orderedList.Add(ViewRuleFieldEnum.TicketOperator);
                orderedList.Add(ViewRuleFieldEnum.TicketSpecialist);
                orderedList.Add(ViewRuleFieldEnum.OperatorGroup);
                orderedList.Add(ViewRuleFieldEnum.CreatedPeriod);
                orderedList.Add(ViewRuleFieldEnum.TicketTags);
                orderedList.Add(ViewRuleFieldEnum.LastActivityDate);
                orderedList.Add(ViewRuleFieldEnum.InventoryConfigurationItem);
                orderedList.Add(ViewRuleFieldEnum.ClosedDate);
                orderedList.Add(ViewRuleFieldEnum.MarkedAsSolvedDate);

                // Product fields appear only when Any() finds at least one product. Products and
                // ProductsCategories are both gated on products alone, so with product categories
                // but no products neither entry is offered.
                var productService = IoCWorker.Resolve<IProductService>();
                if (productService.ProductsQueryable().Any())
                {
                    orderedList.Add(ViewRuleFieldEnum.Products);
                    orderedList.Add(ViewRuleFieldEnum.ProductsCategories);
                }

                // A new list is returned on each access, so a caller that adds to or reorders it
                // does not affect later reads.
                return orderedList;
            }
        }

        /// <summary>
        /// Approval fields form their own "Approval" group after the standard ones; unlike
        /// OrderedFieldValues, this list does not depend on any data.
        /// </summary>
        private static List<ViewRuleFieldEnum> OrderedApprovalFieldValues
        {
            get
            {
                var orderedList = new List<ViewRuleFieldEnum>
                                      {
                                          ViewRuleFieldEnum.ApprovalName,
                                          ViewRuleFieldEnum.ApprovalState,
                                          ViewRuleFieldEnum.ApprovalUser
                                      };

                return orderedList;
            }
        }

        /// <summary>
        /// Builds the field dropdown in group order Standard, Approval, Priority, SLA (operators
        /// only), custom fields, one group per custom form, categories, portals. Standard and
        /// approval entries carry the field's integer in Value and are selected through
        /// selectedValue. Per-item entries share one Value per kind, carry the item id in a data-
        /// attribute, and are selected when their id matches the passed entity's Id. Example:
        /// priorities with ids 3 and 7 both get Value ((int)ViewRuleFieldEnum.Priority).ToString(),
        /// with data-priorityid "3" and "7"; passing a priority with Id 7 selects only the second.
        /// </summary>
        public static List<GroupedSelectListItem> GetRuleFieldValues(int? selectedValue, CustomField customField,
            CustomFormField customFormField, Sla sla, Priority priority, Category category, Portal portal, string userProviderKey)
        {
            var options = new List<GroupedSelectListItem>();

            foreach (var fieldValue in OrderedFieldValues)
            {
                // Comparing an int with the nullable selectedValue gives false when it is null, so
                // a null selectedValue leaves every standard entry unselected. Text comes from
                // Languages.GetText on the field member.
                options.Add(new GroupedSelectListItem
                {
                    Text = Languages.GetText(fieldValue),
                    Value = ((int)fieldValue).ToString(),
                    GroupName = LocalizationRes.ViewRuleGroupStandard,
                    GroupKey = "Standard",
                    Selected = (int)fieldValue == selectedValue
                });
            }

            // Same shape as the standard loop, with only the group label and key changed;
            // selectedValue is checked against these values too, so it can also select an approval
            // field.
            foreach (var fieldValue in OrderedApprovalFieldValues)
            {
                options.Add(new GroupedSelectListItem
                {
                    Text = Languages.GetText(fieldValue),
                    Value = ((int)fieldValue).ToString(),
                    GroupName = LocalizationRes.Approval,
                    GroupKey = "Approval",
                    Selected = (int)fieldValue == selectedValue
                });
            }

            // The session user is read once and used below without a null check, so a user must be
            // logged in. Its IsOperator flag decides whether SLA entries appear and which custom
            // fields and titles are shown.
            var userInSession = MembershipR.GetUser();

            // Disabled priorities are skipped, and the rest keep the order GetAll returns. A null
            // priority argument selects none of them.
            foreach (var priorityItem in IoCWorker.Resolve<IPriorityService>().GetAll().Where(x => !x.Disabled))
            {
                options.Add(new GroupedSelectListItem
                {
                    Text = priorityItem.Name,
                    Value = ((int)ViewRuleFieldEnum.Priority).ToString(),
                    GroupName = LocalizationRes.Priorities,
                    GroupKey = "Priority",
                    HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-priorityid", Value = priorityItem.Id.ToString() } },
                    Selected = priority != null && priorityItem.Id == priority.Id
                });
            }

            // Non-operators get no SLA group at all, so an SLA passed in for such a user has no
            // entry to select.
            if (userInSession.IsOperator)
            {
                // Disabled SLAs are skipped; each remaining SLA becomes an entry whose id appears
                // only in data-slaid.
                foreach (var slaItem in IoCWorker.Resolve<ISlaService>().GetAll().Where(x => !x.Disabled))
                {
                    {
                        options.Add(new GroupedSelectListItem
                        {
                            Text = slaItem.Name,
                            Value = ((int)ViewRuleFieldEnum.Sla).ToString(),
                            GroupName = LocalizationRes.Sla,
                            GroupKey = "SLA",
                            HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-slaid", Value = slaItem.Id.ToString() } },
                            Selected = sla != null && slaItem.Id == sla.Id
                        });
                    }
                }
            }

            // System custom fields are excluded; the rest follow the order GetAllByOrder returns.
            foreach (var customFieldItem in IoCWorker.Resolve<ICustomFieldService>().GetAllByOrder().Where(x => !x.System))
            {
                // The condition reduces to IsOperator or EndUserVisible: operators see every
                // non-system field, and other users see only fields marked visible to end users.
                if (userInSession.IsOperator || (!userInSession.IsOperator && customFieldItem.EndUserVisible))
                {
                    {
                        // Operators always see OperatorTitle. Other users see EndUserTitle,
                        // falling back to OperatorTitle when that is null or empty. Example: a
                        // non-operator viewing a field with OperatorTitle "Cost centre" and an
                        // empty EndUserTitle sees "Cost centre".
                        options.Add(new GroupedSelectListItem
                        {
                            Text = userInSession.IsOperator ||
                                   (!userInSession.IsOperator && string.IsNullOrEmpty(customFieldItem.EndUserTitle)) ?
                                   customFieldItem.OperatorTitle : customFieldItem.EndUserTitle,
                            Value = ((int)ViewRuleFieldEnum.CustomField).ToString(),
                            GroupName = LocalizationRes.ViewRuleGroupCustomFields,
                            GroupKey = "CustomField",
                            HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-customfieldid", Value = customFieldItem.Id.ToString() } },
                            Selected = customField != null && customFieldItem.Id == customField.Id
                        });
                    }
                }
            }

            // Each custom form gets its own group. GroupKey includes the form id, so two forms
            // with the same name still form separate groups even though their GroupName texts
            // match. No visibility or disabled filter is applied to forms or their fields.
            foreach (var customForm in IoCWorker.Resolve<ICustomFormService>().GetCustomForms())
            {
                // Fields within a form are listed by ascending Index, whatever order the
                // collection holds them in.
                foreach (var formField in customForm.CustomFormFields.OrderBy(x => x.Index))
                {
                    {
                        options.Add(new GroupedSelectListItem
                        {
                            Text = formField.Title,
                            Value = ((int)ViewRuleFieldEnum.CustomFormField).ToString(),
                            GroupName = string.Format("{0} - {1}", LocalizationRes.ViewRuleGroupCustomForm, customForm.Name),
                            GroupKey = "CustomForm:" + customForm.Id.ToString(),
                            HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-customformfieldid", Value = formField.Id.ToString() } },
                            Selected = customFormField != null && formField.Id == customFormField.Id
                        });
                    }
                }
            }

            // Only categories usable for tickets and not disabled are listed. userProviderKey is
            // handed to the category service, which decides which categories that user gets.
            // ToList runs the query once, before the loop adds entries.
            foreach (var categoryItem in IoCWorker.Resolve<ICategoryService>().GetAllCategoriesAsQueryable(userProviderKey)
                .Where(wh => wh.ForTickets && !wh.Disabled).ToList())
            {
                options.Add(new GroupedSelectListItem
                {
                    Text = categoryItem.Name,
                    Value = ((int)ViewRuleFieldEnum.Category).ToString(),
                    GroupName = string.Format("{0}", "Kategorie"),
                    GroupKey = "Category",
                    HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-categoryid", Value = categoryItem.Id.ToString() } },
                    Selected = category != null && categoryItem.Id == category?.Id
                });
            }

            // Every portal is listed with no filter; ToList materializes the query before the
            // loop.
            foreach (var portalItem in IoCWorker.Resolve<IPortalService>().PortalsQueryable().ToList())
            {
                options.Add(new GroupedSelectListItem
                {
                    Text = portalItem.Name,
                    Value = ((int)ViewRuleFieldEnum.Portal).ToString(),
                    GroupName = string.Format("{0}", "Portal"),
                    GroupKey = "Portal",
                    HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-portalid", Value = portalItem.Id.ToString() } },
                    Selected = portal != null && portalItem.Id == portal?.Id
                });
            }

            // The list may hold several entries with Selected set, for example a standard field
            // matched by selectedValue together with a priority matched by the priority argument.
            return options;
        }

        /// <summary>
        /// Uses the same groups, order and filters as GetRuleFieldValues, but each per-item entry's
        /// Value is the field integer, a colon, then the item id. A chosen option therefore names
        /// both the field kind and the item, and options of one kind differ as long as their ids
        /// differ. Standard and approval entries keep a plain integer Value. Example: an SLA with
        /// id 12 gives ((int)ViewRuleFieldEnum.Sla) followed by ":12", and a consumer must split on
        /// the colon to recover both parts. The data- attributes are still emitted.
        /// </summary>
        public static List<GroupedSelectListItem> GetRuleFieldValuesForSelect2(int? selectedValue, CustomField customField,
            CustomFormField customFormField, Sla sla, Priority priority, Category category, Portal portal, string userProviderKey)
        {
            var options = new List<GroupedSelectListItem>();

            foreach (var fieldValue in OrderedFieldValues)
            {
                options.Add(new GroupedSelectListItem
                {
                    Text = Languages.GetText(fieldValue),
                    Value = ((int)fieldValue).ToString(),
                    GroupName = LocalizationRes.ViewRuleGroupStandard,
                    GroupKey = "Standard",
                    Selected = (int)fieldValue == selectedValue
                });
            }

            // The approval group label here is a fixed literal, while GroupKey stays "Approval" as
            // in the other builder, so code keyed on GroupKey treats both alike.
            foreach (var fieldValue in OrderedApprovalFieldValues)
            {
                options.Add(new GroupedSelectListItem
                {
                    Text = Languages.GetText(fieldValue),
                    Value = ((int)fieldValue).ToString(),
                    GroupName = "Schvalování",
                    GroupKey = "Approval",
                    Selected = (int)fieldValue == selectedValue
                });
            }

            // Read once; its IsOperator flag gates the SLA group and custom-field visibility
            // exactly as in GetRuleFieldValues.
            var userInSession = MembershipR.GetUser();

            foreach (var priorityItem in IoCWorker.Resolve<IPriorityService>().GetAll().Where(x => !x.Disabled))
            {
                // The int cast matters here. Adding the enum itself to a string would insert the
                // member name, whereas the cast inserts its number, so Value reads as number,
                // colon, priority id.
                options.Add(new GroupedSelectListItem
                {
                    Text = priorityItem.Name,
                    Value = ((int)ViewRuleFieldEnum.Priority) + ":" + priorityItem.Id,
                    GroupName = LocalizationRes.Priorities,
                    GroupKey = "Priority",
                    HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-priorityid", Value = priorityItem.Id.ToString() } },
                    Selected = priority != null && priorityItem.Id == priority.Id
                });
            }

            // SLA entries are built for operators only, as in the other builder.
            if (userInSession.IsOperator)
            {
                foreach (var slaItem in IoCWorker.Resolve<ISlaService>().GetAll().Where(x => !x.Disabled))
                {
                    {
                        // Value joins the SLA field number and the SLA id, and data-slaid repeats
                        // the id.
                        options.Add(new GroupedSelectListItem
                        {
                            Text = slaItem.Name,
                            Value = ((int)ViewRuleFieldEnum.Sla) + ":" + slaItem.Id,
                            GroupName = LocalizationRes.Sla,
                            GroupKey = "SLA",
                            HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-slaid", Value = slaItem.Id.ToString() } },
                            Selected = sla != null && slaItem.Id == sla.Id
                        });
                    }
                }
            }

            // Applies the same non-system filter, ordering and operator/end-user visibility rule
            // as the other builder.
            foreach (var customFieldItem in IoCWorker.Resolve<ICustomFieldService>().GetAllByOrder().Where(x => !x.System))
            {
                if (userInSession.IsOperator || (!userInSession.IsOperator && customFieldItem.EndUserVisible))
                {
                    {
                        // The title fallback matches GetRuleFieldValues; only Value changes, now
                        // ending in the custom field id.
                        options.Add(new GroupedSelectListItem
                        {
                            Text = userInSession.IsOperator ||
                                   (!userInSession.IsOperator && string.IsNullOrEmpty(customFieldItem.EndUserTitle)) ?
                                   customFieldItem.OperatorTitle : customFieldItem.EndUserTitle,
                            Value = ((int)ViewRuleFieldEnum.CustomField) + ":" + customFieldItem.Id,
                            GroupName = LocalizationRes.ViewRuleGroupCustomFields,
                            GroupKey = "CustomField",
                            HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-customfieldid", Value = customFieldItem.Id.ToString() } },
                            Selected = customField != null && customFieldItem.Id == customField.Id
                        });
                    }
                }
            }

            // One group per form again. The form id is appended to GroupKey without ToString,
            // which string concatenation handles with the same result.
            foreach (var customForm in IoCWorker.Resolve<ICustomFormService>().GetCustomForms())
            {
                foreach (var formField in customForm.CustomFormFields.OrderBy(x => x.Index))
                {
                    {
                        // Value ends in the form field id, so fields from different forms stay
                        // distinct even when their titles match.
                        options.Add(new GroupedSelectListItem
                        {
                            Text = formField.Title,
                            Value = ((int)ViewRuleFieldEnum.CustomFormField) + ":" + formField.Id,
                            GroupName = string.Format("{0} - {1}", LocalizationRes.ViewRuleGroupCustomForm, customForm.Name),
                            GroupKey = "CustomForm:" + customForm.Id,
                            HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-customformfieldid", Value = formField.Id.ToString() } },
                            Selected = customFormField != null && formField.Id == customFormField.Id
                        });
                    }
                }
            }

            // Applies the same ticket-usable, enabled category filter, scoped by userProviderKey.
            foreach (var categoryItem in IoCWorker.Resolve<ICategoryService>().GetAllCategoriesAsQueryable(userProviderKey)
                .Where(wh => wh.ForTickets && !wh.Disabled).ToList())
            {
                // Value ends in the category id, and a null category argument selects nothing.
                options.Add(new GroupedSelectListItem
                {
                    Text = categoryItem.Name,
                    Value = ((int)ViewRuleFieldEnum.Category) + ":" + categoryItem.Id,
                    GroupName = string.Format("{0}", "Kategorie"),
                    GroupKey = "Category",
                    HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-categoryid", Value = categoryItem.Id.ToString() } },
                    Selected = category != null && categoryItem.Id == category.Id
                });
            }

            // Portal options carry "field:id" as Value, like the other per-item groups. The portal
            // id is also given in data-portalid.
            foreach (var portalItem in IoCWorker.Resolve<IPortalService>().PortalsQueryable().ToList())
            {
                // The group name is read from LocalizationRes.Portal; a null portal argument
                // leaves every entry unselected.
                options.Add(new GroupedSelectListItem
                {
                    Text = portalItem.Name,
                    Value = ((int)ViewRuleFieldEnum.Portal) + ":" + portalItem.Id,
                    GroupName = string.Format("{0}", LocalizationRes.Portal),
                    GroupKey = "Portal",
                    HtmlAttributes = new List<HtmlAttribute> { new HtmlAttribute { Name = "data-portalid", Value = portalItem.Id.ToString() } },
                    Selected = portal != null && portalItem.Id == portal?.Id
                });
            }
            // The groups come out in the same order as in the other builder, so switching between
            // them changes only Values and some group labels.
            return options;
        }

        /// <summary>
        /// Returns the comparison operators allowed for a field kind. For CustomField and
        /// CustomFormField the choice depends on the field's type, which is read without a null
        /// check, so customField or customFormField must be non-null for those kinds. Other kinds
        /// ignore both arguments. Each Value is the operator's integer as a string, and any kind
        /// without its own case falls to default and gets Is and IsNot.
        /// </summary>
        public static List<SelectListItem> GetRuleOperatorValues(ViewRuleFieldEnum rule, CustomField customField,
            CustomFormField customFormField)
        {
            var listItems = new List<SelectListItem>();

            switch (rule)
            {
                // Priority offers equality.
                case ViewRuleFieldEnum.Priority:
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                        Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                    });

                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                        Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                    });
                    break;

                // Date fields offer only Is; GetRuleValuesByField gives them DatePeriodEnum
                // periods as values, so the rule compares against one of those periods.
                case ViewRuleFieldEnum.CreatedPeriod:
                case ViewRuleFieldEnum.ClosedDate:
                case ViewRuleFieldEnum.MarkedAsSolvedDate:
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                        Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                        Selected = ViewRuleFieldEnum.TicketType == rule
                    });
                    break;

                // Dispatches on customField.CustomFieldType, so a null customField throws a
                // NullReferenceException here.
                case ViewRuleFieldEnum.CustomField:
                    switch (customField.CustomFieldType)
                    {
                        // Checkbox fields get Is and IsNot, matching the "True" and "False" values
                        // that GetRuleValuesByField offers for them.
                        case CustomFieldTypeEnum.CheckBox:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });
                            break;

                        // Date-like types, and the Priority custom type, get equality.
                        case CustomFieldTypeEnum.Date:
                        case CustomFieldTypeEnum.DateTime:
                        case CustomFieldTypeEnum.Priority:
                        case CustomFieldTypeEnum.DateRange:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });
                            break;

                        // Numeric-like types get equality and the three ordering comparisons.
                        case CustomFieldTypeEnum.Money:
                        case CustomFieldTypeEnum.Numeric:
                        case CustomFieldTypeEnum.Time:
                        case CustomFieldTypeEnum.Ticket:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsLessThan),
                                Value = ((int)ViewRuleOperatorEnum.IsLessThan).ToString()
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsGreaterThan),
                                Value = ((int)ViewRuleOperatorEnum.IsGreaterThan).ToString()
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsGreaterOrEqual),
                                Value = ((int)ViewRuleOperatorEnum.IsGreaterOrEqual).ToString()
                            });
                            break;

                        // DropDown and every type not named above land here and get Is and IsNot.
                        // A new CustomFieldTypeEnum member gets this pair unless it is given its
                        // own case.
                        case CustomFieldTypeEnum.DropDown:
                        default:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });
                            break;

                    }

                    break;
                // Dispatches on customFormField.Type, so customFormField must be non-null. Unlike
                // the custom field switch, Priority is not listed, so a Priority-typed form field
                // goes to default, which yields the same Is and IsNot pair.
                case ViewRuleFieldEnum.CustomFormField:
                    switch (customFormField.Type)
                    {
                        case CustomFieldTypeEnum.CheckBox:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });
                            break;
                        // Date-like form field types get Is and IsNot, as the date-like custom
                        // field types do.
                        case CustomFieldTypeEnum.Date:
                        case CustomFieldTypeEnum.DateTime:
                        case CustomFieldTypeEnum.DateRange:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });
                            break;

                        // Numeric-like form field types get the same five operators as their
                        // custom field counterparts.
                        case CustomFieldTypeEnum.Money:
                        case CustomFieldTypeEnum.Numeric:
                        case CustomFieldTypeEnum.Time:
                        case CustomFieldTypeEnum.Ticket:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsLessThan),
                                Value = ((int)ViewRuleOperatorEnum.IsLessThan).ToString()
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsGreaterThan),
                                Value = ((int)ViewRuleOperatorEnum.IsGreaterThan).ToString()
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsGreaterOrEqual),
                                Value = ((int)ViewRuleOperatorEnum.IsGreaterOrEqual).ToString()
                            });
                            break;

                        // DropDown and any other form field type, CheckBoxList included, get Is
                        // and IsNot.
                        case CustomFieldTypeEnum.DropDown:
                        default:
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                                Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                                Selected = ViewRuleFieldEnum.TicketType == rule
                            });

                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                                Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                            });
                            break;

                    }
                    break;
                // SLA rules offer only Is. The values are "True" for done and "False" for
                // unfulfilled, so the opposite condition is expressed by picking the other value.
                case ViewRuleFieldEnum.Sla:

                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                        Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                        Selected = ViewRuleFieldEnum.TicketType == rule
                    });
                    break;
                // ApprovalUser gets four approval-outcome operators instead of Is and IsNot; its
                // value list holds the current-user marker and the operators.
                case ViewRuleFieldEnum.ApprovalUser:
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.NotDecidedYet),
                        Value = ((int)ViewRuleOperatorEnum.NotDecidedYet).ToString(),
                        Selected = (ViewRuleFieldEnum)ViewRuleOperatorEnum.NotDecidedYet == rule
                    });
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.Approved),
                        Value = ((int)ViewRuleOperatorEnum.Approved).ToString(),
                        Selected = (ViewRuleFieldEnum)ViewRuleOperatorEnum.Approved == rule
                    });
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.NotApproved),
                        Value = ((int)ViewRuleOperatorEnum.NotApproved).ToString(),
                        Selected = (ViewRuleFieldEnum)ViewRuleOperatorEnum.NotApproved == rule
                    });
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.WaitingForApproval),
                        Value = ((int)ViewRuleOperatorEnum.WaitingForApproval).ToString(),
                        Selected = (ViewRuleFieldEnum)ViewRuleOperatorEnum.WaitingForApproval == rule
                    });
                    break;
                // Default covers every kind without a case, among them TicketType, Source, states,
                // services, departments, users, customers, tags, products, categories, portals,
                // ApprovalName and ApprovalState.
                default:
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.Is),
                        Value = ((int)ViewRuleOperatorEnum.Is).ToString(),
                        Selected = ViewRuleFieldEnum.TicketType == rule
                    });

                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(ViewRuleOperatorEnum.IsNot),
                        Value = ((int)ViewRuleOperatorEnum.IsNot).ToString()
                    });
                    break;

            }

            // The list is never empty, because every branch above adds at least one operator.
            return listItems;
        }

        /// <summary>
        /// Returns the values a rule can compare against for one field kind. Enum-backed kinds list
        /// enum members with their integer as Value, entity-backed kinds list items with their id,
        /// and user kinds use UserProviderKey. The optional arguments are needed only for their own
        /// kind: the CustomField, CustomFormField, Priority, Category and Portal cases read them
        /// without null checks. Kinds with no case, such as LastActivityDate, return an empty list.
        /// </summary>
        public static List<SelectListItem> GetRuleValuesByField(ViewRuleFieldEnum viewRuleField, CustomField customField = null,
            CustomFormField customFormField = null, Sla sla = null, Priority priority = null, Category category = null, Portal portal = null)
        {
            var listItems = new List<SelectListItem>();

            switch (viewRuleField)
            {
                // Enum.GetValues yields members sorted by underlying value, which sets the listing
                // order here and in the other enum-backed cases.
                case ViewRuleFieldEnum.Source:
                    foreach (TicketSourceEnum src in Enum.GetValues(typeof(TicketSourceEnum)))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = Languages.GetText(src),
                            Value = ((int)src).ToString()
                        });
                    }

                    break;

                case ViewRuleFieldEnum.TicketType:
                    // Each ticket type member becomes an entry keyed by its integer value.
                    foreach (TicketTypeEnum type in Enum.GetValues(typeof(TicketTypeEnum)))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = Languages.GetText(type),
                            Value = ((int)type).ToString()
                        });
                    }
                    break;

                // The first entry stands for "no service". Its Value is the ToString() text of
                // TicketConditionSpecialValueEnum.EMPTY_VALUE rather than a numeric id, so the
                // consumer must tell it apart from the service ids that follow.
                case ViewRuleFieldEnum.TicketService:
                    var serviceService = IoCWorker.Resolve<IServiceService>();

                    listItems.Add(new SelectListItem
                    {
                        Text = LocalizationRes.withoutService,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString(),
                    });

                    // Only services that are not deleted are listed, in the order the service
                    // returns them.
                    foreach (var service in serviceService.GetAllServicesNotDeleted())
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = service.Name,
                            Value = service.Id.ToString()
                        });
                    }
                    break;

                // Departments are read through IServiceService and have no "none" entry.
                case ViewRuleFieldEnum.Department:
                    foreach (var department in IoCWorker.Resolve<IServiceService>().GetAllDepartments())
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = department.Name,
                            Value = department.Id.ToString()
                        });
                    }
                    break;

                // Technician: nobody, the logged-in user, then every operator.
                case ViewRuleFieldEnum.TicketOperator:
                    listItems.Add(new SelectListItem
                    {
                        Text = LocalizationRes.withoutOperator,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString(),
                    });

                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(TicketConditionSpecialValueEnum.CURRENT_USER),
                        Value = TicketConditionSpecialValueEnum.CURRENT_USER.ToString()
                    });

                    // Operator entries use UserProviderKey as Value rather than a numeric id, and
                    // follow the order GetUsersInRole returns.
                    listItems.AddRange(RolesR.GetUsersInRole(RolesEnum.Operator).Select(u => new SelectListItem { Text = u.FullName, Value = u.UserProviderKey }));

                    break;
                // Specialist choices have the same three parts as the technician list, and the
                // candidates are again users in the Operator role; the loop below gives the same
                // entries as the AddRange used there.
                case ViewRuleFieldEnum.TicketSpecialist:
                    listItems.Add(new SelectListItem
                    {
                        Text = LocalizationRes.withoutSpecialist,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString(),
                    });

                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(TicketConditionSpecialValueEnum.CURRENT_USER),
                        Value = TicketConditionSpecialValueEnum.CURRENT_USER.ToString()
                    });

                    foreach (var member in RolesR.GetUsersInRole(RolesEnum.Operator))
                    {
                        listItems.Add(new SelectListItem { Text = member.FullName, Value = member.UserProviderKey });
                    }
                    break;

                // Clients have no "none" entry, only the current-user marker followed by users
                // holding the SmartUser or EndUser role.
                case ViewRuleFieldEnum.TicketClient:
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(TicketConditionSpecialValueEnum.CURRENT_USER),
                        Value = TicketConditionSpecialValueEnum.CURRENT_USER.ToString()
                    });

                    foreach (var user in RolesR.GetUsersInRoles(new[] { RolesEnum.SmartUser, RolesEnum.EndUser }))
                    {
                        listItems.Add(new SelectListItem { Text = user.FullName, Value = user.UserProviderKey });
                    }
                    break;

                // Customers get a "without customer" marker first, then every customer keyed by
                // its id.
                case ViewRuleFieldEnum.Customer:
                    var customerService = IoCWorker.Resolve<ICustomerService>();
                    listItems.Add(new SelectListItem
                    {
                        Text = LocalizationRes.withoutCustomer,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString()
                    });

                    foreach (var customer in customerService.GetAll())
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = customer.Name,
                            Value = customer.Id.ToString()
                        });
                    }

                    break;

                // Summary states are listed by enum value.
                case ViewRuleFieldEnum.TicketSummaryState:
                    foreach (TicketSummaryStateEnum state in Enum.GetValues(typeof(TicketSummaryStateEnum)))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = Languages.GetText(state),
                            Value = ((int)state).ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.OperatorGroup:
                    // Every operator group returned by the service is listed, keyed by its id.
                    var operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();
                    foreach (var operatorGroup in operatorGroupService.GetAll())
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = operatorGroup.Name,
                            Value = operatorGroup.Id.ToString(),
                        });
                    }
                    break;

                case ViewRuleFieldEnum.TicketEscalationState:
                    // Escalation states are listed by enum value.
                    foreach (TicketEscalationStateEnum state in Enum.GetValues(typeof(TicketEscalationStateEnum)))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = Languages.GetText(state),
                            Value = ((int)state).ToString()
                        });
                    }
                    break;

                // All three date kinds share the DatePeriodEnum list, matching the single Is
                // operator that GetRuleOperatorValues gives them.
                case ViewRuleFieldEnum.CreatedPeriod:
                case ViewRuleFieldEnum.ClosedDate:
                case ViewRuleFieldEnum.MarkedAsSolvedDate:
                    foreach (DatePeriodEnum period in Enum.GetValues(typeof(DatePeriodEnum)))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = Languages.GetText(period),
                            Value = ((int)period).ToString()
                        });
                    }

                    break;

                // Values depend on the custom field's type, and customField must be non-null here.
                // Types other than DropDown, Priority and CheckBox add nothing and leave the list
                // empty.
                case ViewRuleFieldEnum.CustomField:
                    if (customField.CustomFieldType == CustomFieldTypeEnum.DropDown)
                    {
                        // A "not selected" entry using the EMPTY_VALUE marker comes before the
                        // dropdown's own items, whose Value is the item id.
                        listItems.Add(new SelectListItem
                        {
                            Text = LocalizationRes.NotSelected,
                            Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString()
                        });

                        foreach (var customFieldItem in customField.CustomFieldItems)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = customFieldItem.Text,
                                Value = customFieldItem.Id.ToString()
                            });
                        }
                    }
                    else if (customField.CustomFieldType == CustomFieldTypeEnum.Priority)
                    {
                        // Priority-typed custom fields list a fixed five-level scale from Critical
                        // down to VeryLow. That order holds whatever the enum's declared order is,
                        // and each Value is the member's integer.
                        var priorities = new List<PriorityEnum>();
                        priorities.Add(PriorityEnum.Critical);
                        priorities.Add(PriorityEnum.High);
                        priorities.Add(PriorityEnum.Medium);
                        priorities.Add(PriorityEnum.Low);
                        priorities.Add(PriorityEnum.VeryLow);
                        foreach (var priorityValue in priorities)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(priorityValue),
                                Value = ((int)priorityValue).ToString()
                            });
                        }
                    }
                    else if (customField.CustomFieldType == CustomFieldTypeEnum.CheckBox)
                    {
                        // true.ToString() gives "True" and false.ToString() gives "False", so a
                        // checkbox rule value is one of those two strings.
                        listItems.Add(new SelectListItem
                        {
                            Text = LocalizationRes.Checked,
                            Value = true.ToString()
                        });

                        listItems.Add(new SelectListItem
                        {
                            Text = LocalizationRes.NotChecked,
                            Value = false.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.CustomFormField:
                    // DropDown and CheckBoxList form fields share one option list: a not-selected
                    // marker, then each item's Title with its id. Types other than these and
                    // CheckBox leave the list empty, and customFormField must be non-null.
                    if (customFormField.Type == CustomFieldTypeEnum.DropDown
                        || customFormField.Type == CustomFieldTypeEnum.CheckBoxList)
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = LocalizationRes.NotSelected,
                            Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString()
                        });

                        foreach (var customFormFieldItem in customFormField.CustomFormFieldItems)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = customFormFieldItem.Title,
                                Value = customFormFieldItem.Id.ToString()
                            });
                        }
                    }
                    else if (customFormField.Type == CustomFieldTypeEnum.CheckBox)
                    {
                        // Gives the same "True" and "False" pair as for custom field checkboxes.
                        listItems.Add(new SelectListItem
                        {
                            Text = LocalizationRes.Checked,
                            Value = true.ToString()
                        });

                        listItems.Add(new SelectListItem
                        {
                            Text = LocalizationRes.NotChecked,
                            Value = false.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.Sla:
                    // SLA state is boolean: Done maps to "True" and Unfulfilled to "False".
                    listItems.Add(new SelectListItem
                    {
                        Text = LocalizationRes.Done,
                        Value = true.ToString()
                    });

                    listItems.Add(new SelectListItem
                    {
                        Text = LocalizationRes.Unfulfilled,
                        Value = false.ToString()
                    });
                    break;

                case ViewRuleFieldEnum.Priority:
                    // Values are the passed priority's own PriorityValues by ascending Index, each
                    // keyed by its id. priority is read directly, so it must be non-null.
                    foreach (var item in priority.PriorityValues.OrderBy(x => x.Index))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = item.Name,
                            Value = item.Id.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.TicketTags:
                    var tagService = IoCWorker.Resolve<ITagService>();
                    // Only tags of the Ticket tag type are offered.
                    var currentTagType = TagTypeEnum.Ticket;

                    foreach (var tag in tagService.AllTagsQueryable(currentTagType))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = tag.Name,
                            Value = tag.Id.ToString()
                        });
                    }

                    break;

                case ViewRuleFieldEnum.Products:
                    var productService = IoCWorker.Resolve<IProductService>();
                    // Products are materialized before the loop. This case still runs when
                    // OrderedFieldValues hid the Products field because no products exist, and
                    // then it returns an empty list.
                    var products = productService.ProductsQueryable().ToList();

                    foreach (var eachProduct in products)
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = eachProduct.Name,
                            Value = eachProduct.Id.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.ProductsCategories:
                    // Product categories are listed whether or not any product exists.
                    var productCategories = IoCWorker.Resolve<IProductService>().ProductCategoriesQueryable().ToList();
                    foreach (var eachProductCategory in productCategories)
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = eachProductCategory.Name,
                            Value = eachProductCategory.Id.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.InventoryConfigurationItem:
                    var inventoryService = IoCWorker.Resolve<IInventoryService>();
                    var configurationItems = inventoryService.GetConfigurationItems(-1);

                    // Configuration items from the inventory service are listed with their ids as
                    // Value.
                    foreach (var item in configurationItems)
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = item.Name,
                            Value = item.Id.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.TicketStates:
                    // States are grouped by ticket type, and each group is added only when the
                    // loaded configuration enables that type, in the fixed order end-user tickets,
                    // incidents, service requests, problems, changes. A state found in more than
                    // one type's list appears once per group with the same Value. With every type
                    // disabled the list stays empty.
                    if (RequestorConfig.loadedConfig.AllowEndUserTickets)
                    {
                        foreach (var state in TicketStateEnumExtensions.EndUserTicketStates)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(state),
                                Value = ((int)state).ToString(),
                                Group = new SelectListGroup { Name = Languages.GetText(TicketTypeEnum.EndUserTicket) }
                            });
                        }
                    }

                    if (RequestorConfig.loadedConfig.AllowIncidents)
                    {
                        foreach (var state in TicketStateEnumExtensions.IncidentStates)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(state),
                                Value = ((int)state).ToString(),
                                Group = new SelectListGroup { Name = Languages.GetText(TicketTypeEnum.Incident) }
                            });
                        }
                    }

                    if (RequestorConfig.loadedConfig.AllowServiceRequests)
                    {
                        foreach (var state in TicketStateEnumExtensions.ServiceRequestStates)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(state),
                                Value = ((int)state).ToString(),
                                Group = new SelectListGroup { Name = Languages.GetText(TicketTypeEnum.ServiceRequest) }
                            });
                        }
                    }

                    if (RequestorConfig.loadedConfig.AllowProblems)
                    {
                        foreach (var state in TicketStateEnumExtensions.ProblemStates)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(state),
                                Value = ((int)state).ToString(),
                                Group = new SelectListGroup { Name = Languages.GetText(TicketTypeEnum.Problem) }
                            });
                        }
                    }

                    if (RequestorConfig.loadedConfig.AllowChanges)
                    {
                        foreach (var state in TicketStateEnumExtensions.ChangeStates)
                        {
                            listItems.Add(new SelectListItem
                            {
                                Text = Languages.GetText(state),
                                Value = ((int)state).ToString(),
                                Group = new SelectListGroup { Name = Languages.GetText(TicketTypeEnum.Change) }
                            });
                        }
                    }
                    break;

                case ViewRuleFieldEnum.Category:

                    // Only root items (no ParentId) start a walk, and CreateOptionForCategory adds
                    // each root's descendants right after it, indented by depth. category must be
                    // non-null. Each root is wrapped in a one-item list because the helper takes a
                    // list.
                    foreach (var categoryItem in category.CategoryItems.Where(wh => !wh.ParentId.HasValue).ToList())
                    {
                        CreateOptionForCategory(new List<CategoryItem> { categoryItem }, 0, ref listItems);
                    }
                    break;

                case ViewRuleFieldEnum.Portal:
                    // Portal items are listed with their ids; portal must be non-null.
                    foreach (var portalItem in portal.PortalItems.ToList())
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = portalItem.Name,
                            Value = portalItem.Id.ToString()
                        });
                    }
                    break;

                case ViewRuleFieldEnum.ApprovalName:
                    // Every approval the service returns is listed, keyed by its id.
                    foreach (var approvalItem in IoCWorker.Resolve<IApprovalService>().GetAll())
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = approvalItem.Name,
                            Value = approvalItem.Id.ToString()
                        });
                    }
                    break;
                case ViewRuleFieldEnum.ApprovalUser:
                    // ApprovalUser values are the current-user marker followed by the operators,
                    // with no "nobody" entry, unlike the technician and specialist lists.
                    listItems.Add(new SelectListItem
                    {
                        Text = Languages.GetText(TicketConditionSpecialValueEnum.CURRENT_USER),
                        Value = TicketConditionSpecialValueEnum.CURRENT_USER.ToString()
                    });

                    listItems.AddRange(RolesR.GetUsersInRole(RolesEnum.Operator).Select(u => new SelectListItem { Text = u.FullName, Value = u.UserProviderKey }));
                    break;
                case ViewRuleFieldEnum.ApprovalState:
                    // Approval states are listed by enum value.
                    foreach (ApprovalStateEnum src in Enum.GetValues(typeof(ApprovalStateEnum)))
                    {
                        listItems.Add(new SelectListItem
                        {
                            Text = Languages.GetText(src),
                            Value = ((int)src).ToString()
                        });
                    }

                    break;
            }

            // The list may be empty for kinds without a case, or for custom and form field types
            // that have no fixed options.
            return listItems;
        }

        /// <summary>
        /// Walks the category tree depth-first in pre-order: each item is added, then its children
        /// one level deeper, so the flat list reads like an indented tree. The indent is three
        /// "&amp;nbsp;" entities per level; for example, an item at depth 2 gets six of them before
        /// its name. items is appended to in place and shared by every recursion level.
        /// </summary>
        private static void CreateOptionForCategory(List<CategoryItem> categoryItems, int depth, ref List<SelectListItem> items)
        {
            foreach (var item in categoryItems)
            {
                // Folders are added disabled so they cannot be chosen, yet their children are
                // still listed and can be selected.
                items.Add(new SelectListItem
                {
                    Disabled = item.IsFolder,
                    Text = string.Join("", Enumerable.Repeat("&nbsp;&nbsp;&nbsp;", depth)) + item.Name,
                    Value = item.Id.ToString(),
                });

                // Recursion stops at items whose Children is null or empty, and depth grows by one
                // per level.
                if (item.Children != null && item.Children.Any())
                {
                    CreateOptionForCategory(item.Children.ToList(), depth + 1, ref items);
                }
            }
        }
    }
}
