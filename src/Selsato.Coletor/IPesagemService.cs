/*
 * Declares the service contract for Pesagem records keyed by int. It has farm and date finders,
 * lookups by numero and date, a weight validation, and a lookup that also takes a record id.
 */
using Galrovik.Service;
using System;
using System.Collections.Generic;

namespace Selsato.Coletor
{
    public interface IPesagemService : IDataService<int, Pesagem>, IServicePull<int, Pesagem>, IServicePush<int, Pesagem>
    {
        IList<Pesagem> FindAllByFazenda(int idFaz);
        IList<Pesagem> FindAllByFazendaAndData(int idFaz, DateTime dataPeso);
        /// <summary>
        /// Unlike GetByFazendaAndBrincoAndData below, this lookup takes no farm id.
        /// </summary>
        Pesagem FindByBrincoAndData(string numero, DateTime dataPeso);
        Pesagem GetByFazendaAndBrincoAndData(int idFaz, string numero, DateTime dataPesagem);
        bool validaDadosPesagem(int idFaz, string numero, DateTime dataPesagem, decimal? peso, int idPesagem, decimal? ecc);
        Pesagem GetByFazendaAndBrincoAndDataComIDDiferente(int idFaz, string numero, DateTime dataPesagem, int idPesagem);
    }
}
