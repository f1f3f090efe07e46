/*
 * Service contract for indicator groups keyed by int. It adds the generic data, pull and push
 * service roles, and a group computation that yields SourceResult values for an environment and
 * group code over the given periods, in both blocking and Task-based forms.
 */
using Galrovik.Service;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Selsato.Analise
{
    public interface IGrupoIndicadorService : IDataService<int, GrupoIndicador>, IServicePull<int, GrupoIndicador>, IServicePush<int, GrupoIndicador>
    {
        IEnumerable<SourceResult> ApurarResultadosGrupo(Ambiente ambiente, string codigoGrupo, params Periodo[] periodos);
        Task<IEnumerable<SourceResult>> ApurarResultadosGrupoAsync(Ambiente ambiente, string codigoGrupo, params Periodo[] periodos);
    }
}
