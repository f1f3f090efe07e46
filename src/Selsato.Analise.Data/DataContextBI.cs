/*
 * Entity Framework context over the SQLite BI database, whose path comes from the current
 * ApplicationEnvironment. It declares no entity sets and an empty model, so it is useful only for
 * SQL run through its Database.Connection.
 */
using Galrovik;
using Galrovik.Data;
using System.Data.Common;
using System.Data.Entity;

namespace Selsato.Analise
{
    public class DataContextBI : DbContext, IDataContext
    {
        const string SConnectionStringTemplate = "Data Source={0}";

        /// <summary>
        /// The path is read when each context is created, so a change to the environment affects
        /// the next context.
        /// </summary>
        static DbConnection GetConnection()
        {
            var connectionString = string.Format(SConnectionStringTemplate, ApplicationEnvironmentExtension.GetBIDataBasePath(ApplicationEnvironment.Current));
            var connection = DbProviderFactories.GetFactory("System.Data.SQLite.EF6").CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        /// <summary>
        /// The context owns and disposes the connection. Unlike DataContext, it keeps automatic
        /// change detection on.
        /// </summary>
        public DataContextBI() : base(GetConnection(), true)
        {
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
            this.Configuration.AutoDetectChangesEnabled = true;
            this.Configuration.ValidateOnSaveEnabled = false;
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder) { }
    }
}
