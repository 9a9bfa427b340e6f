/*
 * Produces SQL Server migration scripts in which altering a column tagged with the "CaseSensitive"
 * annotation also switches that column's collation. The standard ALTER COLUMN is generated first.
 * A dynamic T-SQL batch follows, which reads the column's current collation from
 * INFORMATION_SCHEMA and swaps its CI/CS token.
 */
using System;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Utilities;
using System.Data.Entity.SqlServer;

namespace Requestor.Infrastructure.Repository.EF.Migrations
{
    /// <summary>
    /// Changed columns with the annotation "CaseSensitive" will have their Collations set at the database-level
    /// </summary>
    public class CustomSqlServerMigrationSqlGenerator : SqlServerMigrationSqlGenerator
    {
        protected override void Generate(AlterColumnOperation alterColumnOperation)
        {
            // The base ALTER runs first, so the collation batch re-alters the column after it
            // already has its new type.
            base.Generate(alterColumnOperation);
            AnnotationValues newValue;

            if (alterColumnOperation.Column.Annotations.TryGetValue("CaseSensitive", out newValue))
            {
                // A null annotation value counts as case-insensitive.
                bool isCaseSensitive = newValue != null && Convert.ToBoolean(newValue.NewValue);
                using (IndentedTextWriter writer = Writer())
                {
                    string columnType = BuildColumnType(alterColumnOperation.Column);

                    // Example: with case-sensitivity on, SQL_Latin1_General_CP1_CI_AS becomes
                    // SQL_Latin1_General_CP1_CS_AS, because '_CI' is replaced with '_CS'.
                    writer.WriteLine(@"DECLARE @original_collation nvarchar(256)
                        SELECT @original_collation = collation_name FROM INFORMATION_SCHEMA.COLUMNS WHERE table_name = '{4}' AND column_name = '{1}'
                        DECLARE @sqlQuery nvarchar(max)
                        SET @sqlQuery = 'ALTER TABLE {0} ALTER COLUMN {1} {2} COLLATE ' + REPLACE(@original_collation, '_{5}', '_{6}') + ' {3}'
                        EXECUTE sp_executesql @sqlQuery"
                        , alterColumnOperation.Table
                        , alterColumnOperation.Column.Name
                        , columnType
                        , alterColumnOperation.Column.IsNullable.HasValue && !alterColumnOperation.Column.IsNullable.Value ? "NOT NULL" : "NULL"
                        , alterColumnOperation.Table.Substring(alterColumnOperation.Table.IndexOf('.') + 1)
                        , isCaseSensitive ? "CI" : "CS"
                        , isCaseSensitive ? "CS" : "CI");

                    // Adds the buffered batch to the migration's statements.
                    Statement(writer);
                }
            }
        }
    }
}
