/*
 * Adds typed access to the shared context and builds entity set queries that eagerly load related
 * members named by lambda expressions.
 */
using System;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Data.Entity.Infrastructure;

namespace Galrovik.Data
{
    public abstract class RepositoryBase<TDbContext, TDomain> : RepositoryBase
        where TDbContext : DbContext
        where TDomain : class
    {
        protected new TDbContext DbContext
        {
            get { return (TDbContext)base.DbContext; }
        }

        /// <summary>
        /// Retorna um objeto IIuertyable
        /// </summary>
        /// <param name="includes"></param>
        /// <returns></returns>
        protected DbQuery<TDomain> GetQuery(params Expression<Func<TDomain, object>>[] includes)
        {
            DbQuery<TDomain> query = DbSet;

            foreach (var include in includes)
            {
                // Each include must be a plain member access such as x => x.Orders; only the last
                // member name is used, and any other body makes the as-cast null and throws.
                query = query.Include((include.Body as MemberExpression).Member.Name);
            }

            return query;
        }

        protected DbSet<TDomain> DbSet
        {
            get { return DbContext.Set<TDomain>(); }
        }
    }
}
