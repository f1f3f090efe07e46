/*
 * Declares the service contract for Protocolo records keyed by int: a farm listing, a
 * ComboAux-based insert that returns objects, and a farm-wide delete.
 */
using System.Collections.Generic;
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface IProtocoloService : IDataService<int, Protocolo>, IServicePull<int, Protocolo>, IServicePush<int, Protocolo>
    {
        IList<Protocolo> FindAllByFazenda(int idFaz);

        IList<Object> InsereProtocoloByCombo(ComboAux aux);

        void DeletaProtocolosByFazenda(int idFaz);
    }
}
