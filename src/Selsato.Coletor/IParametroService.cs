/*
 * Declares the service contract for Parametro records keyed by int. It offers lookups by chave
 * with an optional farm id, helpers that search or extend a list held in memory, a bulk list
 * update and a weight validation.
 */
using System;
using System.Collections.Generic;
using Galrovik.Service;
using Galrovik.Data;

namespace Selsato.Coletor
{
    public interface IParametroService : IDataService<int, Parametro>, IServicePull<int, Parametro>, IServicePush<int, Parametro>
    {
        String getParametroValueByChaveAndFazendaID(String chave, int? idFaz);

        IList<Parametro> findParametroByFazenda(int? idFaz);

        /// <summary>
        /// Searches the list passed in by key, and takes no farm id.
        /// </summary>
        Parametro getParametroByKeyForList(IList<Parametro> lista, string key);

        void UpdateBDParametroList(IList<Parametro> lista);

        void AdicionaParametroLista(IList<Parametro> lista, Parametro parametro);

        Parametro getParametroByFazendaAndValor(int idFaz, string valor);

        bool validaParametroPeso(int idfazenda, decimal? peso, string valor);
        Parametro getParametroByChaveAndFazendaID(string chave, int? idFaz);

        String getParametroValueByChave(String chave);
    }
}
