/*
 * Builds an Entity Framework 6 context over the SQLite file whose path the application environment
 * supplies, exposing only the job execution log set. The static constructor passes a null
 * initializer so EF never creates or checks the schema. Each instance opens its own connection
 * through the SQLite provider factory and turns off lazy loading, proxies, automatic change
 * detection and save validation.
 */
using System.Data.Common;
using System.Data.Entity;

namespace Selsato.Analise.Extrator
{
    public class DataContextConfig : DbContext, Galrovik.Data.IDataContext
    {
        private const string SConnectionStringTemplate = "Data Source={0}";

        static DataContextConfig()
        {
            Database.SetInitializer<DataContextConfig>(null);
        }

        private static DbConnection GetConnection()
        {
            var connectionString = string.Format(SConnectionStringTemplate, Galrovik.ApplicationEnvironment.Current.GetConfigDataBasePath());
            var factory = DbProviderFactories.GetFactory("System.Data.SQLite.EF6");
            var connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }        

        /// <summary>
        /// Passing true makes the context own the connection and dispose it along with itself.
        /// </summary>
        public DataContextConfig() : base(GetConnection(),true)
        {
            Configuration.LazyLoadingEnabled = false;
            Configuration.ProxyCreationEnabled = false;
            // With detection off, edits to loaded entities are not noticed by SaveChanges unless
            // the entry state is set by hand, as the repositories do.
            Configuration.AutoDetectChangesEnabled = false;
            Configuration.ValidateOnSaveEnabled = false;
        }

        public virtual DbSet<LogExecucaoDAL> LogsExecucao
        {
            get;
            set;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new LogExecucaoMapper());
        }
    }
}
