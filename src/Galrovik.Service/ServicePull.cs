/*
 * Answers read requests by casting the inherited Repository to the pull repository interface and
 * passing each call through to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Galrovik.Data;

namespace Galrovik.Service
{
    public class ServicePull<TUID, TDomain> : DataServiceBase, Galrovik.Service.IServicePull<TUID, TDomain>
        where TDomain : class
    {
        protected Galrovik.Data.IRepositoryPull<TUID, TDomain> Pull
        {
            // Throws InvalidCastException when the assigned repository does not implement
            // IRepositoryPull.
            get { return (Galrovik.Data.IRepositoryPull<TUID, TDomain>)Repository; }
        }

        public TDomain FindByUId(TUID uid, params Expression<Func<TDomain, object>>[] includes)
        {
            return Pull.FindByUId(uid, includes);
        }

        public IList<TDomain> FindAll(params Expression<Func<TDomain, object>>[] includes)
        {
            // ToList builds a new list from the repository's result, so callers get a materialized
            // IList.
            return Pull.FindAll(includes).ToList();
        }

        public IList<TDomain> Find(Galrovik.Data.Filter<TDomain> filter)
        {
            return Pull.Find(filter).ToList();
        }

        public int Count(Galrovik.Data.Filter<TDomain> filter)
        {
            // Count and Exists both run Find with the filter; Any can stop at the first match.
            return Pull.Find(filter).Count();
        }

        public bool Exists(Galrovik.Data.Filter<TDomain> filter)
        {
            return Pull.Find(filter).Any();
        }
    }
}
