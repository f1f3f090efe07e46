/*
 * Hands result computation for a parameter and its periods to the repository in Repository, which
 * must be set first; the async variant runs the same synchronous call inside a task.
 */
using System;
using System.Threading.Tasks;
using Galrovik.Data;
using Galrovik.Service;

namespace Selsato.Analise
{
    public class GenericSourceService : DataServiceBase, ISourceService
    {
        public IGenericSourceRepository Repository { get; set; }

        public object GetDataSource(ParametroApuracao parametro)
        {
            throw new NotImplementedException();
        }

        public Task<object> GetDataSourceAsync(ParametroApuracao parametro)
        {
            throw new NotImplementedException();
        }

        public SourceResult ObterResultado(ParametroApuracao parametro, params Periodo[] periodos)
        {
            return this.Repository.ObterResultado(parametro, periodos);
        }

        public Task<SourceResult> ObterResultadoAsync(ParametroApuracao parametro, params Periodo[] periodos)
        {
            // The task is created cold and then started on the default scheduler, so the
            // repository work runs on a thread-pool thread and the caller gets an already running
            // task.
            var task = new Task<SourceResult>(() => this.ObterResultado(parametro, periodos));

            task.Start();

            return task;
        }
    }
}
