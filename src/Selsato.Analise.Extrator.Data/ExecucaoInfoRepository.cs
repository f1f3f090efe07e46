/*
 * Summarizes one farm's job-log rows into the ExecucaoInfo the caller passes in. It fills the
 * earliest and latest execution dates, the error count and an overall status from how many rows
 * are still neither "S" nor "E". GetLogs exposes the raw log set for further querying.
 */
using Galrovik.Data;
using System;
using System.Linq;


namespace Selsato.Analise.Extrator
{
    public class ExecucaoInfoRepository : RepositoryBase<DataContextConfig, ExecucaoInfo>, IExecucaoInfoRepository
    {
        public ExecucaoInfo AssignExecucaoInfo(int uidFazenda,  ExecucaoInfo execucaoInfo)
        {
            // Filtering by farm and then grouping by the same key yields at most one group; with
            // no rows FirstOrDefault gives null and the object returns unchanged.
            var query = from l in DbContext.LogsExecucao where l.UIDFazenda == uidFazenda
                        group l by l.UIDFazenda into g
                        select new{
                            Inicio = g.Where(l=>l.DataExecucao.HasValue).Min(l=>l.DataExecucao),
                            Fim = g.Where(l=>l.DataExecucao.HasValue).Max(l=>l.DataExecucao),
                            Erros = g.Count(l=>l.Status == "E"),
                            Total = g.Count(),
                            Sucessos = g.Count(l=>l.Status == "S")
                        }
                        into a select a;

            var data = query.FirstOrDefault();
            if (data != null)
            {
                // If no row has an execution date yet, nothing is assigned even though rows exist.
                if (data.Inicio.HasValue)
                {
                    execucaoInfo.DataInicio = data.Inicio.Value;
                    execucaoInfo.DataFim = data.Fim;
                    execucaoInfo.NumeroErros = data.Erros;

                    // Example: Total 5, Sucessos 3, Erros 1 gives pendentes 1, so Executando.
                    // Total 5, Sucessos 4, Erros 1 gives 0 and, with errors present, ErroExecucao.
                    var pendentes = data.Total - data.Sucessos - data.Erros;
                    if (pendentes == 0)
                    {
                        execucaoInfo.StatusExecucao = data.Erros > 0 ? StatusExecucao.ErroExecucao : StatusExecucao.ExecutadoComSucesso;
                    }
                    else if (pendentes == data.Total)
                    {
                        // Every row is still pending, so none has finished.
                        execucaoInfo.StatusExecucao = StatusExecucao.NaoExecutado;
                    }
                    else
                    {
                        execucaoInfo.StatusExecucao = StatusExecucao.Executando;
                    }
                }
            }

            return execucaoInfo;
        }

        public IQueryable<LogExecucaoDAL> GetLogs()
        {
            return this.DbContext.LogsExecucao;
        }
    }
}
