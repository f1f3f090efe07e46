/*
 * Declares storage for job templates and execution logs: reading all of either, updating one log,
 * and resetting a log either from its object or from its uid.
 */
using System.Collections.Generic;

namespace Selsato.Analise.Extrator
{
    /// <summary>
    /// Job definitions and execution log persistence.
    /// </summary>
    public interface IExtratorRepository
    {
        IEnumerable<JobTemplate> FindJobsTemplates();
        IEnumerable<LogExecucaoDAL> FindAllLogsExecucao();

        void UpdateLogExecucao(LogExecucaoDAL logExecucao);
        void ResetLogExecucao(LogExecucaoDAL logExecucao);
        void ResetLogExecucao(int uidJobLog);
    }
}
