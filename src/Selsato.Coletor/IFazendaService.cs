/*
 * Declares the service contract for Fazenda records keyed by int, with lookups by uid and
 * atividade, a count, a full listing and two overloads of atualizaChaveFazenda.
 */
using System;
using System.Collections.Generic;
using Galrovik.Service;

namespace Selsato.Coletor
{
    public interface IFazendaService : IDataService<int, Fazenda>, IServicePull<int, Fazenda>, IServicePush<int, Fazenda>
    {
        Fazenda FindByUId(int Uid);
        int GetTotalFazendas();
        IList<Fazenda> FindAll();
        Fazenda FindByUIdAndAtividade(int Uid, String atividade);
        void atualizaChaveFazenda(Fazenda fazenda);
        void atualizaChaveFazenda(int idFaz, String chave);
    }
}
