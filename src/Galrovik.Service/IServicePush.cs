/*
 * Write side of a data service: saves one object or a batch of DataModels, or deletes by Filter.
 */
using System.Collections.Generic;
using Galrovik.Data;

namespace Galrovik.Service
{
    public interface IServicePush<TUID, TDomain> where TDomain : class
    {
        void Save(TDomain domain, DataOperation operation);
        void Save(IEnumerable<DataModel<TUID, TDomain>> dataModels);
        void Delete(Filter<TDomain> filter);
    }
}
