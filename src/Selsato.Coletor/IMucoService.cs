/*
 * Declares the service contract for Muco records keyed by int, adding an unfiltered listing to the
 * generic services.
 */
using System.Collections.Generic;
using Galrovik.Service;
using Galrovik.Data;

namespace Selsato.Coletor
{
    public interface IMucoService : IDataService<int, Muco>, IServicePull<int, Muco>, IServicePush<int, Muco>
    {
        IList<Muco> FindAll();
    }
}
