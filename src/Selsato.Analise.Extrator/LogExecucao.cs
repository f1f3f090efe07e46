/*
 * Latest run of a job: start and end times, status and message, with the elapsed time derived from
 * them.
 */
using System;
using System.ComponentModel;

namespace Selsato.Analise.Extrator
{
    public class LogExecucao
    {
        public DateTime? DataInicioExecucao { get; set; }
        public DateTime? DataExecucao { get; set; }
        public TimeSpan Duracao
        {
            get
            {
                // Without a start the duration is zero; without an end it runs to the current
                // clock, so a job started ten minutes ago reads about ten minutes and keeps
                // growing.
                if (DataInicioExecucao.HasValue)
                {
                    return (this.DataExecucao.HasValue ? this.DataExecucao.Value : DateTime.Now) - DataInicioExecucao.Value;
                }
                return TimeSpan.Zero;
            }
        }
        public JobStatus Status { get; set; }
        public string Mensagem { get; set; }
    }

    /// <summary>
    /// Values are character codes; the Portuguese names alias them.
    /// </summary>
    public enum JobStatus
    {
        [Description("Erro")]
        Error = 'E',
        [Description("Concluído")]
        Success = 'S',
        [Description("Pendente")]
        Pendent = 'P',
        [Description("Em Andamento")]
        Running = 'R',
        [Description("Erro")]
        ConcluidoComErros = Error,
        [Description("Concluído")]
        Concluido = Success,
        [Description("Em Andamento")]
        Iniciado = Running
    }
}
