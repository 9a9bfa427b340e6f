// SQL Server's replacement here: inserts, updates and deletes of EF's modification command trees
// as PostgreSQL text, store-generated values read back with RETURNING.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using System.Text;
using Npgsql;

namespace EntityFramework.Npgsql
{
    internal static class DmlSqlGenerator
    {
        /// <summary>The statement of a modification tree; its constants become parameters @p0, @p1, ... added to parameters.</summary>
        internal static string GenerateSql(DbModificationCommandTree tree, List<NpgsqlParameter> parameters)
        {
            var sql = new StringBuilder();
            var table = TableName(((DbScanExpression)tree.Target.Expression).Target);
            if (tree is DbInsertCommandTree)
            {
                var insert = (DbInsertCommandTree)tree;
                sql.Append("INSERT INTO ").Append(table);
                var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                if (clauses.Count == 0)
                {
                    sql.Append(" DEFAULT VALUES");
                }
                else
                {
                    sql.Append(" (").Append(string.Join(", ", clauses.Select(c => Expression(c.Property, parameters)))).Append(") VALUES (");
                    sql.Append(string.Join(", ", clauses.Select(c => Expression(c.Value, parameters)))).Append(")");
                }
                Returning(sql, insert.Returning, parameters);
            }
            else if (tree is DbUpdateCommandTree)
            {
                var update = (DbUpdateCommandTree)tree;
                var clauses = update.SetClauses.Cast<DbSetClause>().ToList();
                // Unlike SQL Server's generator, which runs an UPDATE setting only a local
                // variable so that the row is still hit by the predicate, this reads the row with
                // a SELECT and writes nothing.
                if (clauses.Count == 0)
                {
                    // Nothing to set: only the store-generated values are read back.
                    sql.Append("SELECT ").Append(update.Returning == null ? "1" : Columns(update.Returning, parameters))
                        .Append(" FROM ").Append(table).Append(" WHERE ").Append(Expression(update.Predicate, parameters));
                    return sql.ToString();
                }
                sql.Append("UPDATE ").Append(table).Append(" SET ");
                sql.Append(string.Join(", ", clauses.Select(c => Expression(c.Property, parameters) + " = " + Expression(c.Value, parameters))));
                sql.Append(" WHERE ").Append(Expression(update.Predicate, parameters));
                Returning(sql, update.Returning, parameters);
            }
            else if (tree is DbDeleteCommandTree)
            {
                sql.Append("DELETE FROM ").Append(table).Append(" WHERE ").Append(Expression(((DbDeleteCommandTree)tree).Predicate, parameters));
            }
            else
            {
                throw new NotSupportedException(tree.GetType().Name);
            }
            return sql.ToString();
        }

        internal static string TableName(EntitySetBase set)
        {
            var entitySet = (EntitySet)set;
            var schema = entitySet.Schema;
            var name = entitySet.Table ?? entitySet.Name;
            return (string.IsNullOrEmpty(schema) ? "" : NpgsqlProviderServices.QuoteIdentifier(schema) + ".") + NpgsqlProviderServices.QuoteIdentifier(name);
        }

        private static void Returning(StringBuilder sql, DbExpression returning, List<NpgsqlParameter> parameters)
        {
            if (returning != null)
                sql.Append(" RETURNING ").Append(Columns(returning, parameters));
        }

        private static string Columns(DbExpression returning, List<NpgsqlParameter> parameters)
        {
            var row = (DbNewInstanceExpression)returning;
            return string.Join(", ", row.Arguments.Select(a => Expression(a, parameters)));
        }

        private static string Expression(DbExpression e, List<NpgsqlParameter> parameters)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    return NpgsqlProviderServices.QuoteIdentifier(((DbPropertyExpression)e).Property.Name);
                case DbExpressionKind.Constant:
                    var constant = (DbConstantExpression)e;
                    var parameter = new NpgsqlParameter { ParameterName = "p" + parameters.Count };
                    NpgsqlProviderServices.SetType(parameter, constant.ResultType);
                    parameter.Value = NpgsqlProviderServices.ToStoreValue(constant.Value);
                    parameters.Add(parameter);
                    return "@" + parameter.ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.And:
                    var and = (DbAndExpression)e;
                    return "(" + Expression(and.Left, parameters) + " AND " + Expression(and.Right, parameters) + ")";
                case DbExpressionKind.Or:
                    var or = (DbOrExpression)e;
                    return "(" + Expression(or.Left, parameters) + " OR " + Expression(or.Right, parameters) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Expression(((DbNotExpression)e).Argument, parameters) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Expression(((DbIsNullExpression)e).Argument, parameters) + " IS NULL)";
                case DbExpressionKind.Equals:
                    var comparison = (DbComparisonExpression)e;
                    return "(" + Expression(comparison.Left, parameters) + " = " + Expression(comparison.Right, parameters) + ")";
                default:
                    throw new NotSupportedException("The PostgreSQL provider can't write " + e.ExpressionKind + " in an insert, update or delete.");
            }
        }
    }
}
