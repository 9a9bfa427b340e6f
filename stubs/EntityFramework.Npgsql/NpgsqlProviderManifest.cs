// SQL Server's replacement here (PostgreSQL through Npgsql): the provider manifest, the store types
// of ProviderManifest.xml and how the model's types map to them.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Text;
using System.Xml;

namespace EntityFramework.Npgsql
{
    public sealed class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>One token for every server version: the stored models don't depend on it.</summary>
        public const string Token = "PostgreSQL";

        /// <summary>
        /// Takes no manifest token and always loads the same embedded ProviderManifest.xml, while
        /// Npgsql's EF6 provider builds its manifest from the server version token.
        /// </summary>
        public NpgsqlProviderManifest() : base(GetManifest())
        {
        }

        private static XmlReader GetManifest()
        {
            return XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("EntityFramework.Npgsql.ProviderManifest.xml"));
        }

        /// <summary>
        /// For every informationType this stub throws, while Npgsql's EF6 manifest returns its
        /// store schema definition and mapping, so database-first tools can read the schema.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            // Only the database-first tools read the store schema definitions.
            throw new ProviderIncompatibleException("The PostgreSQL provider has no " + informationType + ".");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var name = storeType.EdmType.Name.ToLowerInvariant();
            var edmType = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            Facet facet;
            switch (name)
            {
                case "varchar":
                case "bpchar":
                    int? maxLength = storeType.Facets.TryGetValue("MaxLength", false, out facet) && !facet.IsUnbounded && facet.Value != null ? (int?)facet.Value : null;
                    return maxLength.HasValue
                        ? TypeUsage.CreateStringTypeUsage(edmType, true, name == "bpchar", maxLength.Value)
                        : TypeUsage.CreateStringTypeUsage(edmType, true, name == "bpchar");
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edmType, false);
                case "numeric":
                    byte precision = storeType.Facets.TryGetValue("Precision", false, out facet) && facet.Value != null ? (byte)facet.Value : (byte)18;
                    byte scale = storeType.Facets.TryGetValue("Scale", false, out facet) && facet.Value != null ? (byte)facet.Value : (byte)2;
                    return TypeUsage.CreateDecimalTypeUsage(edmType, precision, scale);
                case "timestamp":
                case "datetime2":
                    return TypeUsage.CreateDateTimeTypeUsage(edmType, GetPrecision(storeType));
                case "timestamptz":
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(edmType, GetPrecision(storeType));
                case "time":
                    return TypeUsage.CreateTimeTypeUsage(edmType, GetPrecision(storeType));
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        private static byte? GetPrecision(TypeUsage type)
        {
            Facet facet;
            return type.Facets.TryGetValue("Precision", false, out facet) && facet.Value != null ? (byte?)facet.Value : null;
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var primitive = edmType.EdmType as PrimitiveType;
            if (primitive == null)
                throw new ArgumentException("The PostgreSQL provider maps primitive types only, not " + edmType.EdmType.FullName + ".");
            Facet facet;
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return Store("bool");
                case PrimitiveTypeKind.Byte: return Store("tinyint");
                case PrimitiveTypeKind.Int16: return Store("int2");
                case PrimitiveTypeKind.Int32: return Store("int4");
                case PrimitiveTypeKind.Int64: return Store("int8");
                case PrimitiveTypeKind.Single: return Store("float4");
                case PrimitiveTypeKind.Double: return Store("float8");
                case PrimitiveTypeKind.Guid: return Store("uuid");
                case PrimitiveTypeKind.Decimal:
                    byte precision = edmType.Facets.TryGetValue("Precision", false, out facet) && facet.Value != null ? (byte)facet.Value : (byte)18;
                    byte scale = edmType.Facets.TryGetValue("Scale", false, out facet) && facet.Value != null ? (byte)facet.Value : (byte)2;
                    return TypeUsage.CreateDecimalTypeUsage(StoreTypeNameToStorePrimitiveType["numeric"], precision, scale);
                case PrimitiveTypeKind.String:
                    bool fixedLength = edmType.Facets.TryGetValue("FixedLength", false, out facet) && facet.Value != null && (bool)facet.Value;
                    bool bounded = edmType.Facets.TryGetValue("MaxLength", false, out facet) && !facet.IsUnbounded && facet.Value != null;
                    if (!bounded)
                        return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType["text"], true, false);
                    return TypeUsage.CreateStringTypeUsage(StoreTypeNameToStorePrimitiveType[fixedLength ? "bpchar" : "varchar"], true, fixedLength, (int)facet.Value);
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(StoreTypeNameToStorePrimitiveType["bytea"], false);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(StoreTypeNameToStorePrimitiveType["timestamp"], GetPrecision(edmType));
                case PrimitiveTypeKind.DateTimeOffset:
                    return TypeUsage.CreateDateTimeOffsetTypeUsage(StoreTypeNameToStorePrimitiveType["timestamptz"], GetPrecision(edmType));
                case PrimitiveTypeKind.Time:
                    return TypeUsage.CreateTimeTypeUsage(StoreTypeNameToStorePrimitiveType["time"], GetPrecision(edmType));
                default:
                    throw new NotSupportedException("The PostgreSQL provider has no store type for " + primitive.PrimitiveTypeKind + ".");
            }
        }

        private TypeUsage Store(string name)
        {
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
        }

        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '\\';
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            var builder = new StringBuilder(argument.Length);
            foreach (var c in argument)
            {
                if (c == '\\' || c == '%' || c == '_')
                    builder.Append('\\');
                builder.Append(c);
            }
            return builder.ToString();
        }

        public override bool SupportsInExpression()
        {
            return true;
        }
    }
}
