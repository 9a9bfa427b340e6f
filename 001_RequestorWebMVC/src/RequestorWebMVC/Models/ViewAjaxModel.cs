/*
 * Converts view filter rules between the stored ViewRule entity tree and a string-valued
 * ViewRuleModel tree exchanged with the browser. CreateAjaxModelFromView takes a View's top-level
 * rules and recursively turns each rule and its Children into models, rendering typed values as
 * strings according to the rule's field and, for custom fields, the field type. GetRulesFromModel
 * goes the other way: it walks the model rules in order, builds each ViewRule through
 * GetViewRuleFromAddViewRuleModel, and attaches nested rules through CheckChildren, parsing each
 * string back into a typed value slot. Both directions share one encoding: AND/OR as 1/2, field
 * and operator enums as their int values, and special markers as their enum names. Parse failures
 * are reported through out bool flags rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Carries one view's settings and its rule tree between the MVC layer and the rule entities;
    /// only Name, Rules and Fields are filled by CreateAjaxModelFromView, the other properties keep
    /// their defaults there.
    /// </summary>
    public class ViewAjaxModel
    {
        public int Id { get; set; }
        public int? GroupId { get; set; }

        public bool CanEdit { get; set; }

        public BaseTicketSetEnum BaseTicketSet { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public bool ShowOnDesktop { get; set; }
        public bool Favorite { get; set; }
        public bool RulesVisibility { get; set; }

        /// <summary>
        /// Holds only top-level rules; nested rules live in each ViewRuleModel's Children,
        /// mirroring ViewRule.Children.
        /// </summary>
        public List<ViewRuleModel> Rules { get; set; }
        /// <summary>
        /// CreateAjaxModelFromView sets this to an empty list and adds no items.
        /// </summary>
        public List<GroupedSelectListItem> Fields { get; set; }

        /// <summary>
        /// Builds the model for an existing view: the title becomes Name and each root rule is
        /// converted, with its whole subtree, by CreateViewRuleModel.
        /// </summary>
        public static ViewAjaxModel CreateAjaxModelFromView(View v)
        {
            var m = new ViewAjaxModel();
            m.Name = v.Title;
            m.Rules = new List<ViewRuleModel>();
            m.Fields = new List<GroupedSelectListItem>();
            // Only rules without a parent are taken here because children are reached through the
            // recursion on Children in CreateViewRuleModel; taking all rules would list every
            // nested rule twice.
            foreach (var r in v.ViewRules.Where(vr => !vr.ParentViewRuleId.HasValue).ToList())
            {
                m.Rules.Add(CreateViewRuleModel(r));
            }
            return m;
        }
        /// <summary>
        /// Copies one rule's ids, field, operator and connective into a model, turns its typed
        /// ViewRuleValues into strings chosen by the field kind, then recurses into Children so the
        /// model tree has the same shape as the entity tree.
        /// </summary>
        private static ViewRuleModel CreateViewRuleModel(ViewRule rule)
        {
            var rm =  new ViewRuleModel();
            // AND is encoded as 1 and OR as 2; GetViewRuleFromAddViewRuleModel reads only 1 as
            // AND, so any other number comes back as OR.
            rm.AndOrOr = rule.IsAND ? 1 : 2;
            rm.CustomFieldId = rule.CustomFieldId;
            rm.CustomFormFieldId = rule.CustomFormFieldId;
            rm.SlaId = rule.SlaId;
            rm.PriorityId = rule.PriorityId;
            rm.CategoryId = rule.CategoryId;
            rm.PortalId = rule.PortalId;
            // Field and operator travel as raw enum integers and are cast back to
            // ViewRuleFieldEnum and ViewRuleOperatorEnum when the model is read.
            rm.RuleId = (int)rule.RuleField;
            rm.Operator = (int)rule.RuleOperator;
            rm.Values = new List<string>();
            switch (rule.RuleField)
            {
                // For client and operator rules a special marker wins over the integer id: a value
                // with RuleValueSpecial set yields the marker's enum name, otherwise its int is
                // used, and a value with neither adds nothing.
                case ViewRuleFieldEnum.TicketClient:
                case ViewRuleFieldEnum.TicketOperator:
                    foreach (ViewRuleValue rv in rule.ViewRuleValues)
                    {
                        if (rv.RuleValueSpecial != null)
                        {
                            rm.Values.Add(rv.RuleValueSpecial.ToString());
                        }
                        else
                        {
                            if (rv.RuleValueInt != null)
                            {
                                rm.Values.Add(rv.RuleValueInt.Value.ToString());
                            }
                        }
                    }
                    break;
                //string
                case ViewRuleFieldEnum.InventoryConfigurationItem:
                // For these string-keyed fields both slots are checked independently, so one
                // stored value that has a special marker and a non-empty string contributes two
                // entries to Values.
                case ViewRuleFieldEnum.Customer:
                case ViewRuleFieldEnum.TicketService:
                case ViewRuleFieldEnum.OperatorGroup:
                case ViewRuleFieldEnum.Department:
                    foreach (ViewRuleValue rv in rule.ViewRuleValues)
                    {
                        if (rv.RuleValueSpecial != null)
                        {
                            rm.Values.Add(rv.RuleValueSpecial.ToString());
                        }
                        if (!string.IsNullOrEmpty(rv.RuleValueString))
                        {
                            rm.Values.Add(rv.RuleValueString);
                        }
                    }
                    break;
                case ViewRuleFieldEnum.CreatedDate:
                case ViewRuleFieldEnum.LastActivityDate:
                case ViewRuleFieldEnum.ClosedDate:
                    // Dates are rendered with ToShortDateString, which uses the current culture
                    // and drops the time; on the way back DateTime.TryParse reads them in the
                    // current culture, so both calls must run under the same culture to
                    // round-trip.
                    foreach (ViewRuleValue rv in rule.ViewRuleValues)
                    {
                        rm.Values.Add(rv.RuleValueDateTime.Value.ToShortDateString());
                    }
                    break;
                
                // The custom field's own type picks the encoding, so rule.CustomField must be
                // loaded along with the rule.
                case ViewRuleFieldEnum.CustomField:
                    switch (rule.CustomField.CustomFieldType)
                    {
                        case CustomFieldTypeEnum.DropDown:
                        case CustomFieldTypeEnum.CheckBoxList:
                        case CustomFieldTypeEnum.OptinList:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                if (rv.RuleValueSpecial != null)
                                {
                                    rm.Values.Add(rv.RuleValueSpecial.ToString());
                                }
                                else
                                {
                                    if (rv.RuleValueInt != null)
                                    {
                                        rm.Values.Add(rv.RuleValueInt.Value.ToString());
                                    }
                                }
                            }
                            break;
                        case CustomFieldTypeEnum.Numeric:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                // The numeric value is rendered with its default ToString;
                                // GetViewRuleFromAddViewRuleModel reads it back with
                                // double.TryParse.
                                rm.Values.Add(rv.RuleValueDecimal.ToString());
                            }
                            break;
                        case CustomFieldTypeEnum.CheckBox:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                // Booleans become "True" or "False", which bool.TryParse accepts
                                // when the model is read back.
                                rm.Values.Add(rv.RuleValueBoolean.ToString());
                            }
                            break;
                        case CustomFieldTypeEnum.Textbox:
                        case CustomFieldTypeEnum.MultiLine:
                        case CustomFieldTypeEnum.Email:
                        case CustomFieldTypeEnum.Url:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                rm.Values.Add(rv.RuleValueString);
                            }
                            break;
                        case CustomFieldTypeEnum.DateTime:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                if (rv.RuleValueDateTime != null)
                                {
                                    rm.Values.Add(rv.RuleValueDateTime.Value.ToShortDateString());
                                }
                            }
                            break;
                        case CustomFieldTypeEnum.Time:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                if (rv.RuleValueLong != null)
                                {
                                    // Durations are stored as whole seconds and shown as text; for
                                    // example 5400 seconds becomes a TimeSpan of 1 hour 30 minutes
                                    // before StringUtils.TimeSpan2Text formats it, and
                                    // DateTimeUtils.TryParseDuration is used to read it back.
                                    rm.Values.Add(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(rv.RuleValueLong.Value), false));
                                }
                            }
                            break;
                    }
                    break;
                // Same encodings as the custom field branch above, but the type comes from
                // rule.CustomFormField.Type, so that navigation property must be loaded.
                case ViewRuleFieldEnum.CustomFormField:
                    switch (rule.CustomFormField.Type)
                    {
                        case CustomFieldTypeEnum.DropDown:
                        case CustomFieldTypeEnum.CheckBoxList:
                        case CustomFieldTypeEnum.OptinList:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                if (rv.RuleValueSpecial != null)
                                {
                                    rm.Values.Add(rv.RuleValueSpecial.ToString());
                                }
                                else
                                {
                                    if (rv.RuleValueInt != null)
                                    {
                                        rm.Values.Add(rv.RuleValueInt.Value.ToString());
                                    }
                                }
                            }
                            break;
                        case CustomFieldTypeEnum.Numeric:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                rm.Values.Add(rv.RuleValueDecimal.ToString());
                            }
                            break;
                        case CustomFieldTypeEnum.CheckBox:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                rm.Values.Add(rv.RuleValueBoolean.ToString());
                            }
                            break;
                        case CustomFieldTypeEnum.Textbox:
                        case CustomFieldTypeEnum.MultiLine:
                        case CustomFieldTypeEnum.Email:
                        case CustomFieldTypeEnum.Url:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                rm.Values.Add(rv.RuleValueString);
                            }
                            break;
                        case CustomFieldTypeEnum.DateTime:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                if (rv.RuleValueDateTime != null)
                                {
                                    rm.Values.Add(rv.RuleValueDateTime.Value.ToShortDateString());
                                }
                            }
                            break;
                        case CustomFieldTypeEnum.Time:
                            foreach (ViewRuleValue rv in rule.ViewRuleValues)
                            {
                                if (rv.RuleValueLong != null)
                                {
                                    rm.Values.Add(StringUtils.TimeSpan2Text(TimeSpan.FromSeconds(rv.RuleValueLong.Value), false));
                                }
                            }
                            break;
                    }
                    break;
                // Ticket types follow the same marker-first rule as client and operator: a marker
                // name if present, otherwise the integer id.
                case ViewRuleFieldEnum.TicketType:
                    foreach (ViewRuleValue rv in rule.ViewRuleValues)
                    {
                        if (rv.RuleValueSpecial != null)
                        {
                            rm.Values.Add(rv.RuleValueSpecial.ToString());
                        }
                        else
                        {
                            if (rv.RuleValueInt != null)
                            {
                                rm.Values.Add(rv.RuleValueInt.Value.ToString());
                            }
                        }
                    }
                    break;
                // For all other fields the int is written first and then the marker name, so a
                // value holding both yields two strings in that order.
                default:
                    foreach (ViewRuleValue rv in rule.ViewRuleValues)
                    {
                        if (rv.RuleValueInt != null)
                        {
                            rm.Values.Add(rv.RuleValueInt.Value.ToString());
                        }
                        if (rv.RuleValueSpecial != null)
                        {
                            rm.Values.Add(rv.RuleValueSpecial.Value.ToString());
                        }
                    }
                    break;
            }
            // Children is set only when the rule has at least one child; a leaf rule leaves
            // rm.Children untouched.
            if (rule.Children != null && rule.Children.Count > 0)
            {
                rm.Children = new List<ViewRuleModel>();
                foreach (var child in rule.Children)
                {
                    rm.Children.Add(CreateViewRuleModel(child));
                }
            }
            return rm;
        }

        /// <summary>
        /// Rebuilds the entity rule tree from the model: returns null with error false when there
        /// are no rules; otherwise converts each root in turn, giving them Index 0, 1, 2 and so on.
        /// On the first failing rule error is set, the loop stops, and the list holds only the
        /// rules converted before it.
        /// </summary>
        public static List<ViewRule> GetRulesFromModel(ViewAjaxModel model, int? viewId, out bool error)
        {
            var list = new List<ViewRule>();
            error = false;
            var mistake = false;

            if (model.Rules == null || model.Rules.Count == 0) //error
            {
                return null;
            }
            var order = 0;
            foreach (var fr in model.Rules)
            {
                // viewId is passed down so every rule, at every depth, gets the same ViewId.
                var newRule = GetViewRuleFromAddViewRuleModel(fr, order, viewId, out mistake);
                if (mistake)
                {
                    error = true;
                    break;
                }
                // Nested rules are converted before the parent is added, so a failure anywhere in
                // the subtree keeps the parent out of the list.
                if (fr.Children != null && fr.Children.Count > 0)
                {
                    CheckChildren(ref newRule, fr.Children, viewId, out mistake);
                    if (mistake)
                    {
                        error = true;
                        break;
                    }
                }
                
                list.Add(newRule);
                // Index advances only after a rule is added, so the numbering has no gaps.
                order++;
            }
            return list;
        }
        /// <summary>
        /// Converts a list of nested models into newRule.Children depth-first, restarting Index at
        /// 0 for each parent; any existing Children are replaced. On the first failure it sets
        /// error and returns at once, leaving the Children converted so far in place.
        /// </summary>
        private static void CheckChildren(ref ViewRule newRule, List<ViewRuleModel> rules, int? viewId, out bool error)
        {
            error = false;
            var order = 0;
            var mistake = false;
            newRule.Children = new List<ViewRule>();
            foreach (var fr in rules)
            {
                var childRule = GetViewRuleFromAddViewRuleModel(fr, order, viewId, out mistake);
                if (mistake)
                {
                    error = true;
                    return;
                }
                if (fr.Children != null && fr.Children.Count > 0)
                {
                    // Recursion handles any nesting depth; the child's own error is passed up
                    // through the same flag.
                    CheckChildren(ref childRule, fr.Children, viewId, out mistake);
                    if (mistake)
                    {
                        error = true;
                        return;
                    }
                }
                newRule.Children.Add(childRule);
                order++;
            }
        }

        /// <summary>
        /// Turns one model rule into a ViewRule with typed values, without its children. Services
        /// are resolved from the IoC container on every call to load the referenced custom field,
        /// custom form field and SLA. The returned rule is built even when error ends up true, so
        /// callers must check the flag.
        /// </summary>
        private static ViewRule GetViewRuleFromAddViewRuleModel(ViewRuleModel fr, int order, int? viewId, out bool error)
        {
            var customFieldService = Requestor.IoC.IoCWorker.Resolve<ICustomFieldService>();
            var customFormService = Requestor.IoC.IoCWorker.Resolve<ICustomFormService>();
            var slaService = Requestor.IoC.IoCWorker.Resolve<ISlaService>();

            error = false;
            var newItem = new ViewRule();
            // Only 1 means AND; 2 or any other number means OR.
            newItem.IsAND = fr.AndOrOr == 1;
            // With no viewId the ViewId property keeps its default value.
            if (viewId != null)
                newItem.ViewId = viewId.Value;
            newItem.Index = order;
            newItem.RuleField = (ViewRuleFieldEnum)fr.RuleId;
            newItem.RuleOperator = (ViewRuleOperatorEnum)fr.Operator;
            newItem.CustomFieldId = fr.CustomFieldId;
            // The custom field is found by id in the full ordered list; the CustomField branch of
            // the value switch below reads this object's type, so for such rules the id must match
            // an existing field.
            if (fr.CustomFieldId != null)
                newItem.CustomField =
                    customFieldService.GetAllByOrder().FirstOrDefault(fd => fd.Id == fr.CustomFieldId.Value);
            newItem.CustomFormFieldId = fr.CustomFormFieldId;
            if (fr.CustomFormFieldId != null)
                newItem.CustomFormField = customFormService.GetCustomFormField(fr.CustomFormFieldId.Value);
            newItem.SlaId = fr.SlaId;
            if (fr.SlaId != null)
                newItem.Sla = slaService.Get(fr.SlaId.Value);
            newItem.PriorityId = fr.PriorityId;
            newItem.CategoryId = fr.CategoryId;
            newItem.PortalId = fr.PortalId;
            newItem.ViewRuleValues = new List<ViewRuleValue>();
            // A missing Values list is replaced with an empty one on the incoming model, so every
            // loop below runs zero times and the rule gets no values.
            if (fr.Values == null)
            {
                fr.Values = new List<string>();
            }
            switch ((ViewRuleFieldEnum)fr.RuleId)
            {

                // Operator values are either the CURRENT_USER marker name or an integer id. A
                // non-numeric value sets error but the loop goes on, so later valid ids are still
                // added.
                case ViewRuleFieldEnum.TicketOperator:
                    foreach (var value in fr.Values)
                    {
                        if (value == TicketConditionSpecialValueEnum.CURRENT_USER.ToString())
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueSpecial = TicketConditionSpecialValueEnum.CURRENT_USER,
                                RuleValueInt = null
                            });
                        }
                        else
                        {
                            var iValue = 0;
                            if (int.TryParse(value, out iValue))
                            {
                                newItem.ViewRuleValues.Add(new ViewRuleValue()
                                {
                                    RuleValueString = null,
                                    RuleValueInt = iValue
                                });
                            }
                            else
                            {
                                error = true;
                            }
                        }
                    }
                    break;

                // For these fields the EMPTY_VALUE marker name becomes a special value; every
                // other string, including numbers, is kept as text in RuleValueString without
                // parsing.
                case ViewRuleFieldEnum.OperatorGroup:
                case ViewRuleFieldEnum.Department:
                case ViewRuleFieldEnum.TicketService:
                case ViewRuleFieldEnum.InventoryConfigurationItem:
                case ViewRuleFieldEnum.Customer:
                    foreach (var value in fr.Values)
                    {
                        if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueSpecial = TicketConditionSpecialValueEnum.EMPTY_VALUE,
                                RuleValueInt = null
                            });
                        }
                        else if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueSpecial = TicketConditionSpecialValueEnum.EMPTY_VALUE,
                                RuleValueInt = null
                            });
                        }
                        else
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueString = value,
                            });
                        }
                    }
                    break;
                case ViewRuleFieldEnum.CreatedDate:
                case ViewRuleFieldEnum.LastActivityDate:
                case ViewRuleFieldEnum.ClosedDate:
                    // Blank strings are skipped. The first unparseable date sets error, and the
                    // break leaves only the foreach, so the values after it are ignored.
                    foreach (var vl in fr.Values.Where(vl => !string.IsNullOrEmpty(vl)))
                    {
                        var dValue = DateTime.MinValue;
                        if (DateTime.TryParse(vl, out dValue))
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueDateTime = dValue
                            });
                        }
                        else //error
                        {
                            error = true;
                            break;
                        }
                    }

                    break;
                case ViewRuleFieldEnum.CustomField:
                    // Values are parsed by the custom field's type, loaded above from
                    // CustomFieldId.
                    switch (newItem.CustomField.CustomFieldType)
                    {
                        case CustomFieldTypeEnum.DropDown:
                        case CustomFieldTypeEnum.CheckBoxList:
                        case CustomFieldTypeEnum.OptinList:
                            // List-type custom fields hold option ids: the EMPTY_VALUE marker name
                            // becomes a special value and anything else must parse as an int.
                            foreach (var value in fr.Values)
                            {
                                if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueSpecial = TicketConditionSpecialValueEnum.EMPTY_VALUE,
                                        RuleValueInt = null
                                    });
                                }
                                else
                                {
                                    var iCfValue = 0;
                                    if (int.TryParse(value, out iCfValue))
                                    {
                                        newItem.ViewRuleValues.Add(new ViewRuleValue()
                                        {
                                            RuleValueInt = iCfValue
                                        });
                                    }
                                    else //error
                                    {
                                        error = true;
                                        // This break exits only the foreach; the break after the
                                        // loop then leaves the type switch.
                                        break;
                                    }
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.Numeric:
                            foreach (var value in fr.Values)
                            {
                                // Numbers are parsed as double using the current culture, matching
                                // how they were rendered in CreateViewRuleModel.
                                var dcfValue = 0.0;
                                if (double.TryParse(value, out dcfValue))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueDecimal = dcfValue
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.DateTime:
                            foreach (var value in fr.Values)
                            {
                                var d = DateTime.MinValue;
                                if (DateTime.TryParse(value, out d))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueDateTime = d
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.Time:
                            foreach (var value in fr.Values)
                            {
                                // Durations are stored as whole seconds; Convert.ToInt64 rounds to
                                // the nearest integer with ties going to the even one, so 90.5
                                // seconds is stored as 90.
                                if (DateTimeUtils.TryParseDuration(value, out var span))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueLong = Convert.ToInt64(span.TotalSeconds)
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;

                        case CustomFieldTypeEnum.CheckBox:
                            foreach (var value in fr.Values)
                            {
                                var b = false;
                                // bool.TryParse accepts "true" or "false" in any letter case, such
                                // as the "True" written by CreateViewRuleModel, but not "1" or
                                // "0".
                                if (bool.TryParse(value, out b))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueBoolean = b
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        // Text-like types keep the raw string, passed through Truncate(256) before
                        // it is stored.
                        default:
                            foreach (var value in fr.Values)
                            {
                                newItem.ViewRuleValues.Add(new ViewRuleValue()
                                {
                                    RuleValueString = value.Truncate(256)
                                });
                            }
                            break;
                    }

                    break;
                case ViewRuleFieldEnum.CustomFormField:
                    // Mirrors the custom field branch above, with the type taken from the form
                    // field loaded from CustomFormFieldId.
                    switch (newItem.CustomFormField.Type)
                    {
                        case CustomFieldTypeEnum.DropDown:
                        case CustomFieldTypeEnum.CheckBoxList:
                        case CustomFieldTypeEnum.OptinList:
                            foreach (var value in fr.Values)
                            {
                                if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueSpecial = TicketConditionSpecialValueEnum.EMPTY_VALUE,
                                        RuleValueInt = null
                                    });
                                }
                                else
                                {
                                    var iCfValue = 0;
                                    if (int.TryParse(value, out iCfValue))
                                    {
                                        newItem.ViewRuleValues.Add(new ViewRuleValue()
                                        {
                                            RuleValueInt = iCfValue
                                        });
                                    }
                                    else //error
                                    {
                                        error = true;
                                        break;
                                    }
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.Numeric:
                            foreach (var value in fr.Values)
                            {
                                var dcfValue = 0.0;
                                if (double.TryParse(value, out dcfValue))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueDecimal = dcfValue
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.Time:
                            foreach (var value in fr.Values)
                            {
                                if (DateTimeUtils.TryParseDuration(value, out var span))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueLong = Convert.ToInt64(span.TotalSeconds)
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.DateTime:
                            foreach (var value in fr.Values)
                            {
                                var d = DateTime.MinValue;
                                if (DateTime.TryParse(value, out d))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueDateTime = d
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        case CustomFieldTypeEnum.CheckBox:
                            foreach (var value in fr.Values)
                            {
                                var b = false;
                                if (bool.TryParse(value, out b))
                                {
                                    newItem.ViewRuleValues.Add(new ViewRuleValue()
                                    {
                                        RuleValueBoolean = b
                                    });
                                }
                                else //error
                                {
                                    error = true;
                                    break;
                                }
                            }

                            break;
                        default:
                            foreach (var value in fr.Values)
                            {
                                newItem.ViewRuleValues.Add(new ViewRuleValue()
                                {
                                    RuleValueString = value.Truncate(256)
                                });
                            }
                            break;
                    }

                    break;

                // Ticket types accept only integer strings here; any other value, marker names
                // included, sets error and stops the loop.
                case ViewRuleFieldEnum.TicketType:
                    foreach (var value in fr.Values)
                    {
                        var iValue = 0;
                        if (int.TryParse(value, out iValue))
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueInt = iValue
                            });
                        }
                        else //error
                        {
                            error = true;
                            break;
                        }
                    }
                    break;

                // Other fields are treated as integer ids: the EMPTY_VALUE marker name becomes a
                // special value, a null string becomes a value with no int, and anything else must
                // parse as an int.
                default:
                    //int
                    foreach (var value in fr.Values)
                    {
                        if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueSpecial = TicketConditionSpecialValueEnum.EMPTY_VALUE,
                                RuleValueInt = null
                            });
                        }
                        else if (value == TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString())
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueSpecial = TicketConditionSpecialValueEnum.EMPTY_VALUE,
                                RuleValueInt = null
                            });
                        }
                        else if (value == null)
                        {
                            newItem.ViewRuleValues.Add(new ViewRuleValue()
                            {
                                RuleValueInt = null
                            });
                        }
                        else
                        {
                            var iValue = 0;
                            if (int.TryParse(value, out iValue))
                            {
                                newItem.ViewRuleValues.Add(new ViewRuleValue()
                                {
                                    RuleValueInt = iValue
                                });
                            }
                            else
                            {
                                // A non-numeric value sets error without leaving the loop, so the
                                // values after it are still converted.
                                error = true;
                            }
                        }
                    }

                    break;
            }



            // The rule comes back with whatever values were parsed; callers decide whether to use
            // it by checking error.
            return newItem;
        }
    }
}
