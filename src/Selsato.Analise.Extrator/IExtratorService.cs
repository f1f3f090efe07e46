/*
 * Finds pending job executions and records their log lifecycle: reset, started, finished with
 * success or with the exception that failed them.
 */
using System;
using System.Collections.Generic;

namespace Selsato.Analise.Extrator {
    public interface IExtratorService {
        IEnumerable<JobExecucao> FindAllPendingJobs();
        void ResetJobLog(JobExecucao jobExecucao);
        void ResetJobLog(int uidJobLog);
        void MarcaLogExecucaoIniciado(JobExecucao jobExecucao);
        void MarcaLogExecucaoFinalizadoSucesso(JobExecucao jobExecucao);
        void MarcaLogExecucaoFinalizadoErro(JobExecucao jobExecucao, Exception exception);
    }
}
