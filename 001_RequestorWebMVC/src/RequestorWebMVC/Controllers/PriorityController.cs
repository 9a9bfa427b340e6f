/*
 * Manages priority definitions: listing and reordering them, creating, editing and deleting them,
 * and answering the JSON lookups used by the condition editor. A priority holds ordered lists of
 * values, urgencies and impacts, a matrix that maps each urgency and impact pair to a value, and a
 * set of AND/OR conditions. Posted list positions become the entities' Index properties, and the
 * matrix is matched against those indexes. Edits reuse existing rows by Id, reassign Index from
 * the posted order, and then rebuild the matrix. Conditions travel as filter rows split into
 * conjunction and disjunction lists, and are flattened into indexed database conditions and
 * converted back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Priorities;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The custom authorize attribute is given the Administrator role for every action in this
    /// controller.
    /// </summary>
    [RequestorWebMVC.Models.Attributes.ExtendedAuthorize(Roles = "Administrator")]
    public class PriorityController : Controller
    {
        private IUnitOfWork _unitOfWork;
        private IPriorityService _priorityService;

        public PriorityController(IUnitOfWork unitOfWork, IPriorityService priorityService)
        {
            _unitOfWork = unitOfWork;
            _priorityService = priorityService;
        }

        public ActionResult Index()
        {
            // Each priority is paired with its conditions, converted back into the editor's
            // conjunction and disjunction rows.
            var model = new PriorityListModel()
            {
                Priorities = _priorityService.GetAll().Select(x => new PriorityListModel.PriorityAndConditionModel()
                {
                    Priority = x,
                    PriorityConditions = ConvertConditionsFromDbModel(x.PriorityConditions.ToList())
                }).ToList()
            };
            return View(model);
        }

        [HttpPost]
        public JsonResult SortPriorities(List<int> sortedIds)
        {
            // The posted ids are passed to the service unchanged, and the response reports success
            // without checking the outcome.
            _priorityService.SortPriorities(sortedIds);
            return Json(new { Success = true });
        }

        public ActionResult New()
        {
            var model = new PriorityModel();
            return View(model);
        }

        [HttpPost]
        public ActionResult New(PriorityModel model)
        {
            if (ModelState.IsValid)
            {
                // The position of each posted value, urgency and impact becomes its Index. The
                // matrix cells refer to these positions, so the lists must be built before the
                // matrix.
                Priority priority = new Priority()
                {
                    Name = model.Name,
                    Description = model.Description,
                    Disabled = model.Disabled,
                    PriorityType = model.PriorityType,
                    PriorityConditions = GetConditions(model.Conditions),
                    PriorityValues = model.PriorityValues.Select((x, index) => new PriorityValue() { Name = x.Name, Description = x.Description, Color = x.Color, Index = index++ }).ToList(),
                    PriorityUrgencies = model.PriorityUrgencies.Select((x, index) => new PriorityUrgency() { Name = x.Name, Description = x.Description, Index = index++ }).ToList(),
                    PriorityImpacts = model.PriorityImpacts.Select((x, index) => new PriorityImpact() { Name = x.Name, Description = x.Description, Index = index++ }).ToList(),
                    PriorityMatrixRecords = new Collection<PriorityMatrixRecord>()
                };
                // This runs after the three lists exist, because the matrix lookups search those
                // lists by Index.
                GetPriorityMatrixRecordsFromModel(priority, model.PriorityMatrix);
                _priorityService.Insert(priority);
                SharedStuff.ShowMessage(this, ControllerResources.PriorityController.NewPriorityWasCreated, MessageType.Success);
                return RedirectToAction("Index");
            }
            return View(model);
        }

        /// <summary>
        /// Walks the grid row by row, with impacts on y and urgencies on x, and expects exactly one
        /// posted cell for every pair. Single throws if a cell is missing or repeated. For example,
        /// 3 impacts and 2 urgencies need 6 cells. A cell whose value index is -1 produces no
        /// record.
        /// </summary>
        private void GetPriorityMatrixRecordsFromModel(Priority priority, List<PriorityMatrixModel> priorityMatrixModel)
        {
            for (int y = 0; y < priority.PriorityImpacts.Count; y++)
            {
                for (int x = 0; x < priority.PriorityUrgencies.Count; x++)
                {
                    // The UrgencyIndex, ImpactIndex and PriorityValueIndex values are positions in
                    // the posted lists, and they are resolved through the Index properties
                    // assigned from those positions.
                    var priorityValueIndex = priorityMatrixModel.Single(a => a.UrgencyIndex == x && a.ImpactIndex == y).PriorityValueIndex;
                    // -1 marks an empty cell, as produced by the Edit GET action.
                    if (priorityValueIndex != -1)
                    {
                        PriorityUrgency priorityUrgency = priority.PriorityUrgencies.Single(a => a.Index == x);
                        PriorityImpact priorityImpact = priority.PriorityImpacts.Single(a => a.Index == y);
                        PriorityValue priorityValue = priority.PriorityValues.Single(a => a.Index == priorityValueIndex);
                        PriorityMatrixRecord record = new PriorityMatrixRecord { PriorityUrgency = priorityUrgency, PriorityImpact = priorityImpact, PriorityValue = priorityValue };
                        priority.PriorityMatrixRecords.Add(record);
                    }                  
                }
            }
        }

        /// <summary>
        /// Rebuilds the editor model with the lists sorted by Index. Their positions then match the
        /// matrix indexes written below.
        /// </summary>
        public ActionResult Edit(int id)
        {
            Priority priority = _priorityService.Get(id);
            PriorityModel model = new PriorityModel()
            {
                Name = priority.Name,
                Description = priority.Description,
                PriorityType = priority.PriorityType,
                Disabled = priority.Disabled,
                Conditions = ConvertConditionsFromDbModel(priority.PriorityConditions.ToList()),
                PriorityValues = priority.PriorityValues.OrderBy(x => x.Index).Select(x => new PriorityValueModel() { Id = x.Id, Name = x.Name, Description = x.Description, Color = x.Color }).ToList(),
                PriorityUrgencies = priority.PriorityUrgencies.OrderBy(x => x.Index).Select(x => new PriorityUrgencyModel() { Id = x.Id, Name = x.Name, Description = x.Description }).ToList(),
                PriorityImpacts = priority.PriorityImpacts.OrderBy(x => x.Index).Select(x => new PriorityImpactModel() { Id = x.Id, Name = x.Name, Description = x.Description }).ToList(),
                PriorityMatrix = new List<PriorityMatrixModel>()
            };
            // A cell is emitted for every impact and urgency pair, in the same y-then-x order that
            // the posted matrix is read. A cell without a stored record gets -1.
            for (int y = 0; y < priority.PriorityImpacts.Count; y++)
            {
                for (int x = 0; x < priority.PriorityUrgencies.Count; x++)
                {
                    // SingleOrDefault throws if two records share the same urgency and impact
                    // indexes.
                    var priorityMatrixRecord = priority.PriorityMatrixRecords.SingleOrDefault(a => a.PriorityUrgency.Index == x && a.PriorityImpact.Index == y);
                    model.PriorityMatrix.Add(new PriorityMatrixModel()
                    {
                        UrgencyIndex = x,
                        ImpactIndex = y,
                        PriorityValueIndex = priorityMatrixRecord != null ? priorityMatrixRecord.PriorityValue.Index : -1
                    });
                }
            }
            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(int id, PriorityModel model)
        {
            if (ModelState.IsValid)
            {
                // The priority is loaded again, and the posted fields are copied onto it rather
                // than building a new entity.
                Priority priority = _priorityService.Get(id);
                priority.Name = model.Name;
                priority.Description = model.Description;
                priority.PriorityType = model.PriorityType;
                priority.Disabled = model.Disabled;
                priority.PriorityConditions.Clear();
                priority.PriorityConditions = GetConditions(model.Conditions);

                // These three calls reassign Index from the posted order, so they must run before
                // the matrix is rebuilt. The rebuild looks up urgencies, impacts and values by the
                // new indexes.
                UpdatePriorityValues(priority, model);
                UpdatePriorityUrgencies(priority, model);
                UpdatePriorityImpacts(priority, model);

                // The stored matrix records are removed first, and then the whole matrix is
                // recreated from the posted grid.
                _priorityService.RemovePriorityMatrixRecords(priority);
                GetPriorityMatrixRecordsFromModel(priority, model.PriorityMatrix);

                _priorityService.Update(priority);
                SharedStuff.ShowMessage(this, ControllerResources.PriorityController.PrioritySaved, MessageType.Success);
                // After a successful save the browser is sent back to the same edit page.
                return RedirectToAction("Edit", new { id = id });
            }
            return View(model);
        }

        /// <summary>
        /// Posted entries with an Id update the matching existing value, entries without one are
        /// added, and existing values missing from the post are removed. Example: existing ids 5, 7
        /// and 9 with a posted order of [9, new, 5]. Id 7 is removed, 9 gets Index 0, the new value
        /// gets 1 and 5 gets 2.
        /// </summary>
        private void UpdatePriorityValues(Priority priority, PriorityModel model)
        {
            //remova as prioridades que não vieram no model
            foreach (int pvId in priority.PriorityValues.Select(x => x.Id).Except(model.PriorityValues.Where(x => x.Id.HasValue).Select(x => x.Id.Value)).ToList())
            {
                // ToList on the id query above fixes the set of ids first, so this loop does not
                // enumerate the collection that it removes from.
                var pv = priority.PriorityValues.Single(x => x.Id == pvId);
                priority.PriorityValues.Remove(pv);
                _priorityService.RemovePriorityValue(pv);
            }           

            //adicione/atualize
            int index = 0;
            foreach (PriorityValueModel pvm in model.PriorityValues)
            {
                // A posted Id that does not belong to this priority makes Single throw.
                PriorityValue pv = pvm.Id.HasValue ? priority.PriorityValues.Single(x => x.Id == pvm.Id) : new PriorityValue();
                pv.Name = pvm.Name;
                pv.Description = pvm.Description;
                pv.Color = pvm.Color;
                pv.Index = index;
                if (pvm.Id == null)
                    priority.PriorityValues.Add(pv);
                index++;
            }
        }

        /// <summary>
        /// Follows the same remove, then update or add, steps as UpdatePriorityValues, with Index
        /// taken from the posted order.
        /// </summary>
        private void UpdatePriorityUrgencies(Priority priority, PriorityModel model)
        {
            //remova as urgências que não vieram no model
            foreach (int puId in priority.PriorityUrgencies.Select(x => x.Id).Except(model.PriorityUrgencies.Where(x => x.Id.HasValue).Select(x => x.Id.Value)).ToList())
            {
                var pu = priority.PriorityUrgencies.Single(x => x.Id == puId);
                priority.PriorityUrgencies.Remove(pu);
                _priorityService.RemovePriorityUrgency(pu);
            }

            //adicione/atualize
            int index = 0;
            foreach (PriorityUrgencyModel pum in model.PriorityUrgencies)
            {
                PriorityUrgency pu = pum.Id.HasValue ? priority.PriorityUrgencies.Single(x => x.Id == pum.Id) : new PriorityUrgency();
                pu.Name = pum.Name;
                pu.Description = pum.Description;
                pu.Index = index;
                if (pum.Id == null)
                    priority.PriorityUrgencies.Add(pu);
                index++;
            }
        }

        /// <summary>
        /// Follows the same remove, then update or add, steps as UpdatePriorityValues, with Index
        /// taken from the posted order.
        /// </summary>
        private void UpdatePriorityImpacts(Priority priority, PriorityModel model)
        {
            //remova os impactos que não vieram no model
            foreach (int piId in priority.PriorityImpacts.Select(x => x.Id).Except(model.PriorityImpacts.Where(x => x.Id.HasValue).Select(x => x.Id.Value)).ToList())
            {
                var pi = priority.PriorityImpacts.Single(x => x.Id == piId);
                priority.PriorityImpacts.Remove(pi);
                _priorityService.RemovePriorityImpact(pi);
            }

            //adicione/atualize
            int index = 0;
            foreach (PriorityImpactModel pim in model.PriorityImpacts)
            {
                PriorityImpact pi = pim.Id.HasValue ? priority.PriorityImpacts.Single(x => x.Id == pim.Id) : new PriorityImpact();
                pi.Name = pim.Name;
                pi.Description = pim.Description;
                pi.Index = index;
                if (pim.Id == null)
                    priority.PriorityImpacts.Add(pi);
                index++;
            }
        }

        [HttpPost]
        public JsonResult PriorityConditionsAndGetReadableHtml(PriorityModel model)
        {
            // The readable HTML comes from the bound conditions model itself. Nothing here saves
            // the conditions.
            return Json(model.Conditions.ConditionsReadableHtml);
        }

        public JsonResult GetConditionsFieldValues()
        {
            // The data source lookups allow GET, which the JSON helper otherwise refuses.
            return Json(PriorityDataSource.GetFieldValues(), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetConditionsOperatorValues(int RuleId)
        {
            return Json(PriorityDataSource.GetFieldOperatorValues(RuleId), JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetConditionsEnumeratorOrDataType(int RuleId)
        {
            // RuleId is cast straight to the field enum, so the caller must send a numeric enum
            // value.
            return Json(PriorityDataSource.GetFieldValuesById((PriorityConditionFieldEnum)RuleId), JsonRequestBehavior.AllowGet);
        }

        //changes the frontend filter model to database conditions
        public List<PriorityCondition> GetConditions(PriorityConditionsModel model)
        {
            //FILTER ROW TO PRIORITY CONDITION
            List<PriorityCondition> conditions = new List<PriorityCondition>();
            // One counter is shared by both lists, so indexes are unique across them. For example,
            // two AND rows get 0 and 1, then the OR rows continue at 2. A rejected row still uses
            // up its number, so the stored indexes can have gaps.
            int i = 0;

            // Either list may be null, and a null list adds no conditions.
            if (model.Conjunction != null)
            {
                foreach (var fr in model.Conjunction)
                {
                    var newCond = GetPriorityConditionFromFilterRow(fr, i++, true);
                    if (newCond != null)
                        conditions.Add(newCond);
                }
            }
            if (model.Disjunction != null)
            {
                foreach (var fr in model.Disjunction)
                {
                    var newCond = GetPriorityConditionFromFilterRow(fr, i++, false);
                    if (newCond != null)
                        conditions.Add(newCond);
                }
            }

            return conditions;
        }

        //changes the frontend filter model to the database model
        private PriorityCondition GetPriorityConditionFromFilterRow(PriorityFilterRow fr, int index, bool IsAND)
        {
            PriorityCondition condition = new PriorityCondition();
            condition.IsAND = IsAND;
            condition.Index = index;

            // The field and the operator are cast from the row's numbers without checking the
            // range.
            condition.ConditionField = (PriorityConditionFieldEnum)Convert.ToInt32(fr.FilterColumn);
            condition.ConditionOperator = (PriorityConditionOperatorEnum)fr.FilterOperator;

            condition.IntValue = null;
            condition.SpecialValue = null;

            // A value that exactly matches a special enum name is tried before any number.
            if (IsSpecialValue(fr.FilterStringValue, out TicketConditionSpecialValueEnum specialValue))
            {
                condition.SpecialValue = specialValue;
            }
            else
            {
                // A null value leaves both IntValue and SpecialValue null and still yields a
                // condition.
                if (fr.FilterStringValue != null)
                {
                    if (int.TryParse(fr.FilterStringValue, out int intValue))
                    {
                        condition.IntValue = intValue;
                    }
                    else
                    {
                        // A value that is neither a special name nor an integer returns null, and
                        // GetConditions drops it.
                        return null;
                    }
                }
            }

            return condition;
        }

        /// <summary>
        /// Compares each enum name with the value, case-sensitively. The out value defaults to
        /// CURRENT_USER when nothing matches, so callers must check the return value.
        /// </summary>
        private bool IsSpecialValue(string value, out TicketConditionSpecialValueEnum e)
        {
            e = TicketConditionSpecialValueEnum.CURRENT_USER;

            foreach (TicketConditionSpecialValueEnum se in Enum.GetValues(typeof(TicketConditionSpecialValueEnum)))
            {
                if (se.ToString() == value)
                {
                    e = se;
                    return true;
                }
            }

            return false;
        }

        //changes the database condition to the frontend filter model
        private PriorityConditionsModel ConvertConditionsFromDbModel(List<PriorityCondition> conditions)
        {
            PriorityConditionsModel result = new PriorityConditionsModel();
            result.Conjunction = new List<PriorityFilterRow>();
            result.Disjunction = new List<PriorityFilterRow>();

            // AND rows and OR rows are numbered separately, each starting from 0, which suits the
            // editor's two lists. The stored shared index is not carried over.
            int IndexAND = 0;
            int IndexOR = 0;

            // The conditions are handled in the order given, and they are not sorted by their
            // stored Index.
            foreach (PriorityCondition ticketCondition in conditions)
            {
                var conditionRow = new PriorityFilterRow();
                conditionRow.FilterColumn = (int)ticketCondition.ConditionField;
                conditionRow.FilterOperator = (int)ticketCondition.ConditionOperator;

                if (ticketCondition.SpecialValue != null)
                {
                    // A special value is written back as its enum name, which IsSpecialValue
                    // recognises on the next post.
                    conditionRow.FilterStringValue = ticketCondition.SpecialValue.Value.ToString();
                }
                else
                {
                    conditionRow.FilterStringValue = ticketCondition.IntValue != null ? ticketCondition.IntValue.Value.ToString() : null;
                }

                if (ticketCondition.IsAND)
                {
                    conditionRow.RowType = "Conjunction";
                    conditionRow.index = IndexAND++;
                    result.Conjunction.Add(conditionRow);
                }
                else
                {
                    conditionRow.RowType = "Disjunction";
                    conditionRow.index = IndexOR++;
                    result.Disjunction.Add(conditionRow);
                }
            }

            return result;
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            // Delete accepts only POST and redirects to the list once the service call returns.
            _priorityService.Delete(id);
            SharedStuff.ShowMessage(this, ControllerResources.PriorityController.PriorityDeleted, MessageType.Success);
            return RedirectToAction("Index");
        }
    }
}
