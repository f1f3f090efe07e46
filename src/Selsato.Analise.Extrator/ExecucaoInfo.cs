/*
 * Summary of an extraction run: start, optional end, status and error count; the detailed variant
 * adds each job's execution.
 */
using System;
using System.Collections.Generic;

namespace Selsato.Analise.Extrator
{
    public class ExecucaoInfo
    {
        public DateTime DataInicio { get; set; }

        public DateTime? DataFim { get; set; }

        public StatusExecucao StatusExecucao { get; set; }

        public int NumeroErros { get; set; }
    }
    public class ExecucaoInfoDetalhada : ExecucaoInfo
    {
        public IEnumerable<JobExecucao> Execucoes { get; set; }
    }
}
