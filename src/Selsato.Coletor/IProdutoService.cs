/*
 * Declares the service contract for Produto records keyed by int in the generic services, though
 * GetById and FindByUId here take a long.
 */
using Galrovik.Data;
using Galrovik.Service;
using System.Collections.Generic;

namespace Selsato.Coletor
{
    public interface IProdutoService : IDataService<int, Produto>, IServicePull<int, Produto>, IServicePush<int, Produto>
    {
        IList<Produto> FindAllByFazenda(int idFaz);
        Produto GetById(long UId);

        void DeletaProdutosByFazenda(int idFazenda);

        Produto FindByUId(long Uid);
    }
}
