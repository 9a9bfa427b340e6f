// Stand-in for EntityFramework.BulkInsert-ef6: BulkInsert on a DbContext writes the given entities
// straight to their table with INSERT statements, outside change tracking (the entities are not
// attached and SaveChanges is not needed). Store-generated keys are left to the database.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace EntityFramework.BulkInsert.Extensions
{
    public static class BulkInsertExtension
    {
        public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
        {
            List<T> rows = entities.ToList();
            if (rows.Count == 0)
            {
                return;
            }

            ObjectContext objectContext = ((IObjectContextAdapter)context).ObjectContext;
            InsertMapping mapping = InsertMapping.For(objectContext, typeof(T));

            foreach (T row in rows)
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                List<string> columns = new List<string>();
                foreach (KeyValuePair<PropertyInfo, string> column in mapping.Columns)
                {
                    columns.Add(column.Value);
                    parameters.Add(new SqlParameter("@p" + parameters.Count, column.Key.GetValue(row, null) ?? DBNull.Value));
                }
                foreach (KeyValuePair<string, object> condition in mapping.Conditions)
                {
                    columns.Add(condition.Key);
                    parameters.Add(new SqlParameter("@p" + parameters.Count, condition.Value));
                }

                string sql = "INSERT INTO " + mapping.QuotedTable + " (" + string.Join(", ", columns.Select(Quote)) + ") VALUES (" + string.Join(", ", parameters.Select(p => p.ParameterName)) + ")";
                // Each row goes to the database as its own parameterized INSERT through
                // ExecuteSqlCommand, whereas the library sends the whole batch through SqlBulkCopy
                // on SQL Server.
                context.Database.ExecuteSqlCommand(sql, parameters.Cast<object>().ToArray());
            }
        }

        internal static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// The table of an entity type, its written columns (store-generated ones left out) and the
        /// fixed column values of its type (the discriminator of a hierarchy in one table).
        /// </summary>
        private class InsertMapping
        {
            public string QuotedTable;
            public List<KeyValuePair<PropertyInfo, string>> Columns = new List<KeyValuePair<PropertyInfo, string>>();
            public List<KeyValuePair<string, object>> Conditions = new List<KeyValuePair<string, object>>();

            public static InsertMapping For(ObjectContext context, Type clrType)
            {
                MetadataWorkspace metadata = context.MetadataWorkspace;
                EntityType conceptualType = metadata.GetItems<EntityType>(DataSpace.CSpace).Single(e => e.Name == clrType.Name);

                EntitySetMapping setMapping = metadata.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single()
                    .EntitySetMappings.Single(s => IsOfType(conceptualType, s.EntitySet.ElementType));

                InsertMapping mapping = new InsertMapping();
                HashSet<string> seen = new HashSet<string>();
                // The mapping of the type itself and the IsTypeOf mappings of its base types.
                foreach (EntityTypeMapping typeMapping in setMapping.EntityTypeMappings.Where(m => m.EntityTypes.Contains(conceptualType) || m.IsOfEntityTypes.Any(t => IsOfType(conceptualType, t))))
                {
                    foreach (MappingFragment fragment in typeMapping.Fragments)
                    {
                        if (mapping.QuotedTable == null)
                        {
                            EntitySet table = fragment.StoreEntitySet;
                            string tableName = (string)table.MetadataProperties["Table"].Value ?? table.Name;
                            string schema = (string)table.MetadataProperties["Schema"].Value;
                            mapping.QuotedTable = string.IsNullOrEmpty(schema) ? Quote(tableName) : Quote(schema) + "." + Quote(tableName);
                        }
                        foreach (ScalarPropertyMapping property in fragment.PropertyMappings.OfType<ScalarPropertyMapping>())
                        {
                            if (property.Column.IsStoreGeneratedIdentity || property.Column.IsStoreGeneratedComputed || !seen.Add(property.Column.Name))
                            {
                                continue;
                            }
                            mapping.Columns.Add(new KeyValuePair<PropertyInfo, string>(clrType.GetProperty(property.Property.Name), property.Column.Name));
                        }
                        foreach (ValueConditionMapping condition in fragment.Conditions.OfType<ValueConditionMapping>())
                        {
                            if (condition.Column != null && condition.Value != null && seen.Add(condition.Column.Name))
                            {
                                mapping.Conditions.Add(new KeyValuePair<string, object>(condition.Column.Name, condition.Value));
                            }
                        }
                    }
                }
                return mapping;
            }

            private static bool IsOfType(EdmType type, EdmType baseType)
            {
                for (EdmType t = type; t != null; t = t.BaseType)
                {
                    if (t == baseType) return true;
                }
                return false;
            }
        }
    }
}
