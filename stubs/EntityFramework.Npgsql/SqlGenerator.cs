// Placeholder: the query SQL generator (PostgreSQL text of a query command tree) is being written.
using System;
using System.Data.Entity.Core.Common.CommandTrees;

namespace EntityFramework.Npgsql
{
    internal static class SqlGenerator
    {
        /// <summary>PostgreSQL text of a query tree; the tree's parameters are referenced as @name.</summary>
        internal static string GenerateQuery(DbQueryCommandTree tree)
        {
            throw new NotImplementedException();
        }
    }
}
