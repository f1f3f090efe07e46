/*
 * Carries out writes through the inherited Repository cast to the push repository interface,
 * calling SaveChanges right after each push or delete so every call ends with its own SaveChanges.
 */
using System.Collections.Generic;
using System.Linq;
using Galrovik.Data;

namespace Galrovik.Service
{
    public class ServicePush<TUID, TDomain> : DataServiceBase, IServicePush<TUID, TDomain>
        where TDomain : class
    {
        protected Galrovik.Data.IRepositoryPush<TUID, TDomain> Push
        {
            get { return (Galrovik.Data.IRepositoryPush<TUID, TDomain>)Repository; }
        }

        void IServicePush<TUID, TDomain>.Save(TDomain domain, Galrovik.Data.DataOperation operation)
        {
            Push.Push(domain, operation);
            Push.SaveChanges();
        }

        public void Save(IEnumerable<DataModel<TUID, TDomain>> dataModels)
        {
            // ToArray enumerates the models once before anything is pushed; SaveChanges still runs
            // when the sequence is empty.
            Push.Push(dataModels.ToArray());
            Push.SaveChanges();
        }

        void IServicePush<TUID, TDomain>.Delete(Galrovik.Data.Filter<TDomain> filter)
        {
            Push.Delete(filter);
            Push.SaveChanges();
        }
    }
}
