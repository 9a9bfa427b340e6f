// Stand-in for Z.EntityFramework.Plus.EF6: the batch Delete() and Update() on EF6 queries.
// Each call runs one SQL statement on the query's own context straight away (no entities are
// loaded or tracked, SaveChanges is not needed) and returns the number of rows affected.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Z.EntityFramework.Plus
{
    public static class BatchExtensions
    {
        /// <summary>
        /// Deletes every row the query selects (its Where and Take included) in one statement.
        /// </summary>
        public static int Delete<T>(this IQueryable<T> query) where T : class
        {
            ObjectQuery<T> objectQuery = QueryHelper.GetObjectQuery(query);
            TableMapping table = TableMapping.For(objectQuery.Context, typeof(T));
            List<DbParameter> parameters = new List<DbParameter>();
            string sql = "DELETE A FROM " + table.QuotedName + " AS A INNER JOIN " + QueryHelper.GetKeysSql(query, objectQuery, table, parameters, "B") + " ON " + table.KeyJoin("A", "B");
            return objectQuery.Context.ExecuteStoreCommand(sql, parameters.ToArray());
        }

        /// <summary>
        /// Sets, on every row the query selects, the members assigned in updateFactory
        /// (for example u => new Ticket { PortalItemId = null }) in one statement. The assigned
        /// values are evaluated once, before the statement runs.
        /// </summary>
        public static int Update<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
        {
            MemberInitExpression init = updateFactory.Body as MemberInitExpression;
            if (init == null)
            {
                throw new ArgumentException("The update expression must be an object initializer, e.g. x => new T { Member = value }.", "updateFactory");
            }

            ObjectQuery<T> objectQuery = QueryHelper.GetObjectQuery(query);
            TableMapping table = TableMapping.For(objectQuery.Context, typeof(T));
            List<DbParameter> parameters = new List<DbParameter>();
            string keysSql = QueryHelper.GetKeysSql(query, objectQuery, table, parameters, "B");

            List<string> assignments = new List<string>();
            foreach (MemberAssignment binding in init.Bindings.OfType<MemberAssignment>())
            {
                if (ParameterFinder.Uses(binding.Expression, updateFactory.Parameters[0]))
                {
                    throw new NotSupportedException("Update values that read the updated row are not supported: " + binding.Member.Name);
                }
                object value = Expression.Lambda(binding.Expression).Compile().DynamicInvoke();
                string name = "zzz_BatchUpdate_" + assignments.Count;
                parameters.Add(QueryHelper.CreateParameter(objectQuery.Context, name, value));
                assignments.Add("A." + TableMapping.Quote(table.ColumnOf(binding.Member.Name)) + " = @" + name);
            }

            string sql = "UPDATE A SET " + string.Join(", ", assignments) + " FROM " + table.QuotedName + " AS A INNER JOIN " + keysSql + " ON " + table.KeyJoin("A", "B");
            return objectQuery.Context.ExecuteStoreCommand(sql, parameters.ToArray());
        }

        private class ParameterFinder : ExpressionVisitor
        {
            private ParameterExpression parameter;
            private bool found;

            public static bool Uses(Expression expression, ParameterExpression parameter)
            {
                ParameterFinder finder = new ParameterFinder { parameter = parameter };
                finder.Visit(expression);
                return finder.found;
            }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                if (node == parameter) found = true;
                return node;
            }
        }
    }

    internal static class QueryHelper
    {
        /// <summary>
        /// The ObjectQuery behind a DbSet/DbQuery (or an ObjectQuery itself).
        /// </summary>
        public static ObjectQuery<T> GetObjectQuery<T>(IQueryable<T> query)
        {
            ObjectQuery<T> objectQuery = query as ObjectQuery<T>;
            if (objectQuery != null)
            {
                return objectQuery;
            }

            // DbQuery<T> keeps its ObjectQuery in the internal InternalQuery.
            var internalQueryProperty = query.GetType().GetProperty("InternalQuery", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object internalQuery = internalQueryProperty == null ? null : internalQueryProperty.GetValue(query, null);
            if (internalQuery != null)
            {
                var objectQueryProperty = internalQuery.GetType().GetProperty("ObjectQuery", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                objectQuery = objectQueryProperty == null ? null : objectQueryProperty.GetValue(internalQuery, null) as ObjectQuery<T>;
            }
            if (objectQuery == null)
            {
                throw new NotSupportedException("Batch operations need a query of an Entity Framework DbSet.");
            }
            return objectQuery;
        }

        /// <summary>
        /// The rows the query selects as a derived table named alias that holds their key columns
        /// under the key's column names. A single key is selected alone (one column, named here),
        /// which holds for any inheritance mapping; a composite key is read from the entity query,
        /// whose columns EF6 names after the store columns.
        /// </summary>
        public static string GetKeysSql<T>(IQueryable<T> query, ObjectQuery<T> objectQuery, TableMapping table, List<DbParameter> parameters, string alias) where T : class
        {
            if (table.KeyProperties.Count == 1)
            {
                ParameterExpression x = Expression.Parameter(typeof(T), "x");
                MemberExpression key = Expression.Property(x, table.KeyProperties[0]);
                MethodInfo select = typeof(QueryHelper).GetMethod("SelectKeySql", BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(typeof(T), key.Type);
                string keySql = (string)select.Invoke(null, new object[] { query, Expression.Lambda(key, x), parameters });
                return "(" + keySql + ") AS " + alias + " (" + TableMapping.Quote(table.ColumnOf(table.KeyProperties[0])) + ")";
            }
            return "(" + GetSelectSql(objectQuery, parameters) + ") AS " + alias;
        }

        private static string SelectKeySql<T, TKey>(IQueryable<T> query, Expression<Func<T, TKey>> key, List<DbParameter> parameters)
        {
            return GetSelectSql(GetObjectQuery(query.Select(key)), parameters);
        }

        /// <summary>
        /// The query's store SQL; its parameters are added to parameters.
        /// </summary>
        public static string GetSelectSql<T>(ObjectQuery<T> objectQuery, List<DbParameter> parameters)
        {
            string sql = objectQuery.ToTraceString();
            foreach (ObjectParameter parameter in objectQuery.Parameters)
            {
                parameters.Add(CreateParameter(objectQuery.Context, parameter.Name, parameter.Value));
            }
            return sql;
        }

        public static DbParameter CreateParameter(ObjectContext context, string name, object value)
        {
            DbConnection storeConnection = ((EntityConnection)context.Connection).StoreConnection;
            using (DbCommand command = storeConnection.CreateCommand())
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = name;
                parameter.Value = value ?? DBNull.Value;
                return parameter;
            }
        }
    }
}
