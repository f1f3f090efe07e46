/*
 * Serves the matrices of an environment as a data source. GetDataSource reaches the repository
 * through the explicit IMatrizSourceService.FindMatrizes, and the async variant runs the same call
 * in a started task.
 */
using System.Collections.Generic;
using Galrovik.Data;
using Galrovik.Service;
using System;
using System.Threading.Tasks;

namespace Selsato.Analise
{
    public class MatrizSourceService : DataServiceBase, ISourceService, IMatrizSourceService
    {
        public IMatrizSourceRepository Repository { get; set; }

        /// <summary>
        /// The environment is wrapped in a new ParametroApuracao because the repository query takes
        /// the parameter object rather than the environment.
        /// </summary>
        IEnumerable<Matriz> IMatrizSourceService.FindMatrizes(Ambiente ambiente)
        {
            return this.Repository.FindMatrizes(new ParametroApuracao(ambiente));
        }

        public object GetDataSource(ParametroApuracao parametro)
        {
            // The cast is needed because FindMatrizes is an explicit interface member and cannot
            // be called on the class itself; only parametro.Ambiente is used.
            return ((IMatrizSourceService)this).FindMatrizes(parametro.Ambiente);
        }

        public Task<object> GetDataSourceAsync(ParametroApuracao parametro)
        {
            // Like the other services, this creates the task cold and starts it, so the search
            // runs on the thread pool.
            var task = new Task<object>(() => this.GetDataSource(parametro));

            task.Start();

            return task;
        }

        public Task<SourceResult> ObterResultadoAsync(ParametroApuracao parametro)
        {
            throw new NotImplementedException();
        }

        public SourceResult ObterResultado(ParametroApuracao parametro)
        {
            throw new NotImplementedException();
        }

        public SourceResult ObterResultado(ParametroApuracao parametro, params Periodo[] periodos)
        {
            throw new NotImplementedException();
        }

        public Task<SourceResult> ObterResultadoAsync(ParametroApuracao parametro, params Periodo[] periodos)
        {
            throw new NotImplementedException();
        }
    }
}
