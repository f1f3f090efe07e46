using System.Data.Entity;

namespace Galrovik.Data
{
    /// <summary>
    /// Arguments for a handler that runs before a push and can stop it.
    /// </summary>
    public class RepositoryBeforePushArgs<TDbContext, TDomain> : RepositoryPushArgs<TDbContext, TDomain>
        where TDbContext : DbContext
        where TDomain : class
    {
        /// <summary>
        /// Propriedade indica se pode haver a intervenção no evendo informado
        /// </summary>
        public bool Continue { get; set; } = true;

        public RepositoryBeforePushArgs(TDbContext dbContext, TDomain domain, TDomain originalValue, DataOperation operation) :
            base(dbContext, domain, originalValue, operation)
        { }
    }
}
