/*
 * Declares the service contract for Pessoa records keyed by int, with a farm listing, a lookup by
 * id, an insert from a ComboAux that returns a list of objects, and a farm-wide delete.
 */
using System;
using System.Collections.Generic;
using Galrovik.Service;
using Galrovik.Data;

namespace Selsato.Coletor
{
    public interface IPessoaService : IDataService<int, Pessoa>, IServicePull<int, Pessoa>, IServicePush<int, Pessoa>
    {
        IList<Pessoa> FindAllByFazenda(int idFaz);
        Pessoa GetById(int UId);

        IList<Object> InserePessoaByCombo(ComboAux aux);

        void DeletaPessoasByFazenda(int idFaz);
    }
}
