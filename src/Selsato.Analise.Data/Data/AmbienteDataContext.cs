/*
 * Entity Framework context that exposes indicators and builds its model from the IndicadorMapper
 * configuration. Lazy loading, proxies, automatic change detection and validation on save are all
 * turned off.
 */
using Galrovik.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Selsato.Analise.Data
{
    public class AmbienteDataContext : DbContext, IDataContext
    {
        #region Constructors

        public AmbienteDataContext()
        {
            this.Configuration.LazyLoadingEnabled = false;
            this.Configuration.ProxyCreationEnabled = false;
            // With detection off, edits to tracked entities are not noticed on their own. Code
            // that saves must set each entry's State explicitly.
            this.Configuration.AutoDetectChangesEnabled = false;
            this.Configuration.ValidateOnSaveEnabled = false;
        }

        #endregion

        #region Properties

        public DbSet<Indicador> Indicadores { get; set; }

        #endregion

        #region Methods

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Configurations.Add(new IndicadorMapper());
        }

        #endregion
    }
}
