/*
 * Read side of a data service: fetches one object by its UID, all objects, or those matching a
 * Filter, and gives that filter's count or existence.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Galrovik.Data;

namespace Galrovik.Service
{
    public interface IServicePull<TUID, TDomain> where TDomain : class
    {
        TDomain FindByUId(TUID uid, params Expression<Func<TDomain, object>>[] includes);
        IList<TDomain> FindAll(params Expression<Func<TDomain, object>>[] includes);
        IList<TDomain> Find(Filter<TDomain> filter);
        int Count(Filter<TDomain> filter);
        bool Exists(Filter<TDomain> filter);
    }
}
