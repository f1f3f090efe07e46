/*
 * Entity Framework context over the SQLite configuration database, whose path comes from the
 * current ApplicationEnvironment. It exposes indicators, targets, data sources and metrics. It
 * registers one mapper per entity type, and each mapper sets table and column names, so the
 * generated names are not used. Change detection stays on, so changes to loaded entities are saved
 * without manual marking.
 */
using Galrovik;
using Galrovik.Data;
using System.Data.Common;
using System.Data.Entity;

namespace Selsato.Analise
{
    public class DataContextConfig : DbContext, IDataContext
    {
        const string SConnectionStringTemplate = "Data Source={0}";

        static DbConnection GetConnection()
        {
            var connectionString = string.Format(SConnectionStringTemplate, ApplicationEnvironmentExtension.GetConfigDataBasePath(ApplicationEnvironment.Current));
            var connection = DbProviderFactories.GetFactory("System.Data.SQLite.EF6").CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        /// <summary>
        /// Passing true hands ownership of the connection to the context, so disposing the context
        /// closes the SQLite connection.
        /// </summary>
        public DataContextConfig() : base(GetConnection(), true)
        {
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.AutoDetectChangesEnabled = true;
            this.Configuration.ValidateOnSaveEnabled = false;

        }

        public DbSet<Indicador> Indicadores { get; set; }
        public DbSet<Meta> Metas { get; set; }
        public DbSet<FonteDados> Sources { get; set; }
        public DbSet<Metric> Metricas { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new GrupoIndicadorMapper());
            modelBuilder.Configurations.Add(new IndicadorMapper());
            modelBuilder.Configurations.Add(new MetaMapper());
            modelBuilder.Configurations.Add(new FonteDadosMapper());
            modelBuilder.Configurations.Add(new MetricMapper());
            modelBuilder.Configurations.Add(new ColunaMapper());
        }
    }
}
