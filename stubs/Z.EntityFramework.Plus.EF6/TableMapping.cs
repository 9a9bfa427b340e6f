// Stand-in for Z.EntityFramework.Plus.EF6: reads from the EF6 mapping the table, key columns and
// columns of an entity type, for the batch statements.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace Z.EntityFramework.Plus
{
    /// <summary>
    /// Reads the context's EF6 metadata for a CLR type matched by its simple name. It returns the
    /// quoted table of the first mapping fragment, a property-to-column map gathered from every
    /// type mapping that names the type or one of its base types, and the conceptual key names.
    /// Quote brackets a name and doubles any closing bracket inside it.
    /// </summary>
    internal class TableMapping
    {
        public string QuotedName;
        /// <summary>Conceptual property name -> store column name.</summary>
        public Dictionary<string, string> Columns = new Dictionary<string, string>();
        public List<string> KeyProperties = new List<string>();

        public static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        public string ColumnOf(string propertyName)
        {
            string column;
            if (!Columns.TryGetValue(propertyName, out column))
            {
                throw new NotSupportedException("No column is mapped to " + propertyName);
            }
            return column;
        }

        /// <summary>
        /// Joins the table (alias tableAlias) to the query's rows (alias queryAlias): EF6 names the
        /// columns of an entity query after the store columns.
        /// </summary>
        public string KeyJoin(string tableAlias, string queryAlias)
        {
            return string.Join(" AND ", KeyProperties.Select(k => tableAlias + "." + Quote(ColumnOf(k)) + " = " + queryAlias + "." + Quote(ColumnOf(k))));
        }

        public static TableMapping For(ObjectContext context, Type clrType)
        {
            MetadataWorkspace metadata = context.MetadataWorkspace;
            EntityType conceptualType = metadata.GetItems<EntityType>(DataSpace.CSpace).Single(e => e.Name == clrType.Name);

            EntitySetMapping setMapping = metadata.GetItems<EntityContainerMapping>(DataSpace.CSSpace).Single()
                .EntitySetMappings.Single(s => IsOfType(conceptualType, s.EntitySet.ElementType));

            TableMapping mapping = new TableMapping();
            foreach (EntityTypeMapping typeMapping in setMapping.EntityTypeMappings.Where(m => m.EntityTypes.Concat(m.IsOfEntityTypes).Any(t => IsOfType(conceptualType, t))))
            {
                foreach (MappingFragment fragment in typeMapping.Fragments)
                {
                    if (mapping.QuotedName == null)
                    {
                        EntitySet table = fragment.StoreEntitySet;
                        string tableName = (string)table.MetadataProperties["Table"].Value ?? table.Name;
                        string schema = (string)table.MetadataProperties["Schema"].Value;
                        mapping.QuotedName = string.IsNullOrEmpty(schema) ? Quote(tableName) : Quote(schema) + "." + Quote(tableName);
                    }
                    foreach (ScalarPropertyMapping property in fragment.PropertyMappings.OfType<ScalarPropertyMapping>())
                    {
                        mapping.Columns[property.Property.Name] = property.Column.Name;
                    }
                }
            }
            mapping.KeyProperties.AddRange(conceptualType.KeyMembers.Select(k => k.Name));
            return mapping;
        }

        private static bool IsOfType(EntityType type, EntityTypeBase baseType)
        {
            for (EdmType t = type; t != null; t = t.BaseType)
            {
                if (t == baseType) return true;
            }
            return false;
        }
    }
}
