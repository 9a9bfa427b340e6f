// SQL Server's replacement here (PostgreSQL through Npgsql): the query SQL generator, PostgreSQL text of
// EF's query command trees. Each relational node gives a SELECT that the nodes above extend while they
// can (a filter adds to WHERE, a projection sets the columns, ...) and otherwise wrap as an aliased
// sub-select. Aliases are unique in the whole query, so correlated references stay valid anywhere.
// Canonical and store functions are in SqlGenerator.Functions.cs.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EntityFramework.Npgsql
{
    internal sealed partial class SqlGenerator
    {
        /// <summary>PostgreSQL text of a query tree; the tree's parameters are referenced as @name.</summary>
        internal static string GenerateQuery(DbQueryCommandTree tree)
        {
            var generator = new SqlGenerator();
            return generator.Text(generator.Relation(tree.Query, "Q"));
        }

        /// <summary>How a value is written: a scalar's SQL text, or a row's properties in order.</summary>
        private sealed class Sym
        {
            internal string Sql;
            internal List<KeyValuePair<string, Sym>> Props;

            internal static Sym Leaf(string sql) { return new Sym { Sql = sql }; }

            internal Sym this[string name]
            {
                get
                {
                    if (Props == null)
                        throw new NotSupportedException("The PostgreSQL provider found no row to read " + name + " of.");
                    return Props.First(p => p.Key == name).Value;
                }
            }

            internal Sym Map(Func<string, string> leaf)
            {
                return Props == null ? Leaf(leaf(Sql)) : new Sym { Props = Props.Select(p => new KeyValuePair<string, Sym>(p.Key, p.Value.Map(leaf))).ToList() };
            }
        }

        /// <summary>A SELECT being built over its FROM clause.</summary>
        private sealed class Select
        {
            internal string From;
            internal bool IsJoin;               // From is a join of several items
            internal Sym Element;               // the rows of From, while no columns are chosen
            internal List<string> Columns;      // the select list, once chosen
            internal Sym Shape;                 // the row the select list gives, as column names
            internal bool Distinct;
            internal readonly List<string> Where = new List<string>();
            internal List<string> GroupBy;
            internal List<string> OrderBy;
            internal string Limit;
            internal string Offset;
            internal bool WithTies;

            internal bool Bare
            {
                get { return Columns == null && Where.Count == 0 && GroupBy == null && OrderBy == null && Limit == null && Offset == null && !Distinct; }
            }

            /// <summary>Whether a WHERE, ORDER BY or GROUP BY can still be added over the rows of From.</summary>
            internal bool Open
            {
                get { return Columns == null && GroupBy == null && !Distinct && Limit == null && Offset == null; }
            }
        }

        private readonly HashSet<string> aliases = new HashSet<string>(StringComparer.Ordinal);
        private readonly List<KeyValuePair<string, Sym>> scope = new List<KeyValuePair<string, Sym>>();

        // ---- relations ----

        private Select Relation(DbExpression e, string hint)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                {
                    var alias = Alias(hint);
                    return new Select
                    {
                        From = DmlSqlGenerator.TableName(((DbScanExpression)e).Target) + " AS " + Q(alias),
                        Element = new Sym { Props = Properties(ElementType(e)).Select(p => new KeyValuePair<string, Sym>(p.Name, Sym.Leaf(Q(alias) + "." + Q(p.Name)))).ToList() },
                    };
                }
                case DbExpressionKind.Filter:
                {
                    var filter = (DbFilterExpression)e;
                    var s = Input(filter.Input.Expression, filter.Input.VariableName);
                    s.Where.Add(Bound(filter.Input.VariableName, s.Element, () => Scalar(filter.Predicate)));
                    return s;
                }
                case DbExpressionKind.Project:
                {
                    var project = (DbProjectExpression)e;
                    var s = Relation(project.Input.Expression, project.Input.VariableName);
                    if (s.Columns != null || s.Distinct)
                        s = Wrap(s, project.Input.VariableName);
                    SetColumns(s, Bound(project.Input.VariableName, s.Element, () => Value(project.Projection)));
                    return s;
                }
                case DbExpressionKind.Sort:
                {
                    var sort = (DbSortExpression)e;
                    var s = Input(sort.Input.Expression, sort.Input.VariableName);
                    s.OrderBy = Bound(sort.Input.VariableName, s.Element, () => Keys(sort.SortOrder)) ?? s.OrderBy;
                    return s;
                }
                case DbExpressionKind.Skip:
                {
                    var skip = (DbSkipExpression)e;
                    var s = Input(skip.Input.Expression, skip.Input.VariableName);
                    s.OrderBy = Bound(skip.Input.VariableName, s.Element, () => Keys(skip.SortOrder)) ?? s.OrderBy;
                    s.Offset = Scalar(skip.Count);
                    return s;
                }
                case DbExpressionKind.Limit:
                {
                    var limit = (DbLimitExpression)e;
                    var s = Relation(limit.Argument, hint);
                    if (s.Limit != null)
                        s = Wrap(s, hint);
                    s.Limit = Scalar(limit.Limit);
                    // Without an ORDER BY the ties are dropped and a plain LIMIT is written,
                    // whereas SQL Server rejects TOP ... WITH TIES that has no ORDER BY.
                    s.WithTies = limit.WithTies && s.OrderBy != null;
                    return s;
                }
                case DbExpressionKind.Distinct:
                {
                    var s = Relation(((DbDistinctExpression)e).Argument, hint);
                    if (s.Limit != null || s.Offset != null || s.OrderBy != null)
                        s = Wrap(s, hint);
                    Materialize(s);
                    s.Distinct = true;
                    return s;
                }
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                {
                    var join = (DbJoinExpression)e;
                    var left = FromItem(Relation(join.Left.Expression, join.Left.VariableName), join.Left.VariableName);
                    var right = FromItem(Relation(join.Right.Expression, join.Right.VariableName), join.Right.VariableName);
                    var condition = Bound(join.Left.VariableName, left.Element, () => Bound(join.Right.VariableName, right.Element, () => Scalar(join.JoinCondition)));
                    var kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : e.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                    return new Select
                    {
                        From = left.From + kind + right.From + " ON " + condition,
                        IsJoin = true,
                        Element = Row(join.Left.VariableName, left.Element, join.Right.VariableName, right.Element),
                    };
                }
                case DbExpressionKind.CrossJoin:
                {
                    var items = ((DbCrossJoinExpression)e).Inputs.Select(i => new { i.VariableName, Item = FromItem(Relation(i.Expression, i.VariableName), i.VariableName) }).ToList();
                    return new Select
                    {
                        From = string.Join(" CROSS JOIN ", items.Select(i => i.Item.From)),
                        IsJoin = true,
                        Element = new Sym { Props = items.Select(i => new KeyValuePair<string, Sym>(i.VariableName, i.Item.Element)).ToList() },
                    };
                }
                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                {
                    var apply = (DbApplyExpression)e;
                    var input = FromItem(Relation(apply.Input.Expression, apply.Input.VariableName), apply.Input.VariableName);
                    var right = Bound(apply.Input.VariableName, input.Element, () => Wrap(Relation(apply.Apply.Expression, apply.Apply.VariableName), apply.Apply.VariableName));
                    return new Select
                    {
                        From = input.From + (e.ExpressionKind == DbExpressionKind.CrossApply ? " CROSS JOIN LATERAL " + right.From : " LEFT JOIN LATERAL " + right.From + " ON TRUE"),
                        IsJoin = true,
                        Element = Row(apply.Input.VariableName, input.Element, apply.Apply.VariableName, right.Element),
                    };
                }
                case DbExpressionKind.UnionAll:
                case DbExpressionKind.Except:
                case DbExpressionKind.Intersect:
                {
                    var binary = (DbBinaryExpression)e;
                    var left = Relation(binary.Left, hint);
                    var right = Relation(binary.Right, hint);
                    var op = e.ExpressionKind == DbExpressionKind.UnionAll ? " UNION ALL " : e.ExpressionKind == DbExpressionKind.Except ? " EXCEPT " : " INTERSECT ";
                    var alias = Alias(hint);
                    return new Select
                    {
                        From = "((" + Text(left) + ")" + op + "(" + Text(right) + ")) AS " + Q(alias),
                        Element = left.Shape.Map(c => Q(alias) + "." + Q(c)),
                    };
                }
                case DbExpressionKind.NewInstance:
                {
                    // A collection of values written in the query (EF's single-row table): one SELECT
                    // without FROM an element.
                    Sym shape = null;
                    var texts = new List<string>();
                    foreach (var element in ((DbNewInstanceExpression)e).Arguments)
                    {
                        var columns = new List<string>();
                        shape = Flatten(Value(element), "C1", new HashSet<string>(StringComparer.Ordinal), columns);
                        texts.Add("SELECT " + string.Join(", ", columns));
                    }
                    var alias = Alias(hint);
                    return new Select
                    {
                        From = "(" + string.Join(" UNION ALL ", texts) + ") AS " + Q(alias),
                        Element = shape.Map(c => Q(alias) + "." + Q(c)),
                    };
                }
                default:
                    throw new NotSupportedException("The PostgreSQL provider can't write " + e.ExpressionKind + " as a query.");
            }
        }

        /// <summary>The input of a filter, sort or skip: a SELECT still open for WHERE and ORDER BY.</summary>
        private Select Input(DbExpression e, string variable)
        {
            var s = Relation(e, variable);
            return s.Open ? s : Wrap(s, variable);
        }

        private Select GroupBy(DbGroupByExpression group)
        {
            var variable = group.Input.VariableName;
            var s = Input(group.Input.Expression, variable);
            // The inner SELECT gives the input's columns and each key as a column, so that GROUP BY
            // names columns only (PostgreSQL reads a constant there as a column position).
            var keys = Bound(variable, s.Element, () => group.Keys.Select(Scalar).ToList());
            var names = new HashSet<string>(StringComparer.Ordinal);
            s.Columns = new List<string>();
            s.Shape = Flatten(s.Element, "C1", names, s.Columns);
            var keyColumns = new List<string>();
            foreach (var key in keys)
            {
                var name = Unique("K" + (keyColumns.Count + 1).ToString(CultureInfo.InvariantCulture), names);
                s.Columns.Add(key + " AS " + Q(name));
                keyColumns.Add(name);
            }
            var alias = Alias(variable);
            var outer = new Select { From = "(" + Text(s) + ") AS " + Q(alias) };
            var element = s.Shape.Map(c => Q(alias) + "." + Q(c));
            var row = Properties(ElementType(group)).ToList();
            var columns = new List<KeyValuePair<string, Sym>>();
            for (int i = 0; i < keyColumns.Count; i++)
                columns.Add(new KeyValuePair<string, Sym>(row[i].Name, Sym.Leaf(Q(alias) + "." + Q(keyColumns[i]))));
            if (keyColumns.Count > 0)
                outer.GroupBy = columns.Select(c => c.Value.Sql).ToList();
            for (int i = 0; i < group.Aggregates.Count; i++)
            {
                var aggregate = group.Aggregates[i];
                columns.Add(new KeyValuePair<string, Sym>(row[keyColumns.Count + i].Name, Sym.Leaf(Bound(group.Input.GroupVariableName, element, () => Aggregate(aggregate)))));
            }
            SetColumns(outer, new Sym { Props = columns });
            return outer;
        }

        private static Sym Row(string leftName, Sym left, string rightName, Sym right)
        {
            return new Sym { Props = new List<KeyValuePair<string, Sym>> { new KeyValuePair<string, Sym>(leftName, left), new KeyValuePair<string, Sym>(rightName, right) } };
        }

        /// <summary>A relation as an item of a FROM clause (a join of several items in parentheses).</summary>
        private Select FromItem(Select s, string hint)
        {
            if (!s.Bare)
                return Wrap(s, hint);
            return s.IsJoin ? new Select { From = "(" + s.From + ")", Element = s.Element } : s;
        }

        /// <summary>The relation as an aliased sub-select, its rows read through the alias.</summary>
        private Select Wrap(Select s, string hint)
        {
            var alias = Alias(hint);
            var text = Text(s);
            return new Select { From = "(" + text + ") AS " + Q(alias), Element = s.Shape.Map(c => Q(alias) + "." + Q(c)) };
        }

        private void Materialize(Select s)
        {
            if (s.Columns == null)
                SetColumns(s, s.Element);
        }

        private static void SetColumns(Select s, Sym value)
        {
            s.Columns = new List<string>();
            s.Shape = Flatten(value, "C1", new HashSet<string>(StringComparer.Ordinal), s.Columns);
        }

        /// <summary>Adds a value's scalars to a select list under unique names; gives the value as those names.</summary>
        private static Sym Flatten(Sym value, string name, HashSet<string> names, List<string> columns)
        {
            if (value.Props == null)
            {
                var column = Unique(name, names);
                columns.Add(value.Sql + " AS " + Q(column));
                return Sym.Leaf(column);
            }
            return new Sym { Props = value.Props.Select(p => new KeyValuePair<string, Sym>(p.Key, Flatten(p.Value, p.Key, names, columns))).ToList() };
        }

        private string Text(Select s)
        {
            Materialize(s);
            return Text(s, string.Join(", ", s.Columns));
        }

        private static string Text(Select s, string columns)
        {
            var sql = new StringBuilder("SELECT ");
            if (s.Distinct)
                sql.Append("DISTINCT ");
            sql.Append(columns).Append(" FROM ").Append(s.From);
            if (s.Where.Count > 0)
                sql.Append(" WHERE ").Append(string.Join(" AND ", s.Where));
            if (s.GroupBy != null)
                sql.Append(" GROUP BY ").Append(string.Join(", ", s.GroupBy));
            if (s.OrderBy != null)
                sql.Append(" ORDER BY ").Append(string.Join(", ", s.OrderBy));
            if (s.Offset != null)
                sql.Append(" OFFSET ").Append(s.Offset).Append(" ROWS");
            if (s.Limit != null)
                sql.Append(s.WithTies ? " FETCH FIRST (" + s.Limit + ") ROWS WITH TIES" : " LIMIT " + s.Limit);
            return sql.ToString();
        }

        /// <summary>A relation as the argument of EXISTS.</summary>
        private string ExistsText(Select s)
        {
            return s.Columns == null ? Text(s, "1") : Text(s);
        }

        private List<string> Keys(IList<DbSortClause> order)
        {
            // A constant orders nothing (and PostgreSQL reads an integer there as a column position).
            var keys = order.Where(k => k.Expression.ExpressionKind != DbExpressionKind.Constant && k.Expression.ExpressionKind != DbExpressionKind.Null)
                .Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")).ToList();
            return keys.Count == 0 ? null : keys;
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = aggregate as DbFunctionAggregate;
            if (function == null || aggregate.Arguments.Count != 1)
                throw new NotSupportedException("The PostgreSQL provider can't write the aggregate " + aggregate.GetType().Name + ".");
            var argument = (function.Distinct ? "DISTINCT " : "") + Scalar(aggregate.Arguments[0]);
            var argumentKind = Kind(aggregate.Arguments[0].ResultType);
            switch (function.Function.Name)
            {
                case "Count":
                    return "CAST(COUNT(" + argument + ") AS int4)";
                case "BigCount":
                    return "COUNT(" + argument + ")";
                case "Sum":
                    // PostgreSQL sums integers as a wider type; SQL Server keeps the argument's type.
                    return IsInteger(argumentKind) ? "CAST(SUM(" + argument + ") AS " + TypeName(aggregate.ResultType) + ")" : "SUM(" + argument + ")";
                case "Avg":
                    // SQL Server averages integers as an integer (truncated).
                    return IsInteger(argumentKind) ? "CAST(TRUNC(AVG(" + argument + ")) AS " + TypeName(aggregate.ResultType) + ")" : "AVG(" + argument + ")";
                case "Min":
                    return "MIN(" + argument + ")";
                case "Max":
                    return "MAX(" + argument + ")";
                default:
                    throw new NotSupportedException("The PostgreSQL provider can't write the aggregate " + function.Function.FullName + ".");
            }
        }

        // ---- values ----

        /// <summary>A value as a row of its properties (variables, their properties, row constructors) or as a scalar.</summary>
        private Sym Value(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                {
                    var name = ((DbVariableReferenceExpression)e).VariableName;
                    for (int i = scope.Count - 1; i >= 0; i--)
                        if (scope[i].Key == name)
                            return scope[i].Value;
                    throw new InvalidOperationException("The PostgreSQL provider found no variable " + name + ".");
                }
                case DbExpressionKind.Property:
                {
                    var property = (DbPropertyExpression)e;
                    return Value(property.Instance)[property.Property.Name];
                }
                case DbExpressionKind.NewInstance:
                    if (e.ResultType.EdmType is RowType)
                    {
                        var row = (RowType)e.ResultType.EdmType;
                        var arguments = ((DbNewInstanceExpression)e).Arguments;
                        return new Sym { Props = row.Properties.Select((p, i) => new KeyValuePair<string, Sym>(p.Name, Value(arguments[i]))).ToList() };
                    }
                    break;
            }
            return Sym.Leaf(Scalar(e));
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Literal(((DbConstantExpression)e).Value);
                case DbExpressionKind.Null:
                    return "CAST(NULL AS " + TypeName(e.ResultType) + ")";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.VariableReference:
                case DbExpressionKind.Property:
                {
                    var value = Value(e);
                    if (value.Props != null)
                        throw new NotSupportedException("The PostgreSQL provider can't write a row as a scalar.");
                    return value.Sql;
                }
                // On strings, PostgreSQL's = counts trailing blanks and, under its default
                // collation, case, so 'a' = 'A ' is false here, while SQL Server pads with blanks
                // before comparing and its usual collations ignore case, which makes it true.
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Like:
                {
                    var like = (DbLikeExpression)e;
                    // Without an escape character SQL Server escapes nothing; PostgreSQL's default is a backslash.
                    var escape = like.Escape.ExpressionKind == DbExpressionKind.Null ? "''" : Scalar(like.Escape);
                    // PostgreSQL's LIKE knows only % and _ as wildcards and matches case under its
                    // default collation, whereas SQL Server's LIKE also reads [...] character
                    // ranges and follows the column's collation, usually case-insensitive.
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern) + " ESCAPE " + escape + ")";
                }
                case DbExpressionKind.In:
                {
                    var @in = (DbInExpression)e;
                    return "(" + Scalar(@in.Item) + " IN (" + string.Join(", ", @in.List.Select(Scalar)) + "))";
                }
                case DbExpressionKind.Plus: return Binary(e, " + ");
                case DbExpressionKind.Minus: return Binary(e, " - ");
                case DbExpressionKind.Multiply: return Binary(e, " * ");
                case DbExpressionKind.Divide: return Binary(e, " / ");
                case DbExpressionKind.Modulo: return Binary(e, " % ");
                case DbExpressionKind.UnaryMinus:
                    return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Case:
                {
                    var @case = (DbCaseExpression)e;
                    var sql = new StringBuilder("CASE");
                    for (int i = 0; i < @case.When.Count; i++)
                        sql.Append(" WHEN ").Append(Scalar(@case.When[i])).Append(" THEN ").Append(Scalar(@case.Then[i]));
                    return sql.Append(" ELSE ").Append(Scalar(@case.Else)).Append(" END").ToString();
                }
                case DbExpressionKind.Cast:
                    return Cast((DbCastExpression)e);
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + ExistsText(Relation(((DbIsEmptyExpression)e).Argument, "IsEmpty")) + "))";
                case DbExpressionKind.Element:
                    return "(" + Text(Relation(((DbElementExpression)e).Argument, "Element")) + ")";
                case DbExpressionKind.Any:
                case DbExpressionKind.All:
                {
                    var quantifier = (DbQuantifierExpression)e;
                    var s = Input(quantifier.Input.Expression, quantifier.Input.VariableName);
                    var predicate = Bound(quantifier.Input.VariableName, s.Element, () => Scalar(quantifier.Predicate));
                    if (e.ExpressionKind == DbExpressionKind.Any)
                    {
                        s.Where.Add(predicate);
                        return "(EXISTS (" + ExistsText(s) + "))";
                    }
                    s.Where.Add("(NOT COALESCE(" + predicate + ", FALSE))");
                    return "(NOT EXISTS (" + ExistsText(s) + "))";
                }
                default:
                    throw new NotSupportedException("The PostgreSQL provider can't write " + e.ExpressionKind + " in a query.");
            }
        }

        private string Binary(DbExpression e, string op)
        {
            var binary = e as DbBinaryExpression;
            if (binary != null)
                return "(" + Scalar(binary.Left) + op + Scalar(binary.Right) + ")";
            var arguments = ((DbArithmeticExpression)e).Arguments;
            return "(" + Scalar(arguments[0]) + op + Scalar(arguments[1]) + ")";
        }

        private string Cast(DbCastExpression cast)
        {
            var from = Kind(cast.Argument.ResultType);
            var to = Kind(cast.ResultType);
            var sql = Scalar(cast.Argument);
            // SQL Server truncates a fraction cast to an integer; PostgreSQL rounds it.
            if (IsInteger(to) && (from == PrimitiveTypeKind.Double || from == PrimitiveTypeKind.Single || from == PrimitiveTypeKind.Decimal))
                sql = "TRUNC(" + sql + ")";
            // PostgreSQL casts between bool and int4 only.
            if ((from == PrimitiveTypeKind.Boolean && IsInteger(to)) || (IsInteger(from) && to == PrimitiveTypeKind.Boolean))
                sql = "CAST(" + sql + " AS int4)";
            return "CAST(" + sql + " AS " + TypeName(cast.ResultType) + ")";
        }

        // ---- constants, names and types ----

        private static string Literal(object value)
        {
            if (value is Enum)
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            var invariant = CultureInfo.InvariantCulture;
            switch (value)
            {
                case bool b: return b ? "TRUE" : "FALSE";
                case string s:
                    // An E'' string reads the same whatever standard_conforming_strings is.
                    return s.IndexOf('\\') < 0 ? "'" + s.Replace("'", "''") + "'" : "E'" + s.Replace("\\", "\\\\").Replace("'", "''") + "'";
                case byte n: return "CAST(" + n.ToString(invariant) + " AS int2)";
                case sbyte n: return "CAST(" + n.ToString(invariant) + " AS int2)";
                case short n: return "CAST(" + n.ToString(invariant) + " AS int2)";
                case int n: return n < 0 ? "(" + n.ToString(invariant) + ")" : n.ToString(invariant);
                case long n: return "CAST(" + n.ToString(invariant) + " AS int8)";
                case decimal n: return "CAST(" + n.ToString(invariant) + " AS numeric)";
                // NaN and infinite values become PostgreSQL's 'NaN', 'Infinity' and '-Infinity'
                // here, values SQL Server's float cannot hold at all.
                case double n: return "CAST(" + (double.IsNaN(n) || double.IsInfinity(n) ? "'" + n.ToString(invariant).Replace("∞", "Infinity") + "'" : n.ToString("R", invariant)) + " AS float8)";
                case float n: return "CAST(" + (float.IsNaN(n) || float.IsInfinity(n) ? "'" + n.ToString(invariant).Replace("∞", "Infinity") + "'" : n.ToString("R", invariant)) + " AS float4)";
                case Guid g: return "CAST('" + g.ToString("D") + "' AS uuid)";
                // DateTime and DateTimeOffset constants keep six fractional digits, as
                // PostgreSQL's timestamp holds microseconds, so the seventh digit of a
                // 100-nanosecond tick is dropped, where SQL Server's datetime2 keeps all seven.
                case DateTime d: return "TIMESTAMP '" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffff", invariant) + "'";
                case DateTimeOffset d: return "TIMESTAMPTZ '" + d.ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", invariant) + "'";
                case TimeSpan t: return "TIME '" + t.ToString(@"hh\:mm\:ss\.ffffff", invariant) + "'";
                case byte[] bytes: return "DECODE('" + string.Concat(bytes.Select(x => x.ToString("x2"))) + "', 'hex')";
                default:
                    throw new NotSupportedException("The PostgreSQL provider can't write a constant of type " + value.GetType().Name + ".");
            }
        }

        /// <summary>The PostgreSQL type an EDM type is cast to.</summary>
        private static string TypeName(TypeUsage type)
        {
            Facet precision, scale;
            switch (Kind(type))
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                // Byte and SByte both become int2, as PostgreSQL has no one-byte integer; SQL
                // Server's tinyint holds only 0 to 255.
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal:
                    if (type.Facets.TryGetValue("Precision", false, out precision) && precision.Value is byte && type.Facets.TryGetValue("Scale", false, out scale) && scale.Value is byte)
                        return "numeric(" + precision.Value + "," + scale.Value + ")";
                    return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.Binary: return "bytea";
                // PostgreSQL's uuid orders byte by byte from the first, unlike SQL Server's
                // uniqueidentifier, which compares its last group of bytes first, so ORDER BY on a
                // Guid gives another order here.
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "time";
                default:
                    throw new NotSupportedException("The PostgreSQL provider has no type for " + type.EdmType.FullName + ".");
            }
        }

        private static PrimitiveTypeKind? Kind(TypeUsage type)
        {
            var edmType = type.EdmType is EnumType ? ((EnumType)type.EdmType).UnderlyingType : type.EdmType;
            return edmType is PrimitiveType ? (PrimitiveTypeKind?)((PrimitiveType)edmType).PrimitiveTypeKind : null;
        }

        private static bool IsInteger(PrimitiveTypeKind? kind)
        {
            return kind == PrimitiveTypeKind.Byte || kind == PrimitiveTypeKind.SByte || kind == PrimitiveTypeKind.Int16 || kind == PrimitiveTypeKind.Int32 || kind == PrimitiveTypeKind.Int64;
        }

        private static TypeUsage ElementType(DbExpression e)
        {
            return ((CollectionType)e.ResultType.EdmType).TypeUsage;
        }

        private static IEnumerable<EdmProperty> Properties(TypeUsage type)
        {
            return ((StructuralType)type.EdmType).Members.OfType<EdmProperty>();
        }

        private T Bound<T>(string variable, Sym value, Func<T> f)
        {
            scope.Add(new KeyValuePair<string, Sym>(variable, value));
            try
            {
                return f();
            }
            finally
            {
                scope.RemoveAt(scope.Count - 1);
            }
        }

        /// <summary>A new alias, unique in the query.</summary>
        private string Alias(string hint)
        {
            return Unique(string.IsNullOrEmpty(hint) ? "t" : hint, aliases);
        }

        /// <summary>A name not yet in names (PostgreSQL keeps the first 63 bytes of a name).</summary>
        private static string Unique(string name, HashSet<string> names)
        {
            // Names longer than 56 bytes are cut to 40 characters before the suffix, whereas SQL
            // Server allows identifiers of up to 128 characters.
            if (Encoding.UTF8.GetByteCount(name) > 56)
                name = name.Substring(0, 40);
            var unique = name;
            for (int i = 2; !names.Add(unique); i++)
                unique = name + "_" + i.ToString(CultureInfo.InvariantCulture);
            return unique;
        }

        private static string Q(string name)
        {
            return NpgsqlProviderServices.QuoteIdentifier(name);
        }
    }
}
