// SQL Server's replacement here (PostgreSQL through Npgsql): the query SQL generator's functions, the
// canonical Edm functions LINQ produces and the store functions SqlServer.DATEADD / DATEPART, written
// so that they give what SQL Server gives.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace EntityFramework.Npgsql
{
    internal sealed partial class SqlGenerator
    {
        private string Function(DbFunctionExpression e)
        {
            var function = e.Function;
            var arguments = e.Arguments;
            var a = arguments.Select(Scalar).ToList();
            if (function.NamespaceName == "SqlServer" && function.BuiltInAttribute)
            {
                switch (function.Name.ToUpperInvariant())
                {
                    case "DATEADD":
                        return DateAdd(DatePartName(arguments[0]), "TRUNC(" + a[1] + ")", Timestamp(arguments[2]));
                    case "DATEPART":
                        return DatePart(DatePartName(arguments[0]), Timestamp(arguments[1]));
                }
            }
            if (function.NamespaceName != "Edm")
                throw new NotSupportedException("The PostgreSQL provider can't write the function " + function.FullName + ".");
            switch (function.Name)
            {
                // strings
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return "(STRPOS(" + a[0] + ", " + a[1] + ") > 0)";
                case "StartsWith": return "STARTS_WITH(" + a[0] + ", " + a[1] + ")";
                case "EndsWith": return "(RIGHT(" + a[0] + ", LENGTH(" + a[1] + ")) = " + a[1] + ")";
                case "IndexOf": return "STRPOS(" + a[1] + ", " + a[0] + ")";
                case "Left": return "LEFT(" + a[0] + ", " + Int(arguments[1]) + ")";
                case "Right": return "RIGHT(" + a[0] + ", " + Int(arguments[1]) + ")";
                // SQL Server's LEN leaves trailing blanks out.
                case "Length": return "LENGTH(RTRIM(" + a[0] + "))";
                case "Substring": return "SUBSTRING(" + a[0] + " FROM " + Int(arguments[1]) + " FOR " + Int(arguments[2]) + ")";
                case "Replace": return "REPLACE(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Reverse": return "REVERSE(" + a[0] + ")";
                case "ToLower": return "LOWER(" + a[0] + ")";
                case "ToUpper": return "UPPER(" + a[0] + ")";
                case "Trim": return "BTRIM(" + a[0] + ")";
                case "LTrim": return "LTRIM(" + a[0] + ")";
                case "RTrim": return "RTRIM(" + a[0] + ")";
                // dates and times
                case "Year": return DatePart("year", Timestamp(arguments[0]));
                case "Month": return DatePart("month", Timestamp(arguments[0]));
                case "Day": return DatePart("day", Timestamp(arguments[0]));
                case "Hour": return DatePart("hour", Timestamp(arguments[0]));
                case "Minute": return DatePart("minute", Timestamp(arguments[0]));
                case "Second": return DatePart("second", Timestamp(arguments[0]));
                case "Millisecond": return DatePart("millisecond", Timestamp(arguments[0]));
                case "DayOfYear": return DatePart("dayofyear", Timestamp(arguments[0]));
                // LOCALTIMESTAMP and NOW() give the start time of the current transaction,
                // LOCALTIMESTAMP in the session's time zone, so they repeat within one
                // transaction, unlike SQL Server's SYSDATETIME, SYSUTCDATETIME and
                // SYSDATETIMEOFFSET, which read the clock for each query.
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(NOW() AT TIME ZONE 'UTC')";
                case "CurrentDateTimeOffset": return "NOW()";
                case "TruncateTime": return "DATE_TRUNC('day', " + a[0] + ")";
                case "CreateDateTime":
                    return "MAKE_TIMESTAMP(" + Int(arguments[0]) + ", " + Int(arguments[1]) + ", " + Int(arguments[2]) + ", " + Int(arguments[3]) + ", " + Int(arguments[4]) + ", " + a[5] + ")";
                case "AddYears": return DateAdd("year", a[1], a[0]);
                case "AddMonths": return DateAdd("month", a[1], a[0]);
                case "AddDays": return DateAdd("day", a[1], a[0]);
                case "AddHours": return DateAdd("hour", a[1], a[0]);
                case "AddMinutes": return DateAdd("minute", a[1], a[0]);
                case "AddSeconds": return DateAdd("second", a[1], a[0]);
                case "AddMilliseconds": return DateAdd("millisecond", a[1], a[0]);
                // SQL Server's DATEDIFF counts the boundaries crossed between the two.
                case "DiffYears":
                    return "CAST(" + Extract("YEAR", Timestamp(arguments[1])) + " - " + Extract("YEAR", Timestamp(arguments[0])) + " AS int4)";
                case "DiffMonths":
                    return "CAST((" + Extract("YEAR", Timestamp(arguments[1])) + " - " + Extract("YEAR", Timestamp(arguments[0])) + ") * 12 + "
                        + Extract("MONTH", Timestamp(arguments[1])) + " - " + Extract("MONTH", Timestamp(arguments[0])) + " AS int4)";
                case "DiffDays": return "(CAST(" + Timestamp(arguments[1]) + " AS date) - CAST(" + Timestamp(arguments[0]) + " AS date))";
                case "DiffHours": return DateDiff("hour", "/ 3600", arguments);
                case "DiffMinutes": return DateDiff("minute", "/ 60", arguments);
                case "DiffSeconds": return DateDiff("second", "", arguments);
                case "DiffMilliseconds": return DateDiff("milliseconds", "* 1000", arguments);
                // numbers (SQL Server rounds half away from zero, as PostgreSQL's numeric does)
                case "Abs": return "ABS(" + a[0] + ")";
                case "Ceiling": return "CEILING(" + a[0] + ")";
                case "Floor": return "FLOOR(" + a[0] + ")";
                case "Round": return Numeric("ROUND", arguments, a);
                case "Truncate": return Numeric("TRUNC", arguments, a);
                case "Power": return "POWER(" + a[0] + ", " + a[1] + ")";
                case "NewGuid": return "GEN_RANDOM_UUID()";
                case "BitwiseAnd": return Kind(arguments[0].ResultType) == PrimitiveTypeKind.Boolean ? "(" + a[0] + " AND " + a[1] + ")" : "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return Kind(arguments[0].ResultType) == PrimitiveTypeKind.Boolean ? "(" + a[0] + " OR " + a[1] + ")" : "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return Kind(arguments[0].ResultType) == PrimitiveTypeKind.Boolean ? "(" + a[0] + " <> " + a[1] + ")" : "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return Kind(arguments[0].ResultType) == PrimitiveTypeKind.Boolean ? "(NOT " + a[0] + ")" : "(~" + a[0] + ")";
                default:
                    throw new NotSupportedException("The PostgreSQL provider can't write the function " + function.FullName + ".");
            }
        }

        /// <summary>
        /// SQL Server's DATEADD and DATEPART also take microsecond (mcs), nanosecond (ns) and, for
        /// DATEPART, tzoffset (tz); this table has none of them, so DatePartName rejects them with
        /// NotSupportedException.
        /// </summary>
        private static readonly Dictionary<string, string> dateParts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "year", "year" }, { "yy", "year" }, { "yyyy", "year" },
            { "quarter", "quarter" }, { "qq", "quarter" }, { "q", "quarter" },
            { "month", "month" }, { "mm", "month" }, { "m", "month" },
            { "dayofyear", "dayofyear" }, { "dy", "dayofyear" }, { "y", "dayofyear" },
            { "day", "day" }, { "dd", "day" }, { "d", "day" },
            { "week", "week" }, { "wk", "week" }, { "ww", "week" },
            { "weekday", "weekday" }, { "dw", "weekday" }, { "w", "weekday" },
            { "hour", "hour" }, { "hh", "hour" },
            { "minute", "minute" }, { "mi", "minute" }, { "n", "minute" },
            { "second", "second" }, { "ss", "second" }, { "s", "second" },
            { "millisecond", "millisecond" }, { "ms", "millisecond" },
            { "iso_week", "iso_week" }, { "isowk", "iso_week" }, { "isoww", "iso_week" },
        };

        /// <summary>A SQL Server datepart name (as SQL Server, it must be written in the query).</summary>
        private static string DatePartName(DbExpression e)
        {
            var constant = e as DbConstantExpression;
            string part;
            if (constant == null || !(constant.Value is string) || !dateParts.TryGetValue(((string)constant.Value).Trim(), out part))
                throw new NotSupportedException("The PostgreSQL provider takes a datepart written in the query (year, quarter, month, dayofyear, day, week, weekday, hour, minute, second, millisecond, iso_week).");
            return part;
        }

        /// <summary>SQL Server's DATEADD: number whole dateparts added to a timestamp.</summary>
        private static string DateAdd(string part, string number, string date)
        {
            string unit;
            switch (part)
            {
                case "quarter": unit = "3 months"; break;
                case "dayofyear":
                case "weekday": unit = "1 day"; break;
                case "week": unit = "7 days"; break;
                case "iso_week": throw new NotSupportedException("SQL Server adds no iso_week.");
                default: unit = "1 " + part; break;
            }
            return "(" + date + " + " + number + " * INTERVAL '" + unit + "')";
        }

        /// <summary>SQL Server's DATEPART (weekday 1 = Sunday, week 1 the week of 1 January starting on Sunday).</summary>
        private static string DatePart(string part, string date)
        {
            switch (part)
            {
                case "second": return "CAST(FLOOR(" + Extract("SECOND", date) + ") AS int4)";
                case "millisecond": return "(CAST(FLOOR(" + Extract("MILLISECONDS", date) + ") AS int4) % 1000)";
                case "dayofyear": return "CAST(" + Extract("DOY", date) + " AS int4)";
                // Weekday here is always counted with Sunday as 1, and the week below always
                // starts on Sunday; SQL Server's DATEPART(weekday) and DATEPART(week) follow the
                // session's SET DATEFIRST and give these values only when it is 7.
                case "weekday": return "CAST(" + Extract("DOW", date) + " + 1 AS int4)";
                case "iso_week": return "CAST(" + Extract("WEEK", date) + " AS int4)";
                case "week":
                    return "CAST(FLOOR((" + Extract("DOY", date) + " + " + Extract("DOW", "DATE_TRUNC('year', " + date + ")") + " - 1) / 7) + 1 AS int4)";
                default: return "CAST(" + Extract(part.ToUpperInvariant(), date) + " AS int4)";
            }
        }

        private static string Extract(string field, string date)
        {
            return "EXTRACT(" + field + " FROM " + date + ")";
        }

        /// <summary>DATEDIFF in hours, minutes, seconds or milliseconds: the difference of both truncated to the unit.</summary>
        private string DateDiff(string unit, string scale, IList<DbExpression> arguments)
        {
            return "CAST((" + Extract("EPOCH", "DATE_TRUNC('" + unit + "', " + Timestamp(arguments[1]) + ")") + " - "
                + Extract("EPOCH", "DATE_TRUNC('" + unit + "', " + Timestamp(arguments[0]) + ")") + ") " + scale + " AS int4)";
        }

        /// <summary>A date as a timestamp; a DateTimeOffset (stored in UTC) read in UTC, as SQL Server reads its parts.</summary>
        private string Timestamp(DbExpression e)
        {
            var sql = Scalar(e);
            return Kind(e.ResultType) == PrimitiveTypeKind.DateTimeOffset ? "(" + sql + " AT TIME ZONE 'UTC')" : sql;
        }

        /// <summary>An integer argument of a function that takes int4.</summary>
        private string Int(DbExpression e)
        {
            var sql = Scalar(e);
            return Kind(e.ResultType) == PrimitiveTypeKind.Int32 ? sql : "CAST(" + sql + " AS int4)";
        }

        /// <summary>ROUND or TRUNC as SQL Server's (PostgreSQL rounds a float8 half to even and has no digits for it).</summary>
        private string Numeric(string function, IList<DbExpression> arguments, List<string> a)
        {
            var kind = Kind(arguments[0].ResultType);
            var floating = kind == PrimitiveTypeKind.Double || kind == PrimitiveTypeKind.Single;
            var sql = function + "(" + (floating ? "CAST(" + a[0] + " AS numeric)" : a[0]) + (arguments.Count > 1 ? ", " + Int(arguments[1]) : "") + ")";
            return floating ? "CAST(" + sql + " AS " + TypeName(arguments[0].ResultType) + ")" : sql;
        }
    }
}
