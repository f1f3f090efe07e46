/*
 * Exposes query and persistence operations for one entity type by forwarding each call to two
 * lazily built helpers, which are nested subclasses of RepositoryPull and RepositoryPush. Both
 * helpers receive the repository's own data context when they are built, so records pushed through
 * one repository and saved through it share a single change tracker.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using Galrovik.Data;

namespace Galrovik.Data
{
    public abstract class Repository<TDbContext, TUID, TDomain> : RepositoryBase<TDbContext, TDomain>, IRepository<TUID, TDomain>
        where TDbContext : DbContext
        where TDomain : class
    {
        #region atributos

        /// <summary>
        /// Null until first read through InnerPull or InnerPush, which build it once and then reuse
        /// it.
        /// </summary>
        private InternalPull _innerPull;
        private InternalPush _innerPush;

        #endregion

        #region propriedades

        private IRepositoryPull<TUID, TDomain> InnerPull
        {
            get
            {
                // The first access fixes the context: the helper copies DataContext at that
                // moment, so a DataContext assigned to the repository later does not reach a
                // helper that already exists.
                if (_innerPull == null)
                {
                    _innerPull = new InternalPull(this);
                }

                return _innerPull;
            }
        }

        private IRepositoryPush<TUID, TDomain> InnerPush
        {
            get
            {
                if (_innerPush == null)
                {
                    _innerPush = new InternalPush(this);
                }

                return _innerPush;
            }
        }

        #endregion

        #region metodos

        /// <summary>
        /// Retorna tidos os registros
        /// </summary>
        /// <param name="includes"></param>
        /// <returns></returns>
        public virtual IQueryable<TDomain> FindAll (params Expression<Func<TDomain, object>>[] includes)
        {
            // The helper applies AsNoTracking, so changes to returned objects are only saved after
            // Push with Update.
            return InnerPull.FindAll(includes);
        }

        /// <summary>
        /// Retorna os dados especificados pelo <see cref="filter"/>
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public virtual IQueryable<TDomain> Find (Filter<TDomain> filter)
        {
            return InnerPull.Find(filter);
        }

        /// <summary>
        /// Seleciona um registro pelo UID
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public virtual TDomain FindByUId(TUID uid, params Expression<Func<TDomain, object>>[] includes)
        {
            // Throws when no record has the given key, because the helper ends with First.
            return InnerPull.FindByUId(uid, includes);
        }

        /// <summary>
        /// Commita todas as tarefas para o banco em uma única operação
        /// </summary>
        public virtual void SaveChanges()
        {
             // Commits every Add, Update and Delete pushed since the last save, including
             // deletions queued by Delete(filter), because all of them go through the same helper
             // context.
             InnerPush.SaveChanges();
        }

        /// <summary>
        /// Salva uam determinada operação de um objeto de domínio que pode ser Add,Update ou Delete
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="operation"></param>
        public virtual void Push(TDomain domain, DataOperation operation)
        {
            InnerPush.Push(domain, operation);
        }

        public void Push(params DataModel<TUID, TDomain>[] dataModels)
        {
            InnerPush.Push(dataModels);
        }

        public virtual void Delete(Filter<TDomain> filter)
        {
            // Loads the matching records through the tracked set and only marks them as deleted;
            // nothing is removed until SaveChanges.
            InnerPush.Delete(filter);
        }


        #endregion

        #region classes internas

        private class InternalPull : RepositoryPull<TDbContext, TUID, TDomain>
        {
            #region atributos
            Repository<TDbContext, TUID, TDomain> _repository;
            #endregion

            #region construtor
            public InternalPull(Repository<TDbContext, TUID, TDomain> repository)
            {
                _repository = repository;
                // Reading repository.DataContext forces the repository's context to be created,
                // and throws if neither DataContextName nor DataContext was set on it.
                DataContext = repository.DataContext;
            }
            #endregion
        }

        private class InternalPush : RepositoryPush<TDbContext, TUID, TDomain>
        {
            #region atributos
            Repository<TDbContext, TUID, TDomain> _repository;
            #endregion

            #region construtor
            public InternalPush(Repository<TDbContext, TUID, TDomain> repository)
            {
                _repository = repository;
                DataContext = repository.DataContext;
            }
            #endregion
        }

        #endregion
    }
}
