/*
 * Parses jqGrid's JSON search filter and builds a dynamic LINQ where string for a row type T. The
 * constructor deserializes the filter once. GetWhereCondition<T> maps each rule's field to a
 * public instance property of T, ignoring case, and asks GetRuleCondition for one clause typed by
 * that property. It then wraps each clause in parentheses and joins them with the group operator.
 * Strings are quoted by StringLiteral, while bool, DateTime, enum, primitive and decimal values
 * are parsed into literals; other types, unknown operators and unparsable values give no clause.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;

namespace RequestorWebMVC.Models.Shared
{
    /// <summary>
    /// Reads jqGrid's search filters ({"groupOp":"AND","rules":[{"field":..,"op":..,"data":..}]}) and
    /// turns them into a dynamic LINQ where condition. Field names are checked against the
    /// properties of a row type, and each value is written as a literal of that property's type.
    /// </summary>
    public class JqGridFiltersHelper
    {
        public class RuleModel
        {
            public string field { get; set; }
            public string op { get; set; }
            public string data { get; set; }
        }

        public class FilterModel
        {
            public string groupOp { get; set; }
            public List<RuleModel> rules { get; set; }
        }

        private readonly FilterModel filter;

        public JqGridFiltersHelper(string filters)
        {
            filter = new JavaScriptSerializer().Deserialize<FilterModel>(filters);
        }

        /// <summary>
        /// Rules on a field that T does not have are skipped; with no usable rule the condition is
        /// "true".
        /// </summary>
        public string GetWhereCondition<T>()
        {
            var parts = new List<string>();
            // A null filter or null rules list is looped as an empty list, so the result becomes
            // "true".
            foreach (var rule in filter?.rules ?? new List<RuleModel>())
            {
                // A null field is looked up as an empty name, which matches no property, so the
                // rule is skipped.
                PropertyInfo property = typeof(T).GetProperty(rule.field ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    continue;
                }
                string part = GetRuleCondition(property, rule.op, rule.data);
                if (part != null)
                {
                    // The parentheses keep the inner "or" of the negated string clauses apart from
                    // the join, e.g. AND of bn "a" on Name and eq 5 on Id gives (Name == null or
                    // !Name.StartsWith("a")) and (Id == 5).
                    parts.Add("(" + part + ")");
                }
            }
            if (!parts.Any())
            {
                return "true";
            }
            // Only the exact text "OR" joins with or; null, "or" or "AND" all join with and.
            return string.Join(filter.groupOp == "OR" ? " or " : " and ", parts);
        }

        private static string GetRuleCondition(PropertyInfo property, string op, string data)
        {
            string name = property.Name;
            // Unwrapping Nullable lets an int? property take the same literals and operators as
            // int.
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            switch (op)
            {
                // nu and nn are checked before the type, so they work for a property of any type.
                case "nu":
                    return name + " == null";
                case "nn":
                    return name + " != null";
            }

            if (type == typeof(string))
            {
                string value = StringLiteral(data ?? "");
                switch (op)
                {
                    case "eq": return name + " == " + value;
                    case "ne": return name + " != " + value;
                    // The null test comes first so StartsWith is never called on null; the negated
                    // forms count a null value as a match.
                    case "bw": return name + " != null and " + name + ".StartsWith(" + value + ")";
                    case "bn": return name + " == null or !" + name + ".StartsWith(" + value + ")";
                    case "ew": return name + " != null and " + name + ".EndsWith(" + value + ")";
                    case "en": return name + " == null or !" + name + ".EndsWith(" + value + ")";
                    case "cn": return name + " != null and " + name + ".Contains(" + value + ")";
                    case "nc": return name + " == null or !" + name + ".Contains(" + value + ")";
                    default: return null;
                }
            }

            string literal;
            if (type == typeof(bool))
            {
                bool b;
                if (!bool.TryParse(data, out b)) return null;
                literal = b ? "true" : "false";
            }
            else if (type == typeof(DateTime))
            {
                DateTime d;
                // The text is read in the server's current culture; the literal keeps whole
                // seconds and drops milliseconds.
                if (!DateTime.TryParse(data, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return null;
                literal = string.Format(CultureInfo.InvariantCulture, "DateTime({0}, {1}, {2}, {3}, {4}, {5})", d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second);
            }
            else if (type.IsEnum || type.IsPrimitive || type == typeof(decimal))
            {
                decimal n;
                // Numbers use invariant format, so "1,234.5" becomes 1234.5; an enum property is
                // cast with int() so it can be compared with that number.
                if (!decimal.TryParse(data, NumberStyles.Number, CultureInfo.InvariantCulture, out n)) return null;
                literal = n.ToString(CultureInfo.InvariantCulture);
                if (type.IsEnum) name = "int(" + name + ")";
            }
            else
            {
                return null;
            }

            switch (op)
            {
                case "eq": return name + " == " + literal;
                case "ne": return name + " != " + literal;
                case "lt": return name + " < " + literal;
                case "le": return name + " <= " + literal;
                case "gt": return name + " > " + literal;
                case "ge": return name + " >= " + literal;
                default: return null;
            }
        }

        private static string StringLiteral(string value)
        {
            // Backslashes are doubled before quotes are escaped, so the backslashes added for
            // quotes are not doubled again: a"b\c becomes "a\"b\\c".
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
