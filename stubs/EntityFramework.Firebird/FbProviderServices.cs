// Stand-in for EntityFramework.Firebird (the EF6 provider of FirebirdClient, not served). It lets
// a code-first model build over a FirebirdClient connection (manifest token and store types),
// creates a missing database file for EF's default initializer as the real provider does (a file
// that is there but won't open makes that fail with FirebirdClient's FbException), and runs raw
// SQL (Database.SqlQuery, DbSet.SqlQuery), which needs no SQL generation; LINQ queries, which do,
// fail in Firebird (the initializer's checks of EF's own tables take that as "no such table"), and
// table creation and SaveChanges are not supported. Register it for the invariant name
// FirebirdSql.Data.FirebirdClient:
//   <provider invariantName="FirebirdSql.Data.FirebirdClient" type="EntityFramework.Firebird.FbProviderServices, EntityFramework.Firebird" />
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using FirebirdSql.Data.FirebirdClient;

namespace EntityFramework.Firebird
{
    public class FbProviderServices : DbProviderServices
    {
        public static FbProviderServices Instance { get; } = new FbProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "3";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new FbProviderManifest();
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            FbConnection.CreateDatabase(connection.ConnectionString);
        }

        /// <summary>
        /// No SQL generation: the command holds the query tree as a comment, which Firebird refuses
        /// when it runs (an FbException, which EF reports as it does a query on a missing table).
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return CreateCommandDefinition(new FbCommand("/* " + commandTree.ToString().Replace("*/", "* /") + " */"));
        }
    }

    /// <summary>
    /// The Firebird store types of the mapped properties and of EF's own history table; each maps
    /// to and from the EDM type of its kind.
    /// </summary>
    public class FbProviderManifest : DbXmlEnabledProviderManifest
    {
        const string SManifest =
            "<ProviderManifest Namespace=\"Firebird\" xmlns=\"http://schemas.microsoft.com/ado/2006/04/edm/providermanifest\"><Types>" +
            "<Type Name=\"int\" PrimitiveTypeKind=\"Int32\" />" +
            "<Type Name=\"varchar\" PrimitiveTypeKind=\"String\"><FacetDescriptions>" +
            "<MaxLength Minimum=\"1\" Maximum=\"32765\" DefaultValue=\"32765\" Constant=\"false\" />" +
            "<Unicode DefaultValue=\"false\" Constant=\"true\" /><FixedLength DefaultValue=\"false\" Constant=\"true\" />" +
            "</FacetDescriptions></Type>" +
            "<Type Name=\"blob\" PrimitiveTypeKind=\"Binary\"><FacetDescriptions>" +
            "<MaxLength DefaultValue=\"2147483647\" Constant=\"true\" />" +
            "<FixedLength DefaultValue=\"false\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "<Type Name=\"timestamp\" PrimitiveTypeKind=\"DateTime\"><FacetDescriptions><Precision DefaultValue=\"4\" Constant=\"true\" /></FacetDescriptions></Type>" +
            "</Types></ProviderManifest>";

        public FbProviderManifest() : base(XmlReader.Create(new StringReader(SManifest)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var storeType = GetStoreTypes().FirstOrDefault(t => t.PrimitiveTypeKind == kind)
                ?? throw new NotSupportedException($"No Firebird store type for {kind}.");
            return TypeUsage.CreateDefaultTypeUsage(storeType);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // None: EF falls back to its own conceptual schema definition.
            return null;
        }
    }
}
