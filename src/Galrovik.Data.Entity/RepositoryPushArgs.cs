using System.Data.Entity;

namespace Galrovik.Data
{
    /// <summary>
    /// Carries the context, the entity, its original value and the operation to push handlers.
    /// </summary>
    public class RepositoryPushArgs<TDbContext, TDomain>
        where TDbContext : DbContext
        where TDomain : class
    {
        /// <summary>
        /// Objeto do contexto de dados
        /// </summary>
        public TDbContext DbContext { get; private set; }

        /// <summary>
        /// O objeto de domínio
        /// </summary>
        public TDomain Domain { get; private set; }

        /// <summary>
        /// Objeto de domínio original no momento inicial, ou seja, antes de qualquer alteração
        /// </summary>
        public TDomain OriginalDomain { get; private set; }

        /// <summary>
        /// A operação que o repositório vai executar: Add, Delete ou Update
        /// </summary>
        public DataOperation Operation { get; private set; }

        public RepositoryPushArgs(TDbContext dbContext, TDomain domain, TDomain originalDomain, DataOperation operation)
        {
            DbContext = dbContext;
            Domain = domain;
            Operation = operation;
            OriginalDomain = originalDomain;
        }
    }
}
