/*
 * Declares the service contract for PesaLeite records keyed by int. It offers farm and date
 * finders, a lookup by farm, numero and date, and a validation over three milking values and their
 * total. It also has three lookups that each take one milking value and a record id.
 */
using System.Collections.Generic;
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface IPesaLeiteService : IDataService<int, PesaLeite>, IServicePull<int, PesaLeite>, IServicePush<int, PesaLeite>
    {
        IList<PesaLeite> FindAllByFazenda(int idFaz);
        IList<PesaLeite> FindAllByFazendaAndData(int idFaz, DateTime dataPeso);
        PesaLeite GetByFazendaAndBrincoAndData(int idfaz, string numero, DateTime dataPesaLeite);
        /// <summary>
        /// All three milking values, the total and ecc are nullable decimals, so any of them may be
        /// passed without a value.
        /// </summary>
        bool validaDadosControle(int idFaz, string numero, DateTime dataControle, decimal? ord1, decimal? ord2, decimal? ord3, decimal? total, int idControle, decimal? ecc);
        PesaLeite GetByFazendaAndBrincoAndDataAndOrd1ComIDDiferente(int idFaz, string numero, DateTime dataControle, decimal? ord1, int idControle);

        PesaLeite GetByFazendaAndBrincoAndDataAndOrd2ComIDDiferente(int idFaz, string numero, DateTime dataControle, decimal? ord1, int idControle);

        PesaLeite GetByFazendaAndBrincoAndDataAndOrd3ComIDDiferente(int idFaz, string numero, DateTime dataControle, decimal? ord1, int idControle);
    }
}
