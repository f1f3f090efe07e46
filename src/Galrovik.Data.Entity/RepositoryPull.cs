using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Data.Entity;

namespace Galrovik.Data
{
    public abstract class RepositoryPull<TDBContext, TUId, TDomain> : RepositoryBase<TDBContext, TDomain>, IRepositoryPull<TUId, TDomain>
        where TDBContext : DbContext
        where TDomain : class
    {
        /// <summary>
        /// Define a ordenação padrão do filtro caso o mesmo seja vazio, ordenado pelo campo UId do banco de dados
        /// </summary>
        /// <param name="filter"></param>
        private void ConfigureDefaultOrderBy(Filter<TDomain> filter)
        {
            // Gives a filter with no ordering a stable order by the first key member, since paging
            // needs a defined order.
            if (filter.OrderByIsEmpty)
            {
                var keyProperty = DbContext.GetUIdPropertyName<TDomain>();

                filter.AddOrderBy(keyProperty);
            }
        }

        /// <summary>
        /// Retorna tidos os registros
        /// </summary>
        /// <param name="includes"></param>
        /// <returns></returns>
        public virtual IQueryable<TDomain> FindAll(params Expression<Func<TDomain, object>>[] includes)
        {
            return GetQuery(includes).AsNoTracking();
        }

        /// <summary>
        /// Retorna os dados especificados pelo <see cref="filter"/>
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public virtual IQueryable<TDomain> Find(Filter<TDomain> filter)
        {
            // Includes named in the filter are applied before its conditions and ordering.
            var query = GetQuery(filter.Includes).AsNoTracking();
            ConfigureDefaultOrderBy(filter);

            return filter.Apply(query);
        }

        /// <summary>
        /// Seleciona um registro pelo UID
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="includes"></param>
        /// <returns></returns>
        public virtual TDomain FindByUId(TUId uid, params Expression<Func<TDomain, object>>[] includes)
        {
            var keyProperty = DbContext.GetUIdPropertyName<TDomain>();
            var query = GetQuery(includes).AsNoTracking();
            
            // The key value is a parameter of the predicate, so for key Id it reads p.Id == @0;
            // First throws when nothing matches.
            var predicate = DynamicExpressionParser.ParseLambda<TDomain, bool>(ParsingConfig.Default, false, $"{keyProperty} == @0", uid);
            return Filter<TDomain>.Create(predicate).Apply(query).First();
        }
    }
}
