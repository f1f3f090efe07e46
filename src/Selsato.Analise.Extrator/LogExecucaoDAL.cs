/*
 * Storage shape of an execution log: Status is text rather than JobStatus, and both dates may be
 * null.
 */
using System;

namespace Selsato.Analise.Extrator
{
    public class LogExecucaoDAL
    {
        public int UID { get; set; }
        public int UIDJob { get; set; }
        public int UIDFazenda { get; set; }
        public DateTime? DataInicioExecucao { get; set; }
        public DateTime? DataExecucao { get; set; }
        public string Status { get; set; }
        public string Mensagem { get; set; }
    }
}
