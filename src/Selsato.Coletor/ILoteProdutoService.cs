/*
 * Declares the service contract for LoteProduto records keyed by int, adding only a farm-scoped
 * listing to the generic data, pull and push services.
 */
using System.Collections.Generic;
using Galrovik.Service;
using Galrovik.Data;

namespace Selsato.Coletor
{
    public interface ILoteProdutoService : IDataService<int, LoteProduto>, IServicePull<int, LoteProduto>, IServicePush<int, LoteProduto>
    {
        IList<LoteProduto> FindAllByFazenda(int idFaz);
    }
}
