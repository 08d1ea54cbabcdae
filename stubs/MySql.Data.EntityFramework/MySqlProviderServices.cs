// Stand-in for an Entity Framework 6 provider for MySQL (none is served by a package registry).
// It gives Entity Framework the store types of the database-first model and turns the command
// trees of the program's LINQ queries and SaveChanges into MySQL statements run by MySql.Data.
namespace MySql.Data.EntityFramework
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Xml;
    using MySql.Data.MySqlClient;

    public sealed class MySqlProviderServices : DbProviderServices
    {
        public static readonly MySqlProviderServices Instance = new MySqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            MySqlCommand command = new MySqlCommand();
            SqlGenerator generator = new SqlGenerator(command);
            command.CommandText = generator.Generate(commandTree);
            foreach (var parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new MySqlParameter { ParameterName = parameter.Key, DbType = DbTypeOf(parameter.Value) });
            }
            return CreateCommandDefinition(command);
        }

        internal static DbType DbTypeOf(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                default: return DbType.String;
            }
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // This stub returns a fixed token without asking the server, unlike the MySQL
            // provider, which derives it from the connected server's version.
            return "5.7";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new MySqlProviderManifest();
        }

        /// <summary>
        /// The database named in the connection string exists when the server lets the
        /// connection open on it.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (connection.State == ConnectionState.Open)
            {
                return true;
            }
            connection.Open();
            connection.Close();
            return true;
        }
    }

    internal sealed class MySqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public MySqlProviderManifest()
            : base(XmlReader.Create(typeof(MySqlProviderManifest).Assembly.GetManifestResourceStream("ProviderManifest.xml")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveType edmType = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
            switch (edmType.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    return storeType.Facets.TryGetValue("MaxLength", false, out Facet length) && length.Value is int max
                        ? TypeUsage.CreateStringTypeUsage(edmType, true, false, max)
                        : TypeUsage.CreateStringTypeUsage(edmType, true, false);
                case PrimitiveTypeKind.Decimal:
                    return TypeUsage.CreateDecimalTypeUsage(edmType);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(edmType, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edmType);
            }
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            foreach (PrimitiveType storeType in GetStoreTypes())
            {
                if (storeType.PrimitiveTypeKind != kind)
                {
                    continue;
                }
                switch (kind)
                {
                    case PrimitiveTypeKind.String:
                        // This stub ignores the EDM type's MaxLength, Precision and Scale facets,
                        // so every string maps with length 65535 and every decimal as 65,30,
                        // unlike the MySQL provider, which picks its store type from those facets.
                        return TypeUsage.CreateStringTypeUsage(storeType, true, false, 65535);
                    case PrimitiveTypeKind.Decimal:
                        return TypeUsage.CreateDecimalTypeUsage(storeType, 65, 30);
                    case PrimitiveTypeKind.DateTime:
                        return TypeUsage.CreateDateTimeTypeUsage(storeType, 0);
                    default:
                        return TypeUsage.CreateDefaultTypeUsage(storeType);
                }
            }
            throw new ProviderIncompatibleException("MySQL has no store type for " + kind + ".");
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // This stub throws, whereas the MySQL provider returns store schema definitions, so
            // anything that asks for store schema information fails here.
            throw new ProviderIncompatibleException("Store schema information is not available from this provider.");
        }
    }
}
