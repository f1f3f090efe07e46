/*
 * Contracts for reading execution summaries per environment and the in-progress job of an
 * indicator, over a repository exposing logs as IQueryable.
 */
using Galrovik;
using System.Linq;

namespace Selsato.Analise.Extrator
{
    public interface IExecucaoInfoRepository
    {
        ExecucaoInfo AssignExecucaoInfo(int uidFazenda, ExecucaoInfo execucaoInfo);
        IQueryable<LogExecucaoDAL> GetLogs();
    }
    public interface IExecucaoInfoService
    {
        ExecucaoInfo GetExecucaoInfoResumida(Ambiente ambiente);
        ExecucaoInfoDetalhada GetExecucaoInfoDetalhada(Ambiente ambiente);
        JobExecucao GetExecucaoEmAndamento(Ambiente ambiente, Indicador indicador);
    }
}
