/*
 * Declares the service contract for Reprodutor records keyed by int, with a farm listing, an
 * insert from numero and brincoEletr, a lookup by uid, a farm-wide delete, a save and a Boolean
 * validation.
 */
using System;
using System.Collections.Generic;
using Galrovik.Service;

namespace Selsato.Coletor
{
    public interface IReprodutorService : IDataService<int, Reprodutor>, IServicePull<int, Reprodutor>, IServicePush<int, Reprodutor>
    {
        IList<Reprodutor> FindAllByFazenda(int idFaz);

        void InsereReprodutor(int idFaz, String numero, String brincoEletr);
        Reprodutor FindByUId(int Uid);
        void DeletaReprodutoresByFazenda(int idFaz);

        void SalvarReprodutor(Reprodutor reprodutor, Galrovik.Data.DataOperation operacao, IList<Object> lista);
        Boolean ValidaReprodutor(Reprodutor reprodutor);
    }
}
