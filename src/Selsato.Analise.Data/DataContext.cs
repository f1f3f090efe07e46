/*
 * Entity Framework context over a Firebird farm database, opened through a fixed connection-string
 * template. The template includes READONLY=YES, so this context only reads. It can be built from a
 * connection, an Ambiente, a file path, or the current environment's Ambiente, and every path ends
 * in the connection constructor. RestoreDataBase uses the same template to rebuild a data file
 * from a backup.
 */
using Galrovik.Data;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Services;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;

namespace Selsato.Analise
{

    public class DataContext : DbContext, IDataContext
    {
        const string SConnectionStringTemplate = "User=SYSDBA;Password=masterkey;Database={0};Port=3050;Dialect=3;Charset=NONE;Connection timeout=7;Conection lifetime=0;Pooling=false;Packet Size = 8192;Server Type=1;READONLY=YES;";
        /// <summary>
        /// Only builds the connection and does not open it. Entity Framework opens it when a query
        /// runs.
        /// </summary>
        static DbConnection GetConnection(string dbPath)
        {
            var connectionString = string.Format(SConnectionStringTemplate, dbPath);
            var connection = DbProviderFactories.GetFactory("FirebirdSql.Data.FirebirdClient").CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        /// <summary>
        /// Create together with Replace means an existing file at dataFileName is overwritten by
        /// the restored database. The restored database gets 4096-byte pages.
        /// </summary>
        public static void RestoreDataBase(string backupFileName, string dataFileName)
        {
            var service = new FbRestore(null);
            service.ConnectionString = string.Format(SConnectionStringTemplate, dataFileName);
            service.BackupFiles.Add(new FbBackupFile(backupFileName, 2048));
            service.Verbose = true;
            service.PageSize = 4096;
            service.Options = FbRestoreFlags.Create | FbRestoreFlags.Replace;
            service.Execute();
        }

        /// <summary>
        /// Passing true hands ownership of the connection to the context, so disposing the context
        /// disposes the connection. Lazy loading, proxies and change detection are turned off, so
        /// queries return plain objects that are not updated behind the caller's back.
        /// </summary>
        public DataContext(DbConnection con) : base(con, true)
        {
            Configuration.LazyLoadingEnabled = false;
            Configuration.ProxyCreationEnabled = false;
            Configuration.AutoDetectChangesEnabled = false;
            Configuration.ValidateOnSaveEnabled = false;
        }

        public DataContext(Ambiente ambiente) : this(GetConnection(ambiente.DataBasePath))
        {

        }

        public DataContext(string dbPath) : this(GetConnection(dbPath))
        {
        }

        /// <summary>
        /// Uses the Ambiente that is current when the context is built, so it fails if none has
        /// been set.
        /// </summary>
        public DataContext() : this(AnaliseEnvironmentManager.Current.AmbienteCorrente)
        {
        }

        public DbSet<Setor> Setores { get; set; }
        public DbSet<Fazenda> Fazendas { get; set; }
        public DbSet<Animal> Animais { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this line, table names would be pluralized, and Setor would look for a table
            // named Setors.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            modelBuilder.Configurations.Add(new AnimalConfiguration());
            // TipoReproducao is stored inline in the Animal row. Its two properties are given the
            // explicit column names below instead of generated ones.
            modelBuilder.ComplexType<TipoReproducao>();
            modelBuilder.Entity<Animal>()
                .Property(cust => cust.TipoReproducao.UID)
                .HasColumnName("TipoReproducao_UID2");
            modelBuilder.Entity<Animal>()
                .Property(cust => cust.TipoReproducao.Nome)
                .HasColumnName("TipoReproducao_Nome");

            modelBuilder.Configurations.Add(new SetorMapper());
            modelBuilder.Configurations.Add(new FazendaMapper());
        }
    }
}
