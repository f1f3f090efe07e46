/*
 * Computes every result of an indicator group for an environment and periods. It finds the group
 * by code and, when the group has its own source, computes that first. It then computes each
 * indicator of the group that has a source. Each computation goes through a source service built
 * from the source, and the results are returned in that order with the group's result first.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Galrovik;
using Galrovik.Data;
using Galrovik.Service;

namespace Selsato.Analise.Service
{
    public partial class GrupoIndicadorService : DataService<int, Analise.GrupoIndicador>, IGrupoIndicadorService
    {
        public IEnumerable<SourceResult> ApurarResultadosGrupo(Ambiente ambiente, string codigoGrupo, params Periodo[] periodos)
        {
            var grupo = this.FindByCodigo(codigoGrupo);
            var retorno = new List<SourceResult>();
            IIndicadorRepository repository = ApplicationBroker.Current.CreateIndicadorRepository();

            // UIDSource can be null, which marks a group that has no source of its own; in that
            // case the list holds only indicator results.
            if (grupo.UIDSource != null)
            {
                //Também calcula o grupo
                var sourceService = ApplicationBroker.Current.CreateIndicadorService().GetSourceByUid((int)grupo.UIDSource).CreateService();

                retorno.Add(sourceService.ObterResultado(new ParametroApuracao(grupo, ambiente), periodos));
            }

            var filtro = new Filter<Analise.Indicador>();
            // The filter keeps only indicators of this group that have a UIDSource, so indicators
            // without one add no entry.
            filtro.AddWhereClause(i => i.Grupo.UID == grupo.UID && i.UIDSource != null);

            var indicadores = repository.Find(filtro);

            foreach (var indicador in indicadores)
            {
                var sourceService = indicador.Source.CreateService();

                retorno.Add(sourceService.ObterResultado(new ParametroApuracao(indicador, ambiente), periodos));
            }

            return retorno;
        }

        Task<IEnumerable<SourceResult>> IGrupoIndicadorService.ApurarResultadosGrupoAsync(Ambiente ambiente, string codigoGrupo, params Periodo[] periodos)
        {
            // This explicit interface member wraps the synchronous method in a task that is
            // started right away, so the whole group runs on one thread-pool thread.
            var task = new Task<IEnumerable<SourceResult>>(() => this.ApurarResultadosGrupo(ambiente, codigoGrupo, periodos));

            task.Start();

            return task;
        }
    }
}
