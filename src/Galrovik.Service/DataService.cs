/*
 * Presents one service object for both reading and writing domain records by forwarding every
 * public call to one of two private helpers: a pull helper for Count, Exists, Find, FindAll and
 * FindByUId, and a push helper for Save and Delete. Each helper is built on first use and then
 * cached, copying this service's DataContext and Repository at that moment, so both must be set
 * before the first call. Later changes to them do not reach a helper that already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Galrovik.Data;

namespace Galrovik.Service
{
    public class DataService<TUID, TDomain> : DataServiceBase, IDataService<TUID, TDomain>, IServicePull<TUID, TDomain>, IServicePush<TUID, TDomain>
        where TDomain : class
    {
        private class InternalPull : ServicePull<TUID, TDomain>
        {
            private DataService<TUID, TDomain> _dataService;
            /// <summary>
            /// DataContext is copied before Repository because the Repository setter hands the
            /// current DataContext to the repository; in the reverse order the repository would
            /// receive this helper's still-null context.
            /// </summary>
            public InternalPull(DataService<TUID, TDomain> dataService)
                : base()
            {
                _dataService = dataService;
                this.DataContext = dataService.DataContext;
                this.Repository = dataService.Repository;
            }
        }

        private class InternalPush : ServicePush<TUID, TDomain>
        {
            private DataService<TUID, TDomain> _dataService;
            public InternalPush(DataService<TUID, TDomain> dataService)
                : base()
            {
                _dataService = dataService;
                this.DataContext = dataService.DataContext;
                this.Repository = dataService.Repository;
            }
        }

        private InternalPull _innerPull = null;
        private IServicePull<TUID, TDomain> InnerPull
        {
            get
            {
                if (_innerPull == null)
                    _innerPull = new InternalPull(this);
                return _innerPull;
            }
        }

        private InternalPush _innerPush = null;
        /// <summary>
        /// Typed as the interface because ServicePush implements the single-item Save and Delete
        /// explicitly, so they are only reachable through IServicePush.
        /// </summary>
        private IServicePush<TUID, TDomain> InnerPush
        {
            get
            {
                if (_innerPush == null)
                    _innerPush = new InternalPush(this);
                return _innerPush;
            }
        }

        public virtual int Count(Galrovik.Data.Filter<TDomain> filter)
        {
            return InnerPull.Count(filter);
        }

        public virtual bool Exists(Galrovik.Data.Filter<TDomain> filter)
        {
            return InnerPull.Exists(filter);
        }

        public virtual IList<TDomain> Find(Galrovik.Data.Filter<TDomain> filter)
        {
            return InnerPull.Find(filter);
        }

        public virtual IList<TDomain> FindAll(params Expression<Func<TDomain, object>>[] includes)
        {
            return InnerPull.FindAll(includes);
        }

        public virtual TDomain FindByUId(TUID uid, params Expression<Func<TDomain, object>>[] includes)
        {
            return InnerPull.FindByUId(uid, includes);
        }

        public virtual void Save(TDomain domain, Galrovik.Data.DataOperation operation)
        {
            InnerPush.Save(domain, operation);
        }

        /// <summary>
        /// Not virtual, unlike the other members, so subclasses cannot override batch saves.
        /// </summary>
        public void Save(IEnumerable<DataModel<TUID, TDomain>> dataModels)
        {
            InnerPush.Save(dataModels);
        }

        public virtual void Delete(Galrovik.Data.Filter<TDomain> filter)
        {
            InnerPush.Delete(filter);
        }
    }
}
