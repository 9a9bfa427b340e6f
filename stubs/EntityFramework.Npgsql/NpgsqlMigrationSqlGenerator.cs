// SQL Server's replacement here (PostgreSQL through Npgsql): the migrations' operations as PostgreSQL
// DDL. The migrations' own Sql(...) text is T-SQL: it is handed on unmarked, so that TSqlInterceptor
// translates it when it runs (against the tables as they are then); what needs a T-SQL interpreter is
// passed over with a trace warning naming the migration.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace EntityFramework.Npgsql
{
    public class NpgsqlMigrationSqlGenerator : MigrationSqlGenerator
    {
        private List<MigrationStatement> statements;
        private string migrationId;

        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            statements = new List<MigrationStatement>();
            var operations = migrationOperations.ToList();
            migrationId = operations.OfType<HistoryOperation>().Select(MigrationIdOf).FirstOrDefault(id => id != null);
            var schemas = new HashSet<string>();
            foreach (var operation in operations)
            {
                foreach (var table in TablesCreatedBy(operation))
                {
                    var schema = SchemaOf(table);
                    if (schemas.Add(schema))
                        Statement("CREATE SCHEMA IF NOT EXISTS " + Quote(schema));
                }
            }
            foreach (var operation in operations)
                Dispatch(operation);
            return statements;
        }

        private void Dispatch(MigrationOperation operation)
        {
            if (operation is CreateTableOperation) Generate((CreateTableOperation)operation);
            else if (operation is DropTableOperation) Generate((DropTableOperation)operation);
            else if (operation is RenameTableOperation) Generate((RenameTableOperation)operation);
            else if (operation is MoveTableOperation) Generate((MoveTableOperation)operation);
            else if (operation is AlterTableOperation) Generate((AlterTableOperation)operation);
            else if (operation is AddColumnOperation) Generate((AddColumnOperation)operation);
            else if (operation is DropColumnOperation) Generate((DropColumnOperation)operation);
            else if (operation is AlterColumnOperation) Generate((AlterColumnOperation)operation);
            else if (operation is RenameColumnOperation) Generate((RenameColumnOperation)operation);
            else if (operation is AddPrimaryKeyOperation) Generate((AddPrimaryKeyOperation)operation);
            else if (operation is DropPrimaryKeyOperation) Generate((DropPrimaryKeyOperation)operation);
            else if (operation is AddForeignKeyOperation) Generate((AddForeignKeyOperation)operation);
            else if (operation is DropForeignKeyOperation) Generate((DropForeignKeyOperation)operation);
            else if (operation is CreateIndexOperation) Generate((CreateIndexOperation)operation);
            else if (operation is DropIndexOperation) Generate((DropIndexOperation)operation);
            else if (operation is RenameIndexOperation) Generate((RenameIndexOperation)operation);
            else if (operation is HistoryOperation) Generate((HistoryOperation)operation);
            else if (operation is SqlOperation) Generate((SqlOperation)operation);
            else throw new NotSupportedException("The PostgreSQL provider can't write " + operation.GetType().Name + ".");
        }

        private static IEnumerable<string> TablesCreatedBy(MigrationOperation operation)
        {
            if (operation is CreateTableOperation) yield return ((CreateTableOperation)operation).Name;
            if (operation is MoveTableOperation) yield return ((MoveTableOperation)operation).NewSchema + ".x";
            if (operation is RenameTableOperation) yield return ((RenameTableOperation)operation).Name;
        }

        private void Statement(string sql, bool suppressTransaction = false)
        {
            statements.Add(new MigrationStatement { Sql = GeneratedSql.MarkMigration(GeneratedSql.Mark(sql), migrationId), SuppressTransaction = suppressTransaction });
        }

        // Tables

        protected virtual void Generate(CreateTableOperation operation)
        {
            var lines = operation.Columns.Select(c => "    " + ColumnDefinition(c)).ToList();
            if (operation.PrimaryKey != null)
                lines.Add("    CONSTRAINT " + Quote(ConstraintName(operation.PrimaryKey.Name)) + " PRIMARY KEY (" + Columns(operation.PrimaryKey.Columns) + ")");
            Statement("CREATE TABLE " + Table(operation.Name) + " (\n" + string.Join(",\n", lines) + "\n)");
        }

        protected virtual void Generate(DropTableOperation operation)
        {
            Statement("DROP TABLE " + Table(operation.Name));
        }

        protected virtual void Generate(RenameTableOperation operation)
        {
            var schema = SchemaOf(operation.Name);
            var newName = NameOf(operation.NewName);
            Statement("ALTER TABLE " + Table(operation.Name) + " RENAME TO " + Quote(newName));
            // As SQL Server's generator does: the default-named primary key follows the table.
            var oldKey = ConstraintName("PK_" + schema + "." + NameOf(operation.Name));
            var newKey = ConstraintName("PK_" + schema + "." + newName);
            var table = Quote(schema) + "." + Quote(newName);
            Statement("DO $$BEGIN\n" +
                "IF EXISTS (SELECT 1 FROM pg_constraint WHERE conrelid = " + Literal(table) + "::regclass AND conname = " + Literal(oldKey) + ") THEN\n" +
                "    ALTER TABLE " + table + " RENAME CONSTRAINT " + Quote(oldKey) + " TO " + Quote(newKey) + ";\n" +
                "END IF;\nEND$$");
            // The indexes' names are made from the table's name: they follow it too (their EF names are their comments).
            Statement("DO $$DECLARE r record;\nBEGIN\n" +
                "FOR r IN SELECT c.relname, obj_description(c.oid, 'pg_class') AS ef FROM pg_index i JOIN pg_class c ON c.oid = i.indexrelid\n" +
                "    WHERE i.indrelid = " + Literal(table) + "::regclass AND obj_description(c.oid, 'pg_class') IS NOT NULL LOOP\n" +
                "    EXECUTE format('ALTER INDEX %I.%I RENAME TO %I', " + Literal(schema) + ", r.relname, " + IndexNameSql(Literal(newName), "r.ef") + ");\n" +
                "END LOOP;\nEND$$");
        }

        protected virtual void Generate(MoveTableOperation operation)
        {
            Statement("ALTER TABLE " + Table(operation.Name) + " SET SCHEMA " + Quote(operation.NewSchema ?? "dbo"));
        }

        protected virtual void Generate(AlterTableOperation operation)
        {
            // Only the columns' CaseSensitive annotation changes anything in the database.
            foreach (var column in operation.Columns)
                Collation(operation.Name, column);
        }

        // Columns

        protected virtual void Generate(AddColumnOperation operation)
        {
            var column = operation.Column;
            var definition = ColumnDefinition(column);
            // As SQL Server's generator does: a new required column gets its type's default for the rows already there.
            if (column.IsNullable == false && column.DefaultValue == null && string.IsNullOrWhiteSpace(column.DefaultValueSql) && !column.IsIdentity && column.ClrDefaultValue != null)
                definition += " DEFAULT " + Literal(column.ClrDefaultValue, column.Type);
            Statement("ALTER TABLE " + Table(operation.Table) + " ADD COLUMN " + definition);
        }

        protected virtual void Generate(DropColumnOperation operation)
        {
            Statement("ALTER TABLE " + Table(operation.Table) + " DROP COLUMN " + Quote(operation.Name));
        }

        protected virtual void Generate(AlterColumnOperation operation)
        {
            var column = operation.Column;
            var table = Table(operation.Table);
            var name = Quote(column.Name);
            var type = ColumnType(column);
            // As SQL Server's generator does, the old default goes first (an identity column has none to drop).
            Statement("DO $$BEGIN\n" +
                "IF EXISTS (SELECT 1 FROM pg_attribute WHERE attrelid = " + Literal(table) + "::regclass AND attname = " + Literal(column.Name) + " AND attidentity = '') THEN\n" +
                "    ALTER TABLE " + table + " ALTER COLUMN " + name + " DROP DEFAULT;\n" +
                "END IF;\nEND$$");
            var parts = new List<string>();
            parts.Add("ALTER COLUMN " + name + " TYPE " + type + " USING " + name + "::" + type);
            parts.Add("ALTER COLUMN " + name + (column.IsNullable == false ? " SET NOT NULL" : " DROP NOT NULL"));
            var defaultValue = DefaultValue(column);
            if (defaultValue != null)
                parts.Add("ALTER COLUMN " + name + " SET DEFAULT " + defaultValue);
            Statement("ALTER TABLE " + table + " " + string.Join(", ", parts));
            Collation(operation.Table, column);
        }

        /// <summary>009's CustomSqlServerMigrationSqlGenerator, plainly: a CaseSensitive column compares byte-wise (COLLATE "C"), others by the default collation.</summary>
        private void Collation(string table, ColumnModel column)
        {
            AnnotationValues value;
            if (column.Type != PrimitiveTypeKind.String || column.Annotations == null || !column.Annotations.TryGetValue("CaseSensitive", out value))
                return;
            bool caseSensitive = value != null && Convert.ToBoolean(value.NewValue, CultureInfo.InvariantCulture);
            Statement("ALTER TABLE " + Table(table) + " ALTER COLUMN " + Quote(column.Name) + " TYPE " + ColumnType(column) + " COLLATE " + (caseSensitive ? "\"C\"" : "\"default\""));
        }

        protected virtual void Generate(RenameColumnOperation operation)
        {
            Statement("ALTER TABLE " + Table(operation.Table) + " RENAME COLUMN " + Quote(operation.Name) + " TO " + Quote(operation.NewName));
        }

        // Keys and indexes

        protected virtual void Generate(AddPrimaryKeyOperation operation)
        {
            Statement("ALTER TABLE " + Table(operation.Table) + " ADD CONSTRAINT " + Quote(ConstraintName(operation.Name)) + " PRIMARY KEY (" + Columns(operation.Columns) + ")");
        }

        protected virtual void Generate(DropPrimaryKeyOperation operation)
        {
            Statement("ALTER TABLE " + Table(operation.Table) + " DROP CONSTRAINT " + Quote(ConstraintName(operation.Name)));
        }

        protected virtual void Generate(AddForeignKeyOperation operation)
        {
            var sql = "ALTER TABLE " + Table(operation.DependentTable) + " ADD CONSTRAINT " + Quote(ConstraintName(operation.Name))
                + " FOREIGN KEY (" + Columns(operation.DependentColumns) + ") REFERENCES " + Table(operation.PrincipalTable);
            if (operation.PrincipalColumns.Any())
                sql += " (" + Columns(operation.PrincipalColumns) + ")";
            if (operation.CascadeDelete)
                sql += " ON DELETE CASCADE";
            Statement(sql);
        }

        protected virtual void Generate(DropForeignKeyOperation operation)
        {
            Statement("ALTER TABLE " + Table(operation.DependentTable) + " DROP CONSTRAINT " + Quote(ConstraintName(operation.Name)));
        }

        protected virtual void Generate(CreateIndexOperation operation)
        {
            var name = IndexName(operation.Table, operation.Name);
            Statement("CREATE " + (operation.IsUnique ? "UNIQUE " : "") + "INDEX " + Quote(name) + " ON " + Table(operation.Table) + " (" + Columns(operation.Columns) + ")");
            Statement("COMMENT ON INDEX " + Quote(SchemaOf(operation.Table)) + "." + Quote(name) + " IS " + Literal(operation.Name));
        }

        protected virtual void Generate(DropIndexOperation operation)
        {
            Statement("DROP INDEX " + Quote(SchemaOf(operation.Table)) + "." + Quote(IndexName(operation.Table, operation.Name)));
        }

        protected virtual void Generate(RenameIndexOperation operation)
        {
            var schema = Quote(SchemaOf(operation.Table));
            var newName = IndexName(operation.Table, operation.NewName);
            Statement("ALTER INDEX " + schema + "." + Quote(IndexName(operation.Table, operation.Name)) + " RENAME TO " + Quote(newName));
            Statement("COMMENT ON INDEX " + schema + "." + Quote(newName) + " IS " + Literal(operation.NewName));
        }

        // History and the migrations' own SQL

        protected virtual void Generate(HistoryOperation operation)
        {
            foreach (var tree in operation.CommandTrees)
            {
                var parameters = new List<NpgsqlParameter>();
                var sql = DmlSqlGenerator.GenerateSql(tree, parameters);
                Statement(Regex.Replace(sql, @"@(\w+)", m =>
                {
                    var parameter = parameters.FirstOrDefault(p => p.ParameterName == m.Groups[1].Value);
                    return parameter == null ? m.Value : Literal(parameter.Value);
                }));
            }
        }

        /// <summary>
        /// The Npgsql provider adds a migration's Sql text unchanged as a statement; here, text
        /// that TSqlTranslator says needs an interpreter is dropped with a trace warning, and the
        /// rest is kept for TSqlInterceptor to translate when it runs.
        /// </summary>
        protected virtual void Generate(SqlOperation operation)
        {
            var reason = TSqlTranslator.NeedsInterpreter(operation.Sql);
            if (reason != null)
            {
                Trace.TraceWarning("Migration " + (migrationId ?? "(unknown)") + ": T-SQL passed over on PostgreSQL (" + reason + "): " + FirstLine(operation.Sql));
                return;
            }
            // Left unmarked: TSqlInterceptor translates it when it runs.
            statements.Add(new MigrationStatement { Sql = GeneratedSql.MarkMigration(operation.Sql, migrationId), SuppressTransaction = operation.SuppressTransaction });
        }

        private static string FirstLine(string sql)
        {
            var line = sql.Trim().Split('\n')[0].Trim();
            return line.Length > 120 ? line.Substring(0, 120) + "..." : line;
        }

        private static string MigrationIdOf(HistoryOperation operation)
        {
            foreach (var insert in operation.CommandTrees.OfType<DbInsertCommandTree>())
                foreach (DbSetClause clause in insert.SetClauses)
                {
                    var property = clause.Property as DbPropertyExpression;
                    var value = clause.Value as DbConstantExpression;
                    if (property != null && value != null && property.Property.Name == "MigrationId")
                        return value.Value as string;
                }
            return null;
        }

        // Columns' text

        private string ColumnDefinition(ColumnModel column)
        {
            var sql = new StringBuilder(Quote(column.Name)).Append(' ').Append(ColumnType(column));
            if (CaseSensitive(column))
                sql.Append(" COLLATE \"C\"");
            // Identity columns are written as GENERATED BY DEFAULT AS IDENTITY here, whereas the
            // Npgsql provider for EF6 gives them serial types such as serial and bigserial.
            if (column.IsIdentity)
                sql.Append(" GENERATED BY DEFAULT AS IDENTITY");
            var defaultValue = DefaultValue(column);
            if (defaultValue != null)
                sql.Append(" DEFAULT ").Append(defaultValue);
            if (column.IsNullable == false)
                sql.Append(" NOT NULL");
            return sql.ToString();
        }

        private static bool CaseSensitive(ColumnModel column)
        {
            AnnotationValues value;
            return column.Type == PrimitiveTypeKind.String && column.Annotations != null && column.Annotations.TryGetValue("CaseSensitive", out value)
                && value != null && Convert.ToBoolean(value.NewValue, CultureInfo.InvariantCulture);
        }

        private static string DefaultValue(ColumnModel column)
        {
            if (column.DefaultValue != null)
                return Literal(column.DefaultValue, column.Type);
            if (!string.IsNullOrWhiteSpace(column.DefaultValueSql))
                return TSqlTranslator.TranslateExpression(column.DefaultValueSql);
            return null;
        }

        /// <summary>The PostgreSQL type of a column, as the manifest and the typed reader expect it.</summary>
        internal static string ColumnType(ColumnModel column)
        {
            var store = (column.StoreType ?? "").Trim().ToLowerInvariant();
            if (column.IsTimestamp || store == "rowversion" || store == "timestamp" && column.Type == PrimitiveTypeKind.Binary)
                return "bytea";
            switch (store)
            {
                case "datetime2": return "timestamp(" + (column.Precision ?? 6) + ")";
                case "datetime":
                case "smalldatetime": return "timestamp(3)";
                case "date": return "date";
                case "ntext":
                case "text":
                case "xml":
                case "nvarchar(max)":
                case "varchar(max)": return "text";
                case "money": return "numeric(19,4)";
                case "image":
                case "varbinary":
                case "varbinary(max)":
                case "binary": return "bytea";
            }
            switch (column.Type)
            {
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "integer";
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Double: return "double precision";
                case PrimitiveTypeKind.Decimal: return "numeric(" + (column.Precision ?? 18) + "," + (column.Scale ?? 2) + ")";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.DateTime: return column.Precision.HasValue ? "timestamp(" + Math.Min((int)column.Precision.Value, 6) + ")" : "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "time";
                case PrimitiveTypeKind.String:
                    if (column.MaxLength.HasValue && column.MaxLength.Value > 0)
                        return (column.IsFixedLength == true ? "char(" : "varchar(") + column.MaxLength.Value + ")";
                    return "text";
                default:
                    throw new NotSupportedException("The PostgreSQL provider has no column type for " + column.Type + ".");
            }
        }

        // Literals

        private static string Literal(object value, PrimitiveTypeKind type)
        {
            if (type == PrimitiveTypeKind.Boolean && !(value is bool))
                return Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "true" : "false";
            return Literal(value);
        }

        internal static string Literal(object value)
        {
            if (value == null || value == DBNull.Value) return "NULL";
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is byte[]) return "'\\x" + BitConverter.ToString((byte[])value).Replace("-", "") + "'::bytea";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
            if (value is DateTimeOffset) return "'" + ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", CultureInfo.InvariantCulture) + "'";
            if (value is TimeSpan) return "'" + ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture) + "'";
            if (value is Guid) return "'" + value + "'";
            if (value is byte) return ((byte)value).ToString(CultureInfo.InvariantCulture);
            if (value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        // Names

        private static string SchemaOf(string table)
        {
            int dot = table.IndexOf('.');
            return dot < 0 ? "dbo" : table.Substring(0, dot);
        }

        private static string NameOf(string table)
        {
            int dot = table.IndexOf('.');
            return dot < 0 ? table : table.Substring(dot + 1);
        }

        private static string Table(string table)
        {
            return Quote(SchemaOf(table)) + "." + Quote(NameOf(table));
        }

        private static string Columns(IEnumerable<string> columns)
        {
            return string.Join(", ", columns.Select(Quote));
        }

        private static string Quote(string name)
        {
            return NpgsqlProviderServices.QuoteIdentifier(name);
        }

        private static string Literal(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }

        /// <summary>
        /// PostgreSQL's name of an index: SQL Server's names are unique per table, PostgreSQL's per schema, so the
        /// table's name goes first ("Tickets_IX_UserId"); a name over 63 bytes is cut and ends in a hash of the whole.
        /// </summary>
        internal static string IndexName(string table, string index)
        {
            return Shorten(NameOf(table) + "_" + index);
        }

        /// <summary>The same name in SQL, of two SQL expressions (a table's and an index's name).</summary>
        private static string IndexNameSql(string table, string index)
        {
            var full = table + " || '_' || " + index;
            return "CASE WHEN octet_length(" + full + ") <= 63 THEN " + full + " ELSE left(" + full + ", 54) || '_' || left(md5(" + full + "), 8) END";
        }

        /// <summary>Constraint names past PostgreSQL's 63 bytes (EF's foreign key names often are) cut the same way.</summary>
        internal static string ConstraintName(string name)
        {
            return Shorten(name);
        }

        private static string Shorten(string name)
        {
            if (Encoding.UTF8.GetByteCount(name) <= 63)
                return name;
            string hash;
            using (var md5 = MD5.Create())
                hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).Replace("-", "").ToLowerInvariant().Substring(0, 8);
            return name.Substring(0, 54) + "_" + hash;
        }
    }
}
