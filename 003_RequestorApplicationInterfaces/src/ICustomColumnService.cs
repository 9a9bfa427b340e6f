/*
 * Declares reading and saving a user's custom columns, split by an isOperator flag, and restoring
 * defaults by user key alone.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface ICustomColumnService
    {
        List<CustomColumn> GetColumns(string userProviderKey, bool isOperator);
        void SaveColumns(string userProviderKey, List<CustomColumn> columns, bool isOperator);
        void RestoreDefaults(string userProviderKey);
    }
}
