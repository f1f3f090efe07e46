/*
 * Declares the service contract for Raca records keyed by int, with a full listing and a lookup
 * that takes a nullable id.
 */
using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;

namespace Selsato.Coletor
{
    public interface IRacaService : IDataService<int, Raca>, IServicePull<int, Raca>, IServicePush<int, Raca>
    {
        IList<Raca> FindAll();
        Raca GetById(int? UId);
    }
}
