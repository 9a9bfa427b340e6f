// SQL Server's replacement here (PostgreSQL through Npgsql): translates the program's T-SQL (the
// migrations' Sql(...), the repositories' SqlQuery/ExecuteSqlCommand, the batch statements of the
// stand-ins) into PostgreSQL where it maps directly. Names take the casing of the tables and columns
// in the catalog (PostgreSQL folds unquoted names to lower case); 0/1 given to boolean columns become
// false/true. Batches with variables, IF and WHILE become one DO block.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace EntityFramework.Npgsql
{
    internal static class TSqlTranslator
    {
        /// <summary>Why a batch needs a T-SQL interpreter (it is passed over), or null when it translates.</summary>
        internal static string NeedsInterpreter(string sql)
        {
            sql = IndexLookups(sql);
            var text = StripComments(sql);
            var checks = new[]
            {
                Tuple.Create(@"\bsys\s*\.\s*\w+|\bcol_name\s*\(", "SQL Server catalog"),
                Tuple.Create(@"\bCURSOR\b|@@FETCH_STATUS", "cursor"),
                Tuple.Create(@"\bsp_\w+|\bEXEC(UTE)?\b", "EXEC"),
                Tuple.Create(@"\b(CREATE|ALTER)\s+(PROCEDURE|PROC|FUNCTION|TRIGGER|VIEW)\b", "procedure or function body"),
                Tuple.Create(@"\bCROSS\s+APPLY\b|\.\s*nodes\s*\(|\bFOR\s+XML\b|\bSTUFF\s*\(", "XML splitting"),
                Tuple.Create(@"@\w+\s+TABLE\b|#\w+", "table variable or temporary table"),
                Tuple.Create(@"\bBEGIN\s+TRY\b", "TRY/CATCH"),
                Tuple.Create(@"\bCOLLATE\s+\w+_C[IS]_", "SQL Server collation"),
                Tuple.Create(@"\bDATEDIFF\s*\(\s*\w+\s*,\s*0\s*,", "day-number date arithmetic"),
                Tuple.Create(@"\b(NO)?CHECK\s+CONSTRAINT\s+ALL\b", "constraint checking switched off"),
            };
            // OBJECT_ID of a table maps to to_regclass; of a constraint or anything else it doesn't.
            var tokens = Tokenize(sql);
            for (int i = 0; i + 5 < tokens.Count; i++)
                if (tokens[i].Is("OBJECT_ID") && tokens[i + 3].IsSym(",") && tokens[i + 4].Kind == K.Str && !tokens[i + 4].Text.Equals("U", StringComparison.OrdinalIgnoreCase))
                    return "SQL Server catalog";
            var procedure = IsProcedure(tokens);
            foreach (var check in checks)
                if (!(procedure && (check.Item2 == "EXEC" || check.Item2 == "procedure or function body")) && Regex.IsMatch(text, check.Item1, RegexOptions.IgnoreCase | RegexOptions.Singleline))
                    return check.Item2;
            return null;
        }

        // Stored procedures: those the program runs are a CREATE or ALTER PROCEDURE whose body is one SELECT on its
        // parameters, renamed with sp_rename and called with their arguments (EXEC name @a, @b; the first statement of
        // a batch may leave out EXEC). Each becomes a PostgreSQL function that returns the SELECT's rows.

        /// <summary>A batch that creates, alters, renames or calls a stored procedure of that shape.</summary>
        internal static bool IsProcedure(List<Tok> tokens)
        {
            var t = tokens.Where(x => !x.IsSym(";")).ToList();
            if (t.Count > 1 && (t[0].Is("CREATE") || t[0].Is("ALTER")) && (t[1].Is("PROCEDURE") || t[1].Is("PROC")))
                return !t.Any(x => x.Is("DECLARE") || x.Is("IF") || x.Is("WHILE") || x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE") || x.Is("EXEC") || x.Is("EXECUTE"));
            int start = t.Count > 0 && (t[0].Is("EXEC") || t[0].Is("EXECUTE")) ? 1 : 0;
            if (t.Count == start + 4 && t[start].Is("sp_rename") && t[start + 1].Kind == K.Str && t[start + 2].IsSym(",") && t[start + 3].Kind == K.Str)
                return true;
            return ProcedureCall(t, start) != null;
        }

        /// <summary>The procedure a batch calls, or null.</summary>
        internal static string CalledProcedure(string sql)
        {
            var t = Tokenize(sql).Where(x => !x.IsSym(";")).ToList();
            if (t.Count == 0 || t[0].Is("CREATE") || t[0].Is("ALTER")) return null;
            var call = ProcedureCall(t, t[0].Is("EXEC") || t[0].Is("EXECUTE") ? 1 : 0);
            return call == null ? null : call.Item1;
        }

        /// <summary>
        /// The column definition list that a call of a procedure's function gives: the names and types of the
        /// columns its SELECT returns, asked of PostgreSQL with the parameters as typed nulls.
        /// </summary>
        internal static string ResultColumns(DbCommand command, string procedure)
        {
            string select, arguments;
            using (var lookup = command.Connection.CreateCommand())
            {
                lookup.Transaction = command.Transaction;
                lookup.CommandText = "SELECT p.prosrc, oidvectortypes(p.proargtypes) FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'dbo' AND p.proname = '" + procedure.Replace("'", "''") + "'";
                using (var reader = lookup.ExecuteReader())
                {
                    if (!reader.Read()) return "";
                    select = Regex.Match(reader.GetString(0), @"\$body\$(.*)\$body\$", RegexOptions.Singleline).Groups[1].Value;
                    arguments = reader.GetString(1);
                }
            }
            var types = arguments.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            var columns = new List<string>();
            using (var probe = command.Connection.CreateCommand())
            {
                probe.Transaction = command.Transaction;
                probe.CommandText = "SELECT * FROM (" + Regex.Replace(select, @"\$(\d+)", m => "CAST(NULL AS " + types[int.Parse(m.Groups[1].Value) - 1] + ")") + ") AS result LIMIT 0";
                using (var reader = probe.ExecuteReader())
                    for (int i = 0; i < reader.FieldCount; i++)
                        columns.Add(NpgsqlProviderServices.QuoteIdentifier(reader.GetName(i)) + " " + reader.GetDataTypeName(i));
            }
            // PostgreSQL needs a column definition list when a function that returns SETOF record
            // is called, as in SELECT * FROM "dbo"."f"(...) AS result("Id" integer), while a SQL
            // Server procedure's result set carries its own columns.
            return " AS result(" + string.Join(", ", columns) + ")";
        }

        /// <summary>The procedure's name and the index of its first argument, or null when the batch is no call.</summary>
        private static Tuple<string, int> ProcedureCall(List<Tok> t, int start)
        {
            int i = start;
            string name = null;
            while (i < t.Count && (t[i].Kind == K.Ident || t[i].Kind == K.Word && !Translation.IsStatementWord(t[i].Text) && !t[i].Text.StartsWith("sp_", StringComparison.OrdinalIgnoreCase)))
            {
                name = t[i++].Text;
                if (i < t.Count && t[i].IsSym(".")) i++;
                else break;
            }
            if (name == null || i == start) return null;
            for (int a = i; a < t.Count; a++)
                if (!((a - i) % 2 == 0 ? t[a].Kind == K.Var : t[a].IsSym(",")))
                    return null;
            return start == 0 && i == t.Count ? null : Tuple.Create(name, i);
        }

        /// <summary>"SELECT * FROM sys.indexes WHERE name = 'IX' AND object_id = OBJECT_ID('T')": the same question to pg_indexes.</summary>
        private static string IndexLookups(string sql)
        {
            return Regex.Replace(sql, @"SELECT\s+\*\s+FROM\s+sys\.indexes\s+WHERE\s+name\s*=\s*'([^']+)'\s+AND\s+object_id\s*=\s*OBJECT_ID\s*\(\s*'\[?([^'\]]+)\]?'\s*\)", m =>
                "SELECT 1 FROM pg_indexes WHERE schemaname = 'dbo' AND indexname = '" + NpgsqlMigrationSqlGenerator.IndexName(m.Groups[2].Value, m.Groups[1].Value) + "'", RegexOptions.IgnoreCase);
        }

        private static string StripComments(string sql)
        {
            var builder = new StringBuilder();
            foreach (var token in Tokenize(sql))
                builder.Append(token.Kind == K.Str ? "''" : token.Kind == K.Ident ? "\"" + token.Text + "\"" : token.Kind == K.Var ? "@" + token.Text : token.Text).Append(' ');
            return builder.ToString();
        }

        /// <summary>A column default written in T-SQL (DefaultValueSql), with no catalog at hand.</summary>
        internal static string TranslateExpression(string sql)
        {
            var translator = new Translation(new Catalog(), new HashSet<string>(StringComparer.OrdinalIgnoreCase));
            var tokens = Tokenize(sql);
            translator.Expressions(tokens);
            return Translation.Text(tokens, false);
        }

        /// <summary>The PostgreSQL text of a T-SQL batch; parameters are the command's parameter names (without @).</summary>
        internal static string Translate(string sql, Catalog catalog, ICollection<string> parameters)
        {
            var translation = new Translation(catalog, new HashSet<string>(parameters, StringComparer.OrdinalIgnoreCase));
            return translation.Batch(sql);
        }

        // Tokens

        internal enum K { Word, Ident, Str, Num, Var, Sym, Raw }

        internal sealed class Tok
        {
            public K Kind;
            public string Text;
            public Tok(K kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) { return Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
            public bool IsSym(string symbol) { return Kind == K.Sym && Text == symbol; }
            public string Upper { get { return Text.ToUpperInvariant(); } }
            public override string ToString() { return Kind + ":" + Text; }
        }

        internal static List<Tok> Tokenize(string sql)
        {
            var tokens = new List<Tok>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = end < 0 ? n : end + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'')
                {
                    var text = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { text.Append('\''); i += 2; continue; } i++; break; }
                        text.Append(sql[i++]);
                    }
                    tokens.Add(new Tok(K.Str, text.ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    var text = new StringBuilder();
                    i++;
                    while (i < n)
                    {
                        if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { text.Append(close); i += 2; continue; } i++; break; }
                        text.Append(sql[i++]);
                    }
                    tokens.Add(new Tok(K.Ident, text.ToString()));
                    continue;
                }
                if (char.IsDigit(c) || c == '.' && i + 1 < n && char.IsDigit(sql[i + 1]) && (tokens.Count == 0 || tokens[tokens.Count - 1].Kind == K.Sym))
                {
                    int start = i;
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    tokens.Add(new Tok(K.Num, sql.Substring(start, i - start)));
                    continue;
                }
                if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
                {
                    int start = i;
                    i++;
                    if (c == '@' && i < n && sql[i] == '@') i++;
                    while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '#')) i++;
                    var word = sql.Substring(start, i - start);
                    tokens.Add(c == '@' ? new Tok(K.Var, word.Substring(1)) : new Tok(K.Word, word));
                    continue;
                }
                if (c == '(')
                {
                    // A subquery the provider wrote itself (the batch stand-ins embed EF's query text) stays as it is.
                    int close = RawClose(sql, i);
                    if (close > 0 && GeneratedSql.IsGenerated(sql.Substring(i + 1, close - i - 1)))
                    {
                        tokens.Add(new Tok(K.Raw, sql.Substring(i, close - i + 1)));
                        i = close + 1;
                        continue;
                    }
                }
                if (i + 1 < n)
                {
                    var two = sql.Substring(i, 2);
                    if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "::" || two == "||")
                    {
                        tokens.Add(new Tok(K.Sym, two));
                        i += 2;
                        continue;
                    }
                }
                tokens.Add(new Tok(K.Sym, c.ToString()));
                i++;
            }
            return tokens;
        }

        /// <summary>The ')' closing the '(' at open, quotes respected; -1 when the parenthesis doesn't hold a SELECT.</summary>
        private static int RawClose(string sql, int open)
        {
            int start = open + 1;
            while (start < sql.Length && char.IsWhiteSpace(sql[start])) start++;
            if (string.Compare(sql, start, "SELECT", 0, 6, StringComparison.OrdinalIgnoreCase) != 0)
                return -1;
            int depth = 0;
            for (int i = open; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int end = sql.IndexOf(c, i + 1);
                    if (end < 0) return -1;
                    i = end;
                    continue;
                }
                if (c == '(') depth++;
                if (c == ')' && --depth == 0) return i;
            }
            return -1;
        }

        // The catalog

        internal sealed class Column
        {
            public string Name;
            public string Type;
            public bool Identity;
        }

        internal sealed class Catalog
        {
            public readonly Dictionary<string, string> Tables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public readonly Dictionary<string, List<Column>> Columns = new Dictionary<string, List<Column>>(StringComparer.OrdinalIgnoreCase);

            internal static Catalog Load(DbConnection connection, DbTransaction transaction)
            {
                var catalog = new Catalog();
                using (var command = connection.CreateCommand())
                {
                    command.Transaction = transaction;
                    command.CommandText = "SELECT c.relname, a.attname, format_type(a.atttypid, a.atttypmod), a.attidentity <> '' FROM pg_attribute a "
                        + "JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace s ON s.oid = c.relnamespace "
                        + "WHERE s.nspname = 'dbo' AND c.relkind IN ('r', 'p', 'v') AND a.attnum > 0 AND NOT a.attisdropped ORDER BY c.relname, a.attnum";
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            catalog.Add(reader.GetString(0), new Column { Name = reader.GetString(1), Type = reader.GetString(2), Identity = reader.GetBoolean(3) });
                }
                return catalog;
            }

            internal void Add(string table, Column column)
            {
                Tables[table] = table;
                List<Column> columns;
                if (!Columns.TryGetValue(table, out columns))
                    Columns[table] = columns = new List<Column>();
                columns.Add(column);
            }

            internal Column Find(string table, string column)
            {
                List<Column> columns;
                return table != null && Columns.TryGetValue(table, out columns) ? columns.FirstOrDefault(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase)) : null;
            }
        }

        // Translation of one batch

        private sealed class Translation
        {
            private readonly Catalog catalog;
            private readonly HashSet<string> parameters;
            private readonly Dictionary<string, string> variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            private bool procedural;
            private List<Tok> tokens;
            private int position;

            internal Translation(Catalog catalog, HashSet<string> parameters)
            {
                this.catalog = catalog;
                this.parameters = parameters;
            }

            private static readonly HashSet<string> StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "INSERT", "UPDATE", "DELETE", "SELECT", "SET", "DECLARE", "IF", "WHILE", "BEGIN", "PRINT", "RETURN", "TRUNCATE",
                "CREATE", "DROP", "ALTER", "GO", "EXEC", "EXECUTE",
            };

            internal string Batch(string sql)
            {
                tokens = Tokenize(IndexLookups(sql));
                position = 0;
                if (IsProcedure(tokens))
                    return Procedure();
                procedural = tokens.Any(t => t.Is("DECLARE") || t.Is("WHILE") || t.Is("IF"))
                    || tokens.Any(t => t.Kind == K.Var && !parameters.Contains(t.Text) && !t.Text.StartsWith("@"));
                var body = new List<string>();
                while (position < tokens.Count)
                    Node(body, "");
                if (!procedural)
                    return string.Join(";\n", body.Where(s => s.Length > 0));
                var declarations = string.Concat(variables.Select(v => "    v_" + v.Key.ToLowerInvariant() + " " + v.Value + ";\n"));
                // An UPDATE or DELETE in a procedural batch reworks rows an older database held: where it meets a
                // table or column that the lost model snapshots would have built by then, it is passed over, and the
                // batch's other statements (seed rows) still run.
                return "DO $tsql$\nDECLARE\n" + declarations + "BEGIN\n" + string.Concat(body.Select(s => s.Length == 0 ? ""
                    : s.StartsWith("UPDATE") || s.StartsWith("DELETE") ? "BEGIN\n" + s + ";\nEXCEPTION WHEN undefined_column OR undefined_table THEN RAISE WARNING 'passed over: %', SQLERRM;\nEND;\n"
                    : s + ";\n")) + "END\n$tsql$";
            }

            internal static bool IsStatementWord(string word)
            {
                return StatementWords.Contains(word);
            }

            private string Procedure()
            {
                var t = tokens.Where(x => !x.IsSym(";")).ToList();
                int start = t[0].Is("EXEC") || t[0].Is("EXECUTE") ? 1 : 0;
                if (t[start].Is("sp_rename"))
                {
                    var old = Tokenize(t[start + 1].Text).Last(x => x.Kind == K.Ident || x.Kind == K.Word).Text;
                    return "ALTER FUNCTION \"dbo\"." + Quote(old) + " RENAME TO " + Quote(t[start + 3].Text);
                }
                var call = ProcedureCall(t, start);
                if (call != null)
                    return "SELECT * FROM \"dbo\"." + Quote(call.Item1) + "(" + Text(t.Skip(call.Item2).ToList(), false) + ")";
                // CREATE or ALTER PROCEDURE name (@p type, ...) AS [BEGIN] [SET NOCOUNT ON] SELECT ... [END]
                int i = 2;
                string name = null;
                for (; !t[i].IsSym("(") && t[i].Kind != K.Var && !t[i].Is("AS"); i++)
                    if (t[i].Kind != K.Sym) name = t[i].Text;
                var header = new List<Tok>();
                for (int depth = 0; !(depth == 0 && t[i].Is("AS")); i++)
                {
                    if (t[i].IsSym("(")) depth++;
                    if (t[i].IsSym(")")) depth--;
                    header.Add(t[i]);
                }
                if (header.Count > 0 && header[0].IsSym("(")) header = header.Skip(1).Take(header.Count - 2).ToList();
                var names = new List<string>();
                var types = new List<string>();
                foreach (var part in Split(header, ",").Where(p => p.Count > 0))
                {
                    names.Add(part[0].Text);
                    types.Add(TypeName(part.Skip(1).Where(x => !x.Is("AS")).ToList()));
                }
                var body = t.Skip(i + 1).ToList();
                if (body.Count > 1 && body[0].Is("BEGIN") && body[body.Count - 1].Is("END"))
                    body = body.Skip(1).Take(body.Count - 2).ToList();
                // The parameters become the function's: $1, $2, ... The migration that creates a procedure meets a
                // catalog without the model's later columns (they come with the last migration): a column after '.'
                // and a column alias keep their case, as on SQL Server.
                tokens = body.Select((x, n) => x.Kind == K.Var && names.Contains(x.Text, StringComparer.OrdinalIgnoreCase)
                    ? new Tok(K.Raw, "$" + (names.FindIndex(p => p.Equals(x.Text, StringComparison.OrdinalIgnoreCase)) + 1))
                    : x.Kind == K.Word && n > 0 && (body[n - 1].IsSym(".") || body[n - 1].Is("AS") && !(n + 1 < body.Count && body[n + 1].IsSym(")"))) ? new Tok(K.Ident, x.Text)
                    : x).ToList();
                position = 0;
                procedural = false;
                var statements = new List<string>();
                while (position < tokens.Count)
                    Node(statements, "");
                var select = statements.Single(x => x.Length > 0);
                // The function returns records: the SELECT runs as dynamic SQL, so that the columns it names need to
                // be there only when it is called (the model's later columns come with the last migration), and
                // the caller gives the columns (ResultColumns).
                return (t[0].Is("ALTER") ? "CREATE OR REPLACE" : "CREATE") + " FUNCTION \"dbo\"." + Quote(name) + "(" + string.Join(", ", types)
                    + ") RETURNS SETOF record LANGUAGE plpgsql AS $procedure$\nBEGIN\nRETURN QUERY EXECUTE $body$" + select + "$body$"
                    + (types.Count > 0 ? " USING " + string.Join(", ", types.Select((x, n) => "$" + (n + 1))) : "") + ";\nEND\n$procedure$";
            }

            private Tok Peek(int offset = 0)
            {
                return position + offset < tokens.Count ? tokens[position + offset] : null;
            }

            /// <summary>One statement or control block, appended to output as PostgreSQL statements (without the final ';').</summary>
            private void Node(List<string> output, string indent)
            {
                var t = Peek();
                if (t.IsSym(";")) { position++; return; }
                if (t.Is("GO")) { position++; return; }
                if (t.Is("BEGIN"))
                {
                    position++;
                    while (position < tokens.Count && !Peek().Is("END"))
                        Node(output, indent);
                    position++;
                    return;
                }
                if (t.Is("IF") || t.Is("WHILE"))
                {
                    position++;
                    var condition = Condition();
                    Resolve(condition);
                    Expressions(condition);
                    var then = new List<string>();
                    Node(then, indent + "    ");
                    while (Peek() != null && Peek().IsSym(";")) position++;
                    var sql = new StringBuilder();
                    sql.Append(t.Is("IF") ? "IF " : "WHILE ").Append(Text(condition, true)).Append(t.Is("IF") ? " THEN\n" : " LOOP\n");
                    foreach (var s in then) sql.Append(s).Append(";\n");
                    if (t.Is("IF") && Peek() != null && Peek().Is("ELSE"))
                    {
                        position++;
                        var otherwise = new List<string>();
                        Node(otherwise, indent + "    ");
                        sql.Append("ELSE\n");
                        foreach (var s in otherwise) sql.Append(s).Append(";\n");
                    }
                    sql.Append(t.Is("IF") ? "END IF" : "END LOOP");
                    output.Add(sql.ToString());
                    return;
                }
                var statement = Statement();
                output.AddRange(Translate(statement));
            }

            /// <summary>The condition of IF/WHILE: up to the statement it guards.</summary>
            private List<Tok> Condition()
            {
                var condition = new List<Tok>();
                int depth = 0;
                while (position < tokens.Count)
                {
                    var t = Peek();
                    if (depth == 0 && condition.Count > 0 && t.Kind == K.Word && StatementWords.Contains(t.Text)) break;
                    if (t.IsSym("(")) depth++;
                    if (t.IsSym(")")) depth--;
                    condition.Add(t);
                    position++;
                }
                return condition;
            }

            /// <summary>One simple statement: up to ';', END/ELSE, or the start of the next statement.</summary>
            private List<Tok> Statement()
            {
                var statement = new List<Tok>();
                int depth = 0, caseDepth = 0;
                var first = Peek();
                bool sawSet = false, sawRows = false;
                while (position < tokens.Count)
                {
                    var t = Peek();
                    if (depth == 0 && caseDepth == 0 && statement.Count > 0)
                    {
                        if (t.IsSym(";")) { position++; break; }
                        if (t.Kind == K.Word)
                        {
                            var previous = statement[statement.Count - 1];
                            var word = t.Upper;
                            if (word == "END" || word == "ELSE") break;
                            if (word == "SET" && first.Is("UPDATE") && !sawSet) { sawSet = true; }
                            else if (word == "SELECT" && (previous.Is("UNION") || previous.Is("ALL") || previous.Is("EXCEPT") || previous.Is("INTERSECT") || first.Is("INSERT") && !sawRows)) { sawRows = true; }
                            else if ((word == "UPDATE" || word == "DELETE") && previous.Is("ON")) { }
                            else if ((word == "DROP" || word == "ALTER" || word == "ADD") && first.Is("ALTER")) { }
                            else if (word == "VALUES") { sawRows = true; }
                            else if (word == "SET" && first.Is("SET")) { }
                            else if (StatementWords.Contains(word)) break;
                        }
                    }
                    if (t.IsSym("(")) depth++;
                    if (t.IsSym(")")) depth--;
                    if (t.Is("CASE")) caseDepth++;
                    if (t.Is("END") && caseDepth > 0) caseDepth--;
                    statement.Add(t);
                    position++;
                }
                return statement;
            }

            // Statements

            private IEnumerable<string> Translate(List<Tok> s)
            {
                if (s.Count == 0) return new string[0];
                var first = s[0];
                if (first.Is("DECLARE"))
                    return Declare(s);
                if (first.Is("SET"))
                    return Set(s);
                if (first.Is("PRINT"))
                    return new string[0];
                if (first.Is("CREATE") && s.Any(t => t.Is("TABLE")))
                    return new[] { CreateTable(s) };
                if (first.Is("CREATE") && s.Any(t => t.Is("INDEX")))
                    return CreateIndex(s);
                if (first.Is("DROP") && s.Count > 1 && s[1].Is("INDEX"))
                    return new[] { DropIndex(s) };
                Resolve(s);
                if (first.Is("UPDATE"))
                    s = Update(s);
                else if (first.Is("DELETE"))
                    s = Delete(s);
                else if (first.Is("INSERT"))
                    Insert(s);
                Expressions(s);
                // Inside PL/pgSQL a SELECT needs a destination for its rows, so it becomes SELECT
                // ... INTO or PERFORM; a DO block returns no rows to the caller at all, unlike a
                // T-SQL batch, which does.
                if (procedural && first.Is("SELECT"))
                    return new[] { SelectInto(s) };
                return new[] { Text(s, procedural) };
            }

            private IEnumerable<string> Declare(List<Tok> s)
            {
                var output = new List<string>();
                foreach (var part in Split(s.Skip(1).ToList(), ","))
                {
                    if (part.Count < 2 || part[0].Kind != K.Var) continue;
                    int equals = part.FindIndex(t => t.IsSym("="));
                    var type = equals < 0 ? part.Skip(1).ToList() : part.Skip(1).Take(equals - 1).ToList();
                    if (type.Count > 0 && type[0].Is("AS")) type.RemoveAt(0);
                    variables[part[0].Text] = TypeName(type);
                    if (equals > 0)
                    {
                        var value = part.Skip(equals + 1).ToList();
                        Resolve(value);
                        Expressions(value);
                        output.Add("v_" + part[0].Text.ToLowerInvariant() + " := " + Text(value, true));
                    }
                }
                return output;
            }

            private IEnumerable<string> Set(List<Tok> s)
            {
                if (s.Count > 2 && s[1].Kind == K.Var)
                {
                    var value = s.Skip(3).ToList();
                    Resolve(value);
                    Expressions(value);
                    return new[] { "v_" + s[1].Text.ToLowerInvariant() + " := " + Text(value, true) };
                }
                if (s.Count > 2 && s[1].Is("IDENTITY_INSERT"))
                {
                    // IDENTITY_INSERT ON gives nothing, because a GENERATED BY DEFAULT identity
                    // takes explicit values at any time, while SQL Server refuses them until the
                    // option is on. SQL Server also moves its identity past explicit values by
                    // itself, but PostgreSQL's sequence does not, so switching the option OFF
                    // resets the sequence.
                    if (!s[s.Count - 1].Is("OFF")) return new string[0];
                    var table = s.Skip(2).Take(s.Count - 3).ToList();
                    Resolve(table);
                    var name = TableOf(table);
                    var identity = name == null ? null : catalog.Columns[name].FirstOrDefault(c => c.Identity);
                    if (identity == null) return new string[0];
                    // Rows were given explicit ids: the identity's sequence moves past the largest.
                    var quoted = "\"dbo\"." + Quote(name);
                    // setval with false makes the next generated value exactly the one given: with
                    // explicit ids up to 40 the next id is 41, and on an empty table it is 1.
                    return new[] { (procedural ? "PERFORM" : "SELECT") + " setval(pg_get_serial_sequence(" + Literal(quoted) + ", " + Literal(identity.Name) + "), COALESCE((SELECT MAX(" + Quote(identity.Name) + ") FROM " + quoted + "), 0) + 1, false)" };
                }
                if (s.Count > 1 && s[1].Is("TRANSACTION"))
                    return new[] { Text(s, procedural) };
                // SET NOCOUNT and other session options have no counterpart.
                return new string[0];
            }

            /// <summary>SELECT @a = x, @b = y FROM ... inside a DO block: SELECT x, y INTO v_a, v_b FROM ...</summary>
            private string SelectInto(List<Tok> s)
            {
                int from = IndexAtDepth(s, 1, t => t.Is("FROM"));
                var list = Split(s.Skip(1).Take((from < 0 ? s.Count : from) - 1).ToList(), ",");
                if (!list.All(item => item.Count > 2 && item[0].Kind == K.Var && item[1].IsSym("=")))
                    return "PERFORM " + Text(s.Skip(1).ToList(), true);
                var sql = "SELECT " + string.Join(", ", list.Select(item => Text(item.Skip(2).ToList(), true)))
                    + " INTO " + string.Join(", ", list.Select(item => "v_" + item[0].Text.ToLowerInvariant()));
                if (from >= 0) sql += " " + Text(s.Skip(from).ToList(), true);
                return sql;
            }

            private string CreateTable(List<Tok> s)
            {
                int open = s.FindIndex(t => t.IsSym("("));
                var nameTokens = s.Skip(2).Take(open - 2).ToList();
                var name = nameTokens[nameTokens.Count - 1].Text;
                int close = Matching(s, open);
                var elements = new List<string>();
                var content = s.Skip(open + 1).Take(close - open - 1).ToList();
                foreach (var raw in Split(content, ","))
                {
                    if (raw.Count == 0) continue;
                    var parts = new List<List<Tok>> { raw };
                    int constraint = IndexAtDepth(raw, 1, t => t.Is("CONSTRAINT"));
                    if (constraint > 0 && IndexAtDepth(raw, constraint, t => t.Is("KEY")) > 0 && !(raw[0].Is("CONSTRAINT")))
                        parts = new List<List<Tok>> { raw.Take(constraint).ToList(), raw.Skip(constraint).ToList() };
                    foreach (var element in parts)
                    {
                        var first = element[0];
                        if (first.Kind == K.Word && (first.Is("CONSTRAINT") || first.Is("PRIMARY") || first.Is("FOREIGN") || first.Is("UNIQUE")))
                        {
                            // PostgreSQL has no clustered indexes, and its PRIMARY KEY and UNIQUE
                            // constraints take no ASC or DESC in their column lists, so these
                            // words are dropped.
                            var kept = element.Where(t => !(t.Is("CLUSTERED") || t.Is("NONCLUSTERED") || t.Is("ASC") || t.Is("DESC"))).ToList();
                            Resolve(kept);
                            // PostgreSQL keeps names to 63 bytes where SQL Server allows 128
                            // characters, so a longer constraint name is replaced by
                            // ConstraintName's.
                            elements.Add(Text(kept.Select(t => t.Kind == K.Ident && t.Text.Length > 63 ? new Tok(K.Ident, NpgsqlMigrationSqlGenerator.ConstraintName(t.Text)) : t).ToList(), false));
                            continue;
                        }
                        elements.Add(ColumnDefinition(name, element));
                    }
                }
                catalog.Tables[name] = name;
                return "CREATE TABLE \"dbo\"." + Quote(name) + " (\n    " + string.Join(",\n    ", elements) + "\n)";
            }

            private string ColumnDefinition(string table, List<Tok> element)
            {
                var column = element[0].Text;
                int i = 1;
                var type = new List<Tok> { element[i++] };
                if (i < element.Count && element[i].IsSym("("))
                {
                    int close = Matching(element, i);
                    type.AddRange(element.Skip(i).Take(close - i + 1));
                    i = close + 1;
                }
                var pgType = TypeName(type);
                catalog.Add(table, new Column { Name = column, Type = pgType, Identity = element.Any(t => t.Is("IDENTITY")) });
                var sql = new StringBuilder(Quote(column)).Append(' ').Append(pgType);
                while (i < element.Count)
                {
                    var t = element[i];
                    if (t.Is("IDENTITY"))
                    {
                        sql.Append(" GENERATED BY DEFAULT AS IDENTITY");
                        i++;
                        // The seed and increment in IDENTITY(seed, increment) are skipped, so the
                        // column counts from 1 by 1: IDENTITY(100, 5) gives 1, 2, 3 here where SQL
                        // Server gives 100, 105, 110.
                        if (i < element.Count && element[i].IsSym("(")) i = Matching(element, i) + 1;
                    }
                    else if (t.Is("DEFAULT"))
                    {
                        i++;
                        var value = new List<Tok>();
                        int depth = 0;
                        while (i < element.Count && (depth > 0 || value.Count == 0 || element[i].IsSym("(") || !(element[i].Is("NOT") || element[i].Is("NULL"))))
                        {
                            if (element[i].IsSym("(")) depth++;
                            if (element[i].IsSym(")")) depth--;
                            value.Add(element[i++]);
                            if (depth == 0 && value.Count > 0 && !(i < element.Count && element[i].IsSym("("))) break;
                        }
                        var literal = value.Where(v => !v.IsSym("(") && !v.IsSym(")")).ToList();
                        if (pgType == "boolean" && literal.Count == 1 && literal[0].Kind == K.Num)
                            sql.Append(" DEFAULT ").Append(literal[0].Text == "0" ? "false" : "true");
                        else
                        {
                            Expressions(value);
                            sql.Append(" DEFAULT ").Append(Text(value, false));
                        }
                    }
                    else
                    {
                        sql.Append(' ').Append(t.Text);
                        i++;
                    }
                }
                return sql.ToString();
            }

            private IEnumerable<string> CreateIndex(List<Tok> s)
            {
                int on = s.FindIndex(t => t.Is("ON"));
                var index = s[on - 1].Text;
                int open = s.FindIndex(on, t => t.IsSym("("));
                var tableTokens = s.Skip(on + 1).Take(open - on - 1).ToList();
                Resolve(tableTokens);
                var table = TableOf(tableTokens) ?? tableTokens[tableTokens.Count - 1].Text;
                var rest = s.Skip(open).Where(t => !t.Is("ASC")).ToList();
                Resolve(rest);
                // Index names are unique per table on SQL Server but per schema on PostgreSQL, so
                // the stored name comes from IndexName with the table and index; the T-SQL name is
                // kept as the index's comment.
                var name = NpgsqlMigrationSqlGenerator.IndexName(table, index);
                return new[]
                {
                    "CREATE " + (s.Take(on).Any(t => t.Is("UNIQUE")) ? "UNIQUE " : "") + "INDEX " + Quote(name) + " ON \"dbo\"." + Quote(table) + " " + Text(rest, false),
                    "COMMENT ON INDEX \"dbo\"." + Quote(name) + " IS " + Literal(index),
                };
            }

            private string DropIndex(List<Tok> s)
            {
                int on = s.FindIndex(t => t.Is("ON"));
                var tableTokens = s.Skip(on + 1).ToList();
                Resolve(tableTokens);
                var table = TableOf(tableTokens) ?? tableTokens[tableTokens.Count - 1].Text;
                return "DROP INDEX \"dbo\"." + Quote(NpgsqlMigrationSqlGenerator.IndexName(table, s[on - 1].Text));
            }

            /// <summary>UPDATE TOP (n), UPDATE ... FROM with joins, and qualified SET columns, in PostgreSQL's form.</summary>
            private List<Tok> Update(List<Tok> s)
            {
                int set = IndexAtDepth(s, 1, t => t.Is("SET"));
                var target = s.Skip(1).Take(set - 1).ToList();
                List<Tok> top = null;
                if (target.Count > 0 && target[0].Is("TOP"))
                {
                    int close = Matching(target, 1);
                    top = target.Skip(2).Take(close - 2).ToList();
                    target = target.Skip(close + 1).ToList();
                }
                int from = IndexAtDepth(s, set, t => t.Is("FROM"));
                int where = IndexAtDepth(s, set, t => t.Is("WHERE"));
                var assignments = s.Skip(set + 1).Take((from >= 0 ? from : where >= 0 ? where : s.Count) - set - 1).ToList();
                var condition = where >= 0 ? s.Skip(where + 1).ToList() : new List<Tok>();
                var result = new List<Tok> { s[0] };
                List<Tok> others = new List<Tok>();
                var conditions = new List<List<Tok>>();
                var targetTable = target;
                string alias = null;
                if (from >= 0)
                {
                    var items = FromItems(s.Skip(from + 1).Take((where >= 0 ? where : s.Count) - from - 1).ToList());
                    // PostgreSQL would join a table named again in UPDATE's FROM as a second copy
                    // of the target, where SQL Server's UPDATE ... FROM takes it to be the target
                    // itself, so that item is taken out and its alias moved onto the target.
                    var mine = items.FirstOrDefault(item => Matches(item, target));
                    if (mine != null)
                    {
                        targetTable = mine.Table;
                        alias = mine.Alias;
                        items.Remove(mine);
                    }
                    // A LEFT JOINed table can't see the target in PostgreSQL: its columns are read by subqueries.
                    foreach (var left in items.Where(item => item.Left && item.On != null).ToList())
                    {
                        assignments = Lookups(assignments, left);
                        condition = Lookups(condition, left);
                        items.Remove(left);
                    }
                    others = JoinItems(items, conditions);
                }
                result.AddRange(targetTable);
                if (alias != null) { result.Add(new Tok(K.Word, "AS")); result.Add(new Tok(K.Word, alias)); }
                result.Add(new Tok(K.Word, "SET"));
                result.AddRange(Join(Split(assignments, ",").Select(Assignment), ","));
                if (others.Count > 0) { result.Add(new Tok(K.Word, "FROM")); result.AddRange(others); }
                if (top != null)
                {
                    // UPDATE TOP (n): the first n rows the condition selects.
                    var inner = new List<Tok> { new Tok(K.Word, "SELECT"), new Tok(K.Word, "ctid"), new Tok(K.Word, "FROM") };
                    inner.AddRange(targetTable);
                    if (condition.Count > 0) { inner.Add(new Tok(K.Word, "WHERE")); inner.AddRange(condition); }
                    inner.Add(new Tok(K.Word, "LIMIT"));
                    inner.AddRange(top);
                    condition = new List<Tok> { new Tok(K.Word, "ctid"), new Tok(K.Sym, "="), new Tok(K.Word, "ANY"), new Tok(K.Sym, "("), new Tok(K.Word, "ARRAY"), new Tok(K.Sym, "(") };
                    condition.AddRange(inner);
                    condition.Add(new Tok(K.Sym, ")"));
                    condition.Add(new Tok(K.Sym, ")"));
                }
                Where(result, conditions, condition);
                return result;
            }

            /// <summary>Each reference to a column of a LEFT JOINed item becomes (SELECT that column FROM the item WHERE its ON condition).</summary>
            private static List<Tok> Lookups(List<Tok> s, FromItem item)
            {
                var name = item.Alias ?? item.Table[item.Table.Count - 1].Text;
                var result = new List<Tok>();
                for (int i = 0; i < s.Count; i++)
                {
                    int start = i;
                    while (i + 2 < s.Count && s[i + 1].IsSym(".") && (s[i].Kind == K.Word || s[i].Kind == K.Ident) && !string.Equals(s[i].Text, name, StringComparison.OrdinalIgnoreCase)) i += 2;
                    if (i + 2 < s.Count && s[i + 1].IsSym(".") && string.Equals(s[i].Text, name, StringComparison.OrdinalIgnoreCase) && (s[i].Kind == K.Word || s[i].Kind == K.Ident))
                    {
                        result.Add(new Tok(K.Sym, "("));
                        result.Add(new Tok(K.Word, "SELECT"));
                        result.AddRange(s.Skip(i).Take(3));
                        result.Add(new Tok(K.Word, "FROM"));
                        result.AddRange(item.Tokens);
                        result.Add(new Tok(K.Word, "WHERE"));
                        result.AddRange(item.On);
                        result.Add(new Tok(K.Sym, ")"));
                        i += 2;
                        continue;
                    }
                    result.AddRange(s.Skip(start).Take(i - start + 1));
                }
                return result;
            }

            private List<Tok> Assignment(List<Tok> assignment)
            {
                int equals = assignment.FindIndex(t => t.IsSym("="));
                if (equals < 1) return assignment;
                // PostgreSQL's SET takes the bare column name.
                var column = assignment[equals - 1];
                var value = assignment.Skip(equals + 1).ToList();
                var result = new List<Tok> { column, new Tok(K.Sym, "=") };
                var type = column.Kind == K.Ident ? ColumnType(column.Text) : null;
                if (type == "boolean" && !(value.Count == 1 && (value[0].Kind == K.Num || value[0].Is("NULL") || value[0].Kind == K.Str)))
                    value = Cast(value, "boolean");
                result.AddRange(value);
                return result;
            }

            /// <summary>DELETE without FROM, and DELETE alias FROM ... JOIN ..., in PostgreSQL's form.</summary>
            private List<Tok> Delete(List<Tok> s)
            {
                int from = IndexAtDepth(s, 1, t => t.Is("FROM"));
                int where = IndexAtDepth(s, 1, t => t.Is("WHERE"));
                if (from == 1)
                    return s;
                var target = s.Skip(1).Take((from >= 0 ? from : where >= 0 ? where : s.Count) - 1).ToList();
                var condition = where >= 0 ? s.Skip(where + 1).ToList() : new List<Tok>();
                var result = new List<Tok> { s[0], new Tok(K.Word, "FROM") };
                if (from < 0)
                {
                    result.AddRange(target);
                    Where(result, new List<List<Tok>>(), condition);
                    return result;
                }
                var items = FromItems(s.Skip(from + 1).Take((where >= 0 ? where : s.Count) - from - 1).ToList());
                var mine = items.FirstOrDefault(item => Matches(item, target));
                var conditions = new List<List<Tok>>();
                if (mine != null)
                {
                    result.AddRange(mine.Table);
                    if (mine.Alias != null) { result.Add(new Tok(K.Word, "AS")); result.Add(new Tok(K.Word, mine.Alias)); }
                    items.Remove(mine);
                }
                else
                    result.AddRange(target);
                var others = JoinItems(items, conditions);
                if (others.Count > 0) { result.Add(new Tok(K.Word, "USING")); result.AddRange(others); }
                Where(result, conditions, condition);
                return result;
            }

            private sealed class FromItem
            {
                public List<Tok> Table;
                public List<Tok> Tokens;
                public string Alias;
                public List<Tok> On;
                public bool Left;
            }

            private List<FromItem> FromItems(List<Tok> from)
            {
                var items = new List<FromItem>();
                var current = new List<Tok>();
                bool left = false;
                Action<bool> finish = nextLeft =>
                {
                    if (current.Count == 0) return;
                    int on = IndexAtDepth(current, 0, t => t.Is("ON"));
                    var tokens = on >= 0 ? current.Take(on).ToList() : current;
                    var item = new FromItem { Tokens = tokens, On = on >= 0 ? current.Skip(on + 1).ToList() : null, Left = left };
                    int asAt = IndexAtDepth(tokens, 0, t => t.Is("AS"));
                    if (asAt >= 0)
                    {
                        item.Table = tokens.Take(asAt).ToList();
                        item.Alias = tokens[asAt + 1].Text;
                    }
                    else if (tokens.Count >= 2 && (tokens[tokens.Count - 1].Kind == K.Word || tokens[tokens.Count - 1].Kind == K.Ident) && !tokens[tokens.Count - 2].IsSym("."))
                    {
                        item.Table = tokens.Take(tokens.Count - 1).ToList();
                        item.Alias = tokens[tokens.Count - 1].Text;
                    }
                    else
                        item.Table = tokens;
                    items.Add(item);
                    current = new List<Tok>();
                    left = nextLeft;
                };
                int depth = 0;
                for (int i = 0; i < from.Count; i++)
                {
                    var t = from[i];
                    if (depth == 0 && (t.Is("INNER") || t.Is("LEFT") || t.Is("RIGHT") || t.Is("OUTER") || t.Is("CROSS") || t.Is("JOIN") || t.IsSym(",")))
                    {
                        bool isLeft = t.Is("LEFT");
                        if (current.Count > 0) finish(isLeft);
                        else if (isLeft) left = true;
                        continue;
                    }
                    if (t.IsSym("(")) depth++;
                    if (t.IsSym(")")) depth--;
                    current.Add(t);
                }
                finish(false);
                return items;
            }

            private static bool Matches(FromItem item, List<Tok> target)
            {
                if (target.Count == 1 && item.Alias != null && string.Equals(item.Alias, target[0].Text, StringComparison.OrdinalIgnoreCase))
                    return true;
                return item.Alias == null && string.Equals(Names(item.Table), Names(target), StringComparison.OrdinalIgnoreCase)
                    || item.Alias == null && item.Table.Count > 0 && target.Count > 0 && string.Equals(item.Table[item.Table.Count - 1].Text, target[target.Count - 1].Text, StringComparison.OrdinalIgnoreCase);
            }

            private static string Names(List<Tok> tokens)
            {
                return string.Join(".", tokens.Where(t => !t.IsSym(".")).Select(t => t.Text));
            }

            /// <summary>The other FROM items as a comma list; their join conditions go to conditions.</summary>
            private static List<Tok> JoinItems(List<FromItem> items, List<List<Tok>> conditions)
            {
                var result = new List<Tok>();
                foreach (var item in items)
                {
                    if (result.Count > 0) result.Add(new Tok(K.Sym, ","));
                    result.AddRange(item.Tokens);
                    if (item.On != null) conditions.Add(item.On);
                }
                return result;
            }

            private static void Where(List<Tok> result, List<List<Tok>> conditions, List<Tok> condition)
            {
                var all = conditions.ToList();
                if (condition.Count > 0) all.Add(condition);
                if (all.Count == 0) return;
                result.Add(new Tok(K.Word, "WHERE"));
                for (int i = 0; i < all.Count; i++)
                {
                    if (i > 0) result.Add(new Tok(K.Word, "AND"));
                    result.Add(new Tok(K.Sym, "("));
                    result.AddRange(all[i]);
                    result.Add(new Tok(K.Sym, ")"));
                }
            }

            /// <summary>INSERT: 0/1 and other values given to boolean columns become booleans, text given to other types is cast.</summary>
            private void Insert(List<Tok> s)
            {
                int i = 1;
                // T-SQL lets INSERT leave out INTO, but PostgreSQL requires it.
                if (i < s.Count && !s[i].Is("INTO")) s.Insert(i, new Tok(K.Word, "INTO"));
                i++;
                int start = i;
                while (i < s.Count && !s[i].IsSym("(") && !s[i].Is("VALUES") && !s[i].Is("SELECT")) i++;
                var table = TableOf(s.Skip(start).Take(i - start).ToList());
                if (table == null) return;
                List<Column> columns;
                if (i < s.Count && s[i].IsSym("("))
                {
                    int close = Matching(s, i);
                    columns = Split(s.Skip(i + 1).Take(close - i - 1).ToList(), ",").Select(c => catalog.Find(table, c.Count > 0 ? c[c.Count - 1].Text : "")).ToList();
                    i = close + 1;
                }
                else
                    columns = catalog.Columns[table].ToList();
                if (i >= s.Count) return;
                if (s[i].Is("VALUES"))
                {
                    int j = i + 1;
                    while (j < s.Count && s[j].IsSym("("))
                    {
                        int close = Matching(s, j);
                        var values = Split(s.Skip(j + 1).Take(close - j - 1).ToList(), ",");
                        var row = Join(values.Select((v, k) => Value(v, k < columns.Count ? columns[k] : null, false)), ",");
                        s.RemoveRange(j + 1, close - j - 1);
                        s.InsertRange(j + 1, row);
                        j = Matching(s, j) + 1;
                        if (j < s.Count && s[j].IsSym(",")) j++;
                    }
                }
                else if (s[i].Is("SELECT"))
                {
                    int listStart = i + 1;
                    while (listStart < s.Count && (s[listStart].Is("DISTINCT") || s[listStart].Is("TOP")))
                        listStart += s[listStart].Is("TOP") ? (s[listStart + 1].IsSym("(") ? Matching(s, listStart + 1) - listStart + 1 : 2) : 1;
                    int from = IndexAtDepth(s, listStart, t => t.Is("FROM"));
                    int end = from >= 0 ? from : s.Count;
                    var values = Split(s.Skip(listStart).Take(end - listStart).ToList(), ",");
                    var list = Join(values.Select((v, k) => Value(v, k < columns.Count ? columns[k] : null, true)), ",");
                    s.RemoveRange(listStart, end - listStart);
                    s.InsertRange(listStart, list);
                }
            }

            private List<Tok> Value(List<Tok> value, Column column, bool selected)
            {
                if (column == null || value.Count == 0) return value;
                var expression = value;
                var alias = new List<Tok>();
                int asAt = IndexAtDepth(value, 0, t => t.Is("AS"));
                if (selected && asAt > 0) { expression = value.Take(asAt).ToList(); alias = value.Skip(asAt).ToList(); }
                // In INSERT ... SELECT, PostgreSQL types a bare string literal as text, which has
                // no assignment cast to integer, date or other such columns, while VALUES fits
                // literals to the column's type; SQL Server converts in both cases, so only
                // selected strings going to non-text columns get a CAST.
                if (column.Type == "boolean")
                {
                    // SQL Server's bit takes 0 and 1, but an integer cannot go into a PostgreSQL
                    // boolean column without an explicit cast. So a number becomes false or true,
                    // a string or NULL stays as it is because both databases accept it, and any
                    // other expression is cast.
                    if (expression.Count == 1 && expression[0].Kind == K.Num)
                        expression = new List<Tok> { new Tok(K.Word, expression[0].Text == "0" ? "false" : "true") };
                    else if (!(expression.Count == 1 && (expression[0].Is("NULL") || expression[0].Kind == K.Str)))
                        expression = Cast(expression, "boolean");
                }
                else if (selected && expression.Count == 1 && expression[0].Kind == K.Str && !column.Type.StartsWith("character") && column.Type != "text")
                    expression = Cast(expression, column.Type);
                return expression.Concat(alias).ToList();
            }

            // Names

            /// <summary>Names take the catalog's casing and are quoted; tables first, then the columns of the statement's tables.</summary>
            private void Resolve(List<Tok> s)
            {
                var tables = new List<string>();
                for (int i = 0; i < s.Count; i++)
                {
                    var t = s[i];
                    if (t.Kind != K.Word && t.Kind != K.Ident) continue;
                    if (t.Kind == K.Word && (Keywords.Contains(t.Text) || i + 1 < s.Count && s[i + 1].IsSym("(") && !(i > 0 && (s[i - 1].IsSym(".") || s[i - 1].Is("INTO") || s[i - 1].Is("INSERT"))))) continue;
                    string table;
                    if (catalog.Tables.TryGetValue(t.Text, out table))
                    {
                        s[i] = new Tok(K.Ident, table);
                        tables.Add(table);
                        // T-SQL finds unqualified tables in dbo; PostgreSQL's search path doesn't hold it.
                        if (!(i > 0 && s[i - 1].IsSym(".")) && !(i + 1 < s.Count && s[i + 1].IsSym(".")))
                        {
                            s.Insert(i, new Tok(K.Ident, "dbo"));
                            s.Insert(i + 1, new Tok(K.Sym, "."));
                            i += 2;
                        }
                    }
                }
                for (int i = 0; i < s.Count; i++)
                {
                    var t = s[i];
                    if (t.Kind == K.Word && t.Is("dbo") && i + 1 < s.Count && s[i + 1].IsSym(".")) { s[i] = new Tok(K.Ident, "dbo"); continue; }
                    if (t.Kind != K.Word && t.Kind != K.Ident) continue;
                    if (t.Kind == K.Word && (Keywords.Contains(t.Text) || i + 1 < s.Count && s[i + 1].IsSym("("))) continue;
                    if (t.Kind == K.Ident && catalog.Tables.ContainsKey(t.Text) && tables.Contains(t.Text)) continue;
                    var column = tables.Select(table => catalog.Find(table, t.Text)).FirstOrDefault(c => c != null);
                    if (column != null)
                        s[i] = new Tok(K.Ident, column.Name);
                }
                statementTables = tables;
            }

            private List<string> statementTables = new List<string>();

            private string ColumnType(string column)
            {
                return statementTables.Select(table => catalog.Find(table, column)).Where(c => c != null).Select(c => c.Type).FirstOrDefault();
            }

            private string TableOf(List<Tok> tokens)
            {
                var last = tokens.LastOrDefault(t => t.Kind == K.Ident || t.Kind == K.Word);
                string table;
                return last != null && catalog.Tables.TryGetValue(last.Text, out table) ? table : null;
            }

            private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "NULL", "IS", "IN", "INSERT", "INTO", "VALUES", "UPDATE", "SET", "DELETE",
                "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "FULL", "CROSS", "GROUP", "BY", "ORDER", "HAVING", "ASC", "DESC",
                "DISTINCT", "TOP", "UNION", "ALL", "EXISTS", "LIKE", "BETWEEN", "CASE", "WHEN", "THEN", "ELSE", "END", "CREATE", "TABLE",
                "INDEX", "UNIQUE", "PRIMARY", "KEY", "FOREIGN", "REFERENCES", "CONSTRAINT", "DEFAULT", "ALTER", "ADD", "DROP", "COLUMN",
                "IF", "BEGIN", "DECLARE", "WHILE", "TRUNCATE", "OVER", "PARTITION", "IDENTITY", "CLUSTERED", "NONCLUSTERED", "CASCADE",
                "WITH", "TRUE", "FALSE", "COLLATE", "ESCAPE", "INTERSECT", "EXCEPT", "RETURN", "PRINT", "USING", "LIMIT", "ANY", "ARRAY",
                "INCLUDE", "TRANSACTION", "ISOLATION", "LEVEL", "READ", "COMMITTED", "UNCOMMITTED", "REPEATABLE", "SERIALIZABLE",
            };

            // Expressions

            private static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "LEFT", "RIGHT", "REPLACE", "LOWER", "UPPER", "LTRIM", "RTRIM", "SUBSTRING", "CONCAT", "TRIM",
            };

            /// <summary>Functions, TOP, + between strings, 0/1 against boolean columns, COUNT as int, SELECT's alias = expression.</summary>
            internal void Expressions(List<Tok> s)
            {
                for (int i = 0; i < s.Count; i++)
                {
                    var t = s[i];
                    if (t.Kind == K.Word && i + 1 < s.Count && s[i + 1].IsSym("("))
                        Function(s, i);
                }
                for (int i = 0; i < s.Count; i++)
                {
                    if (s[i].Is("TOP"))
                        Top(s, i);
                }
                for (int i = 0; i < s.Count; i++)
                {
                    var t = s[i];
                    if (t.Is("SELECT"))
                        SelectAliases(s, i);
                    // In T-SQL, + joins strings as well as adding numbers; PostgreSQL's + only
                    // adds, so where either side is known to be text it becomes ||.
                    if (t.IsSym("+") && i > 0 && i + 1 < s.Count && (IsText(s, i - 1, false) || IsText(s, i + 1, true)))
                        s[i] = new Tok(K.Sym, "||");
                    if ((t.IsSym("=") || t.IsSym("<>") || t.IsSym("!=")) && i > 0 && i + 1 < s.Count)
                    {
                        // PostgreSQL has no = or <> between boolean and integer, where SQL
                        // Server's bit compares with 0 and 1: IsActive = 1 becomes IsActive =
                        // true, and 0 <> Flag becomes false <> Flag.
                        if (IsBoolean(s, i - 1, false) && Bit(s, i + 1)) s[i + 1] = BoolLiteral(s[i + 1]);
                        else if (IsBoolean(s, i + 1, true) && Bit(s, i - 1)) s[i - 1] = BoolLiteral(s[i - 1]);
                    }
                    // In T-SQL ^ is exclusive or, while in PostgreSQL it raises to a power. So 1 ^
                    // a boolean, which flips the bit on SQL Server, becomes NOT followed by the
                    // boolean.
                    if (t.IsSym("^") && i > 0 && s[i - 1].Kind == K.Num && s[i - 1].Text == "1" && IsBoolean(s, i + 1, true))
                    {
                        s[i - 1] = new Tok(K.Word, "NOT");
                        s.RemoveAt(i);
                    }
                }
            }

            private static bool Bit(List<Tok> s, int i)
            {
                return s[i].Kind == K.Num && (s[i].Text == "0" || s[i].Text == "1") && !(i + 1 < s.Count && (s[i + 1].IsSym("+") || s[i + 1].IsSym("-") || s[i + 1].IsSym("*")));
            }

            private static Tok BoolLiteral(Tok bit)
            {
                return new Tok(K.Word, bit.Text == "0" ? "false" : "true");
            }

            private bool IsBoolean(List<Tok> s, int i, bool forward)
            {
                var t = s[i];
                if (t.Kind == K.Var)
                {
                    string type;
                    return variables.TryGetValue(t.Text, out type) && type == "boolean";
                }
                if (t.Kind != K.Ident) return false;
                if (forward && i + 1 < s.Count && s[i + 1].IsSym(".")) return false;
                return ColumnType(t.Text) == "boolean";
            }

            private bool IsText(List<Tok> s, int i, bool forward)
            {
                var t = s[i];
                if (t.Kind == K.Str) return true;
                if (t.Kind == K.Var)
                {
                    string type;
                    return variables.TryGetValue(t.Text, out type) && (type == "text" || type.StartsWith("varchar") || type.StartsWith("char"));
                }
                if (t.Kind == K.Ident)
                {
                    if (forward)
                    {
                        while (i + 2 < s.Count && s[i + 1].IsSym(".")) i += 2;
                        t = s[i];
                    }
                    var type = ColumnType(t.Text);
                    return type != null && (type == "text" || type.StartsWith("character"));
                }
                if (forward && t.Kind == K.Word && i + 1 < s.Count && s[i + 1].IsSym("("))
                    return StringFunctions.Contains(t.Text) || t.Is("CAST") && CastsToText(s, i + 1);
                if (!forward && t.IsSym(")"))
                {
                    int open = MatchingBack(s, i);
                    if (open > 0 && s[open - 1].Kind == K.Word)
                        return StringFunctions.Contains(s[open - 1].Text) || s[open - 1].Is("CAST") && CastsToText(s, open);
                    return open >= 0 && Enumerable.Range(open + 1, i - open - 1).Any(k => s[k].IsSym("||"));
                }
                return false;
            }

            private static bool CastsToText(List<Tok> s, int open)
            {
                int close = Matching(s, open);
                int asAt = IndexAtDepth(s.Skip(open + 1).Take(close - open - 1).ToList(), 0, t => t.Is("AS"));
                if (asAt < 0) return false;
                var type = s[open + 1 + asAt + 1].Text.ToLowerInvariant();
                return type == "text" || type.StartsWith("varchar") || type.StartsWith("char") || type == "character";
            }

            /// <summary>SELECT's "alias = expression" items as "expression AS alias".</summary>
            private void SelectAliases(List<Tok> s, int select)
            {
                int from = IndexAtDepth(s, select + 1, t => t.Is("FROM") || t.Is("INTO"));
                int end = from >= 0 ? from : EndOfScope(s, select + 1);
                int start = select + 1;
                int depth = 0;
                for (int i = start; i <= end; i++)
                {
                    if (i == end || depth == 0 && s[i].IsSym(","))
                    {
                        if (i - start > 2 && s[start].Kind == K.Ident && s[start + 1].IsSym("="))
                        {
                            var alias = s[start];
                            s.RemoveRange(start, 2);
                            i -= 2;
                            end -= 2;
                            s.Insert(i, new Tok(K.Word, "AS"));
                            s.Insert(i + 1, alias);
                            i += 2;
                            end += 2;
                        }
                        start = i + 1;
                        continue;
                    }
                    if (s[i].IsSym("(")) depth++;
                    if (s[i].IsSym(")")) depth--;
                }
            }

            /// <summary>SELECT TOP n ...: LIMIT n at the end of that SELECT.</summary>
            private static void Top(List<Tok> s, int i)
            {
                List<Tok> count;
                int length;
                if (i + 1 < s.Count && s[i + 1].IsSym("("))
                {
                    int close = Matching(s, i + 1);
                    count = s.Skip(i + 2).Take(close - i - 2).ToList();
                    length = close - i + 1;
                }
                else
                {
                    count = new List<Tok> { s[i + 1] };
                    length = 2;
                }
                s.RemoveRange(i, length);
                int end = EndOfScope(s, i);
                s.Insert(end, new Tok(K.Word, "LIMIT"));
                s.InsertRange(end + 1, count);
            }

            /// <summary>The position after the last token of the current parenthesis level (or of a UNION's part).</summary>
            private static int EndOfScope(List<Tok> s, int from)
            {
                int depth = 0;
                for (int i = from; i < s.Count; i++)
                {
                    if (s[i].IsSym("(")) depth++;
                    if (s[i].IsSym(")")) { if (depth == 0) return i; depth--; }
                    if (depth == 0 && (s[i].Is("UNION") || s[i].Is("EXCEPT") || s[i].Is("INTERSECT"))) return i;
                }
                return s.Count;
            }

            private void Function(List<Tok> s, int i)
            {
                var name = s[i].Upper;
                int open = i + 1;
                int close = Matching(s, open);
                var args = Split(s.Skip(open + 1).Take(close - open - 1).ToList(), ",");
                List<Tok> replacement = null;
                switch (name)
                {
                    // SQL Server's ISNULL takes the type of its first argument and cuts the
                    // fallback to fit it; COALESCE takes a common type of all its arguments, so a
                    // longer fallback comes through whole.
                    case "ISNULL": s[i] = new Tok(K.Word, "COALESCE"); return;
                    // SQL Server's LEN leaves out trailing blanks, while PostgreSQL's length
                    // counts them in text and varchar: 'ab ' gives 2 there and 3 here.
                    case "LEN": s[i] = new Tok(K.Word, "length"); return;
                    case "GETDATE":
                    // LOCALTIMESTAMP is the start of the current transaction in the session's time
                    // zone, and it is the same for every statement in that transaction. GETDATE
                    // and SYSDATETIME instead read the server's clock in its own time zone at each
                    // statement.
                    case "SYSDATETIME": replacement = Tokenize("LOCALTIMESTAMP"); break;
                    case "GETUTCDATE":
                    // now() is also the start of the current transaction; AT TIME ZONE 'utc' turns
                    // it into a timestamp without time zone, in UTC.
                    case "SYSUTCDATETIME": replacement = Tokenize("(now() AT TIME ZONE 'utc')"); break;
                    // lastval() gives the value last drawn from any sequence in the session,
                    // including one that a trigger or another default used, and it raises an error
                    // when none has been drawn yet; SCOPE_IDENTITY keeps to the current scope and
                    // gives NULL in that case.
                    case "SCOPE_IDENTITY": replacement = Tokenize("lastval()"); break;
                    case "NEWID": replacement = Tokenize("gen_random_uuid()"); break;
                    case "OBJECT_ID":
                        if (args.Count == 0 || args[0].Count != 1 || args[0][0].Kind != K.Str) return;
                        var names = Tokenize(args[0][0].Text).Where(t => !t.IsSym(".")).Select(t => t.Text).ToList();
                        string table;
                        var objectName = catalog.Tables.TryGetValue(names[names.Count - 1], out table) ? table : names[names.Count - 1];
                        replacement = Tokenize("to_regclass(").Concat(new[] { new Tok(K.Str, "\"dbo\"." + Quote(objectName)) }).Concat(Tokenize(")")).ToList();
                        break;
                    case "COUNT":
                        // PostgreSQL counts in bigint; the program reads counts as int.
                        if (s[i].Text == "count") return;
                        replacement = Tokenize("CAST(count").Concat(s.Skip(i + 1).Take(close - i)).Concat(Tokenize("AS integer)")).ToList();
                        s.RemoveRange(i, close - i + 1);
                        s.InsertRange(i, replacement);
                        return;
                    case "CHARINDEX":
                        if (args.Count < 2) return;
                        // The arguments swap places because strpos takes the searched text first.
                        // A third CHARINDEX argument, the start position, is dropped, and strpos
                        // is case-sensitive, where CHARINDEX under a case-insensitive collation is
                        // not.
                        replacement = Tokenize("strpos(").Concat(args[1]).Concat(Tokenize(",")).Concat(args[0]).Concat(Tokenize(")")).ToList();
                        break;
                    case "LEFT":
                    case "RIGHT":
                        if (args.Count != 2) return;
                        replacement = new List<Tok> { new Tok(K.Word, name.ToLowerInvariant()), new Tok(K.Sym, "(") }.Concat(Cast(args[0], "text")).Concat(Tokenize(",")).Concat(args[1]).Concat(Tokenize(")")).ToList();
                        break;
                    case "DATEPART":
                        if (args.Count != 2) return;
                        replacement = Tokenize("date_part(").Concat(new[] { new Tok(K.Str, DatePart(args[0][0].Text)) }).Concat(Tokenize(",")).Concat(args[1]).Concat(Tokenize(")")).ToList();
                        break;
                    case "DATEADD":
                        if (args.Count != 3) return;
                        replacement = Tokenize("(").Concat(args[2]).Concat(Tokenize("+ (")).Concat(args[1]).Concat(Tokenize(") * interval")).Concat(new[] { new Tok(K.Str, "1 " + DatePart(args[0][0].Text)) }).Concat(Tokenize(")")).ToList();
                        break;
                    case "DATEDIFF":
                        if (args.Count != 3) return;
                        var part = DatePart(args[0][0].Text);
                        var seconds = Tokenize("extract(epoch from (").Concat(args[2]).Concat(Tokenize(") - (")).Concat(args[1]).Concat(Tokenize(")))")).ToList();
                        // SQL Server's DATEDIFF counts the boundaries crossed, while this counts
                        // whole elapsed units: from 23:59 to 00:01 the next day SQL Server gives 1
                        // day, and floor(120 / 86400) gives 0 here. Any other part divides by 1,
                        // giving seconds, which fits second but leaves month, year or week counted
                        // in seconds.
                        var divisor = part == "day" ? "86400" : part == "hour" ? "3600" : part == "minute" ? "60" : part == "millisecond" ? "0.001" : "1";
                        replacement = Tokenize("CAST(floor(").Concat(seconds).Concat(Tokenize("/ " + divisor + ") AS integer)")).ToList();
                        break;
                    case "CONVERT":
                        if (args.Count < 2) return;
                        // CONVERT's third argument, SQL Server's style for turning dates and
                        // numbers into text, is dropped, so the result takes PostgreSQL's default
                        // text form whatever style is given.
                        replacement = Tokenize("CAST(").Concat(args[1]).Concat(Tokenize("AS " + TypeName(args[0]) + ")")).ToList();
                        break;
                    case "CAST":
                        var inner = s.Skip(open + 1).Take(close - open - 1).ToList();
                        int asAt = IndexAtDepth(inner, 0, t => t.Is("AS"));
                        if (asAt < 0) return;
                        replacement = Tokenize("CAST(").Concat(inner.Take(asAt)).Concat(Tokenize("AS " + TypeName(inner.Skip(asAt + 1).ToList()) + ")")).ToList();
                        break;
                    case "IIF":
                        if (args.Count != 3) return;
                        replacement = Tokenize("(CASE WHEN").Concat(args[0]).Concat(Tokenize("THEN")).Concat(args[1]).Concat(Tokenize("ELSE")).Concat(args[2]).Concat(Tokenize("END)")).ToList();
                        break;
                    default:
                        return;
                }
                s.RemoveRange(i, close - i + 1);
                s.InsertRange(i, replacement);
            }

            private static string DatePart(string part)
            {
                switch (part.ToLowerInvariant())
                {
                    case "dd": case "d": case "day": return "day";
                    case "hh": case "hour": return "hour";
                    case "mi": case "n": case "minute": return "minute";
                    // PostgreSQL's second includes the fraction (12.5 for 12.5 s), where SQL
                    // Server's DATEPART gives 12.
                    case "ss": case "s": case "second": return "second";
                    // PostgreSQL's millisecond counts the whole seconds field too: 12.345 s gives
                    // 12345 here and 345 from SQL Server's DATEPART.
                    case "ms": case "millisecond": return "millisecond";
                    case "mm": case "m": case "month": return "month";
                    case "yy": case "yyyy": case "year": return "year";
                    // PostgreSQL's week is the ISO week, which starts on Monday and can put the
                    // first days of January in week 52 or 53; SQL Server counts the week holding 1
                    // January as week 1.
                    case "wk": case "ww": case "week": return "week";
                    // SQL Server numbers weekdays 1 to 7 from the DATEFIRST day (Sunday under
                    // us_english), while PostgreSQL's dow runs from 0 (Sunday) to 6: a Monday
                    // gives 2 there and 1 here.
                    case "dw": case "weekday": return "dow";
                    default: return part.ToLowerInvariant();
                }
            }

            // Helpers

            internal static string TypeName(List<Tok> type)
            {
                if (type.Count == 0) return "text";
                var name = type[0].Text.ToLowerInvariant();
                var args = type.Count > 2 ? string.Concat(type.Skip(2).Take(type.Count - 3).Select(t => t.Text)) : null;
                bool max = args != null && args.Equals("max", StringComparison.OrdinalIgnoreCase);
                switch (name)
                {
                    case "int": case "integer": return "integer";
                    case "bigint": return "bigint";
                    // tinyint holds 0 to 255 on SQL Server, while smallint also takes negatives
                    // and values up to 32767.
                    case "smallint": case "tinyint": return "smallint";
                    case "bit": return "boolean";
                    // A varchar with no length is 1 character in SQL Server's declarations and 30
                    // in CAST or CONVERT, but unbounded in PostgreSQL.
                    case "nvarchar": case "varchar": return args == null || max ? "varchar" : "varchar(" + args + ")";
                    case "nchar": case "char": return args == null ? "char(1)" : "char(" + args + ")";
                    // sysname is nvarchar(128) and not nullable on SQL Server; here it is text
                    // with neither limit.
                    case "ntext": case "text": case "xml": case "sysname": return "text";
                    // SQL Server's datetime keeps time in steps of 1/300 second (.000, .003,
                    // .007), while timestamp(3) keeps every millisecond.
                    case "datetime": case "smalldatetime": return "timestamp(3)";
                    // datetime2 without a precision has 7 digits (100 ns) on SQL Server;
                    // PostgreSQL keeps at most 6 and reduces timestamp(7) to 6 with a warning.
                    case "datetime2": return "timestamp(" + (args ?? "6") + ")";
                    case "date": return "date";
                    // A precision given to time is dropped, so time(0) keeps microseconds here.
                    case "time": return "time";
                    // timestamptz stores the instant and shows it in the session's time zone, so
                    // the offset that datetimeoffset keeps is lost.
                    case "datetimeoffset": return "timestamptz";
                    case "uniqueidentifier": return "uuid";
                    // float(n) is real on SQL Server for n up to 24, but the size is ignored here,
                    // so float(24) becomes double precision.
                    case "float": return "double precision";
                    case "real": return "real";
                    // decimal with no precision is decimal(18,0) on SQL Server, which rounds 1.5
                    // to 2, while unconstrained numeric here keeps 1.5.
                    case "decimal": case "numeric": return args == null ? "numeric" : "numeric(" + args + ")";
                    case "money": return "numeric(19,4)";
                    case "varbinary": case "binary": case "image": return "bytea";
                    default: return string.Join(" ", type.Select(t => t.Text));
                }
            }

            private static List<Tok> Cast(List<Tok> value, string type)
            {
                return Tokenize("CAST(").Concat(value).Concat(Tokenize("AS " + type + ")")).ToList();
            }

            private static int Matching(List<Tok> s, int open)
            {
                int depth = 0;
                for (int i = open; i < s.Count; i++)
                {
                    if (s[i].IsSym("(")) depth++;
                    if (s[i].IsSym(")") && --depth == 0) return i;
                }
                return s.Count - 1;
            }

            private static int MatchingBack(List<Tok> s, int close)
            {
                int depth = 0;
                for (int i = close; i >= 0; i--)
                {
                    if (s[i].IsSym(")")) depth++;
                    if (s[i].IsSym("(") && --depth == 0) return i;
                }
                return -1;
            }

            private static int IndexAtDepth(List<Tok> s, int from, Func<Tok, bool> predicate)
            {
                int depth = 0;
                for (int i = Math.Max(from, 0); i < s.Count; i++)
                {
                    if (depth == 0 && predicate(s[i])) return i;
                    if (s[i].IsSym("(")) depth++;
                    if (s[i].IsSym(")")) depth--;
                    if (depth < 0) return -1;
                }
                return -1;
            }

            private static List<List<Tok>> Split(List<Tok> s, string separator)
            {
                var parts = new List<List<Tok>> { new List<Tok>() };
                int depth = 0, caseDepth = 0;
                foreach (var t in s)
                {
                    if (depth == 0 && caseDepth == 0 && t.IsSym(separator)) { parts.Add(new List<Tok>()); continue; }
                    if (t.IsSym("(")) depth++;
                    if (t.IsSym(")")) depth--;
                    if (t.Is("CASE")) caseDepth++;
                    if (t.Is("END") && caseDepth > 0) caseDepth--;
                    parts[parts.Count - 1].Add(t);
                }
                return parts;
            }

            private static List<Tok> Join(IEnumerable<List<Tok>> parts, string separator)
            {
                var result = new List<Tok>();
                foreach (var part in parts)
                {
                    if (result.Count > 0) result.Add(new Tok(K.Sym, separator));
                    result.AddRange(part);
                }
                return result;
            }

            private static string Quote(string name)
            {
                return NpgsqlProviderServices.QuoteIdentifier(name);
            }

            private static string Literal(string text)
            {
                return "'" + text.Replace("'", "''") + "'";
            }

            internal static string Text(List<Tok> s, bool procedural)
            {
                var sql = new StringBuilder();
                Tok previous = null;
                foreach (var t in s)
                {
                    bool tight = previous != null && (previous.IsSym(".") || t.IsSym(".") || t.IsSym(",") || t.IsSym(")") || previous.IsSym("(") || t.IsSym("(") && previous.Kind == K.Word && !Keywords.Contains(previous.Text) || t.IsSym("::") || previous.IsSym("::"));
                    if (previous != null && !tight) sql.Append(' ');
                    switch (t.Kind)
                    {
                        case K.Ident: sql.Append(Quote(t.Text)); break;
                        case K.Str: sql.Append(Literal(t.Text)); break;
                        case K.Var: sql.Append(procedural && !t.Text.StartsWith("@") ? "v_" + t.Text.ToLowerInvariant() : "@" + t.Text); break;
                        default: sql.Append(t.Text); break;
                    }
                    previous = t;
                }
                return sql.ToString();
            }
        }
    }
}
