/*
 * Repository contract for Indicador keyed by int, with pull and push roles, plus saving an
 * indicator's Meta targets and listing the available data sources.
 */
using Galrovik.Data;
using System.Collections.Generic;

namespace Selsato.Analise
{
    public interface IIndicadorRepository : IRepository<int, Indicador>, IRepositoryPull<int, Indicador>, IRepositoryPush<int, Indicador>
    {
        void SalvarMetas(Indicador indicador);
        IEnumerable<FonteDados> GetSources();
    }
}
