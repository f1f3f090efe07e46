using System.Data.Entity;
using System.Linq;

namespace Galrovik.Data
{
    public abstract class RepositoryPush<TDbContext, TUID, TDomain> : RepositoryBase<TDbContext, TDomain>, IRepositoryPush<TUID, TDomain>
        where TDbContext : DbContext
        where TDomain : class
    {
        /// <summary>
        /// Salva uam determinada operação de um objeto de domínio que pode ser Add,Update ou Delete
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="operation"></param>
        public void Push(TDomain domain, DataOperation operation)
        {
            switch (operation)
            {
                case DataOperation.Add:
                    // Add marks the entity and any untracked objects it references as Added.
                    DbContext.Set<TDomain>().Add(domain);
                    break;
                case DataOperation.Update:
                    // Attaches the entity if needed and marks every property modified, so all
                    // columns are written on save.
                    DbContext.Entry(domain).State = System.Data.Entity.EntityState.Modified;
                    break;
                case DataOperation.Delete:
                    DbContext.Entry(domain).State = System.Data.Entity.EntityState.Deleted;
                    break;
            }
        }

        public void Push(params DataModel<TUID, TDomain>[] dataModels)
        {
            // Each model is pushed with its own operation, in array order.
            dataModels.ToList().ForEach(dm => Push(dm.CurrentModel, dm.Operation));
        }

        /// <summary>
        /// Commita todas as tarefas para o banco em uma única operação
        /// </summary>
        public virtual void SaveChanges()
        {
            DbContext.SaveChanges();
        }

        public virtual void Delete(Filter<TDomain> filter)
        {
            // The filter runs on the tracked set, so the loaded entities are already attached when
            // marked Deleted.
            foreach (var domain in filter.Apply(DbSet))
            {
                Push(domain, DataOperation.Delete);
            }
        }
    }
}
