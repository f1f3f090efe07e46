/*
 * Read side of a repository keyed by TUId: look up one object by identifier, list all, or query
 * through a Filter, with include expressions.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Galrovik.Data
{
	public interface IRepositoryPull<TUId,TDomain> : IRepositoryBase where TDomain : class
	{
		TDomain FindByUId(TUId uid, params Expression<Func<TDomain, object>>[] includes);
		IQueryable<TDomain> FindAll(params Expression<Func<TDomain, object>>[] includes);
		IQueryable<TDomain> Find(Filter<TDomain> filter);
	}
}
