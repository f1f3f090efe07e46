/*
 * Declares the service contract for Parto records keyed by int. It has farm and date finders, an
 * insert, and separate bool validations: one for the parto itself and one for the cria's weight,
 * numero and sex.
 */
using System.Collections.Generic;
using Galrovik.Service;
using System;

namespace Selsato.Coletor
{
    public interface IPartoService : IDataService<int, Parto>, IServicePull<int, Parto>, IServicePush<int, Parto>
    {
        IList<Parto> FindAllByFazenda(int idFaz);
        IList<Parto> FindAllByFazendaAndData(int idFaz, DateTime dataAplic);
        bool insereParto(int idFaz, string numero, string brincoEletr, DateTime dataParto, string tipoParto, decimal? ecc);
        bool validaDadosParto(int idFaz, string numero, DateTime dataParto, int idParto, string tipoParto, decimal? ecc);
        bool validaDadosPartoCria(decimal? pesoCria, string numCria, string sexoCria);
    }
}
