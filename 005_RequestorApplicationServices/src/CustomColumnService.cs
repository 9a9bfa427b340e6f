/*
 * Stores and returns each user's layout of grid columns, each column placed by a row and column
 * index. GetColumns reads the user's saved columns, hides operator-only kinds from non-operators,
 * and falls back to a built-in default layout when nothing remains. SaveColumns replaces the
 * user's whole saved set, and RestoreDefaults deletes it so that the next GetColumns returns the
 * defaults. No method here calls SaveChanges; the class only issues deletes and inserts through
 * the repository.
 */
using Models = Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Interfaces;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class CustomColumnService : ICustomColumnService
    {
        private ICustomColumnRepository _customColumnRepository;
        private ISlaRepository _slaRepository;
        private IPriorityRepository _priorityRepository;
        /// <summary>
        /// Column kinds hidden from non-operators. GetColumns makes an exception for
        /// CustomFormField and Sla columns whose linked form or SLA is open to everyone, but
        /// Facebook columns get no such exception.
        /// </summary>
        private readonly List<ColumnFieldEnum> COLUMNS_FOR_OPERATOR_ONLY = new List<ColumnFieldEnum>() 
        { 
            ColumnFieldEnum.CustomFormField, 
            ColumnFieldEnum.Sla,
            ColumnFieldEnum.Facebook
        };

        public CustomColumnService(ICustomColumnRepository customColumnRepository, ISlaRepository slaRepository, IPriorityRepository priorityRepository)
        {
            _customColumnRepository = customColumnRepository;
            _slaRepository = slaRepository;
            _priorityRepository = priorityRepository;
        }

        public List<Models.CustomColumn> GetColumns(string userProviderKey, bool isOperator)
        {
            // For non-operators, an operator-only type still passes when its custom form or SLA is
            // not operator-only; a CustomFormField column with no form field is dropped.
            var items = _customColumnRepository.Query()
                .Where(x => x.UserProviderKey == userProviderKey && (isOperator || !COLUMNS_FOR_OPERATOR_ONLY.Contains(x.ColumnFieldType) || 
                (x.ColumnFieldType == ColumnFieldEnum.CustomFormField && x.CustomFormField != null && !x.CustomFormField.CustomForm.OperatorsOnly) || 
                (x.ColumnFieldType == ColumnFieldEnum.Sla && !x.Sla.OperatorsOnly)))
                .OrderBy(x => x.RowIndex).ThenBy(x => x.ColumnIndex).ToList();

            // An empty result, whether nothing was saved or everything was filtered out, yields
            // the default layout. The defaults are built on each call and are not stored.
            if (items.Count <= 0) return GetDefaultColumns(isOperator);
            return items;
        }

        /// <summary>
        /// Builds six fixed columns in a two-row grid; for example, ID and Subject share column 0
        /// in rows 0 and 1. It then adds an SLA column at row 0, column 4 and a Priority column at
        /// row 1, column 3, each only when a matching record exists.
        /// </summary>
        private List<Models.CustomColumn> GetDefaultColumns(bool isOperator)
        {
            var list = new List<Models.CustomColumn>()
            {
                new Models.CustomColumn
                {
                    ColumnFieldType = ColumnFieldEnum.ID,
                    RowIndex = 0,
                    ColumnIndex = 0
                },
                new Models.CustomColumn
                {
                    ColumnFieldType = ColumnFieldEnum.Subject,
                    RowIndex = 1,
                    ColumnIndex = 0
                },
                new Models.CustomColumn
                {
                    ColumnFieldType = ColumnFieldEnum.LastActivityDate,
                    RowIndex = 0,
                    ColumnIndex = 1
                },
                new Models.CustomColumn
                {
                    ColumnFieldType = ColumnFieldEnum.Department,
                    RowIndex = 0,
                    ColumnIndex = 2
                },
                new Models.CustomColumn
                {
                    ColumnFieldType = ColumnFieldEnum.Operator,
                    RowIndex = 1,
                    ColumnIndex = 2
                },
                new Models.CustomColumn
                {
                    ColumnFieldType = ColumnFieldEnum.TicketSummaryState,
                    RowIndex = 0,
                    ColumnIndex = 3
                }
            };

            // Operators get the first SLA of any state, even a disabled or operator-only one.
            // Others get the first enabled SLA that is not restricted to operators. No OrderBy is
            // applied, so "first" follows the repository query's order.
            var sla = _slaRepository.Query().FirstOrDefault(x => (!x.Disabled && !x.OperatorsOnly) || isOperator);
            if (sla != null) list.Add(new Models.CustomColumn { ColumnFieldType = ColumnFieldEnum.Sla, Sla = sla, SlaId = sla.Id, RowIndex = 0, ColumnIndex = 4 });

            // Picks the first enabled priority, whether or not the caller is an operator.
            var priority = _priorityRepository.Query().FirstOrDefault(x => !x.Disabled);
            if (priority != null) list.Add(new Models.CustomColumn { ColumnFieldType = ColumnFieldEnum.Priority, Priority = priority, PriorityId = priority.Id, RowIndex = 1, ColumnIndex = 3 });

            return list;
        }

        /// <summary>
        /// Replaces rather than merges: all of the user's existing rows are deleted, then each
        /// given column is stamped with the user key and inserted. isOperator is not read, so
        /// operator-only columns are stored as given and are filtered later by GetColumns.
        /// </summary>
        public void SaveColumns(string userProviderKey, List<Models.CustomColumn> columns, bool isOperator)
        {
            foreach (var item in _customColumnRepository.Query().Where(x => x.UserProviderKey == userProviderKey))
            {
                _customColumnRepository.Delete(item);
            }

            foreach (var column in columns)
            {
                column.UserProviderKey = userProviderKey;
                _customColumnRepository.Insert(column);
            }
        }

        /// <summary>
        /// Deleting the saved rows is enough to restore the defaults, because GetColumns builds
        /// them whenever the user has no visible rows.
        /// </summary>
        public void RestoreDefaults(string userProviderKey)
        {
            foreach (var item in _customColumnRepository.Query().Where(x => x.UserProviderKey == userProviderKey))
            {
                _customColumnRepository.Delete(item);
            }
        }
    }
}
