/*
 * Decides which extraction jobs are pending and writes their execution logs. FindAllPendingJobs
 * first refreshes the copies of top-level .fdb files in the "extrator" subfolder. It then pairs
 * every environment in that folder with every job and keeps each pair whose stored log does not
 * show a finished or running execution newer than the environment's last change. The Marca methods
 * update the JobExecucao's in-memory LogUltimaExecucao and persist it through InternalUpdateLog.
 * Callers run them in the order reset, started, then success or error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galrovik;
using Selsato.Analise;
using System.IO;
using Selsato.Analise.Extrator.Properties;

namespace Selsato.Analise.Extrator
{
    public class ExtratorService : IExtratorService
    {
        #region Properties

        public IExtratorRepository Repository { get; set; }
        #endregion

        #region Private Methods

        /// <summary>
        /// Select is deferred, so every enumeration of the result calls CreateJob again, and each
        /// environment in the loop below gets fresh job instances.
        /// </summary>
        private IEnumerable<JobBase> FindAllJobs()
        {
            return Repository.FindJobsTemplates().Select(t => t.CreateJob());            
        }

        #endregion

        #region IExtratorService

        public IEnumerable<JobExecucao> FindAllPendingJobs()
        {
            var pendentes = new List<JobExecucao>();
            var service = ApplicationBroker.Current.CreateAmbienteService();
            var horaDataServidor = DateTime.Now;
            var jobs = FindAllJobs();
            var logs = Repository.FindAllLogsExecucao();

            #region Correcao dos arquivos a serem processados

            var dataDirectory = ApplicationEnvironment.Current.GetDataDirectory();
            var dataDirectoryExtrator = Path.Combine(dataDirectory, "extrator");

            var files = Directory.GetFiles(dataDirectory, "*.fdb", SearchOption.TopDirectoryOnly);

            foreach (var file in files)
            {
                var destiny = Path.Combine(dataDirectoryExtrator, Path.GetFileName(file));

                var dataUltimaAlteracaoLocal = service.GetUltimaDataAlteracao(file);
                var dataUltimaAlteracaoExtrator = service.GetUltimaDataAlteracao(destiny);

                // A file is copied when its copy is missing or the source's recorded change date
                // is newer. For example, a source at 10:00 and a copy at 09:00 triggers a copy.
                if (!File.Exists(destiny) || dataUltimaAlteracaoLocal > dataUltimaAlteracaoExtrator)
                {
                    File.Copy(file, destiny, true);
                    // If the source date is DateTime.MinValue, the copy is stamped with the
                    // current time instead.
                    service.SetUltimaDataAlteracao(destiny, dataUltimaAlteracaoLocal == DateTime.MinValue ? DateTime.Now : dataUltimaAlteracaoLocal);
                }
            }
            #endregion     

            foreach (var ambiente in service.GetAmbientes(dataDirectoryExtrator))
            {
                foreach (var job in jobs)
                {                    
                    // With no matching log, the default has Status "P" and a null DataExecucao, so
                    // the pair is always treated as pending. The first character of Status is cast
                    // to JobStatus.
                    var log = logs.Where(l => l.UIDFazenda == ambiente.Fazenda.UID &&
                    l.UIDJob == job.UID).DefaultIfEmpty(new LogExecucaoDAL { Status = "P" }).FirstOrDefault();


                    var status = (JobStatus)log.Status[0];

                    #region Validadores de Status

                    // For example, a log run at 12:00 for a database changed at 11:00 is skipped
                    // when Concluido or Iniciado, but stays pending when ConcluidoComErros.
                    if ( log.DataExecucao != null && log.DataExecucao >= ambiente.GetDataUltimaAlteracao() )
                    {
                        if ( status == JobStatus.Concluido || status == JobStatus.Iniciado)
                        {
                            continue;
                        }
                    }

                    #endregion

                    // DataInicioExecucao is not copied into the pending entry's log.
                    pendentes.Add
                    (
                        new JobExecucao
                        {
                            Job = job,
                            Ambiente = ambiente,
                            LogUltimaExecucao = log == null ? new LogExecucao() : new LogExecucao
                            {
                                DataExecucao = log.DataExecucao,
                                Status = (JobStatus)log.Status[0],
                                Mensagem = log.Mensagem
                            }
                        }
                    );
                }
            }

            return pendentes;
        }

        /// <summary>
        /// The repository row is keyed by farm UID and job UID, and the enum status is stored as a
        /// string through ConvertHelper.
        /// </summary>
        private void InternalUpdateLog(JobExecucao jobExecucao)
        {
            Repository.UpdateLogExecucao(new LogExecucaoDAL
            {
                UIDFazenda = jobExecucao.Ambiente.Fazenda.UID,
                UIDJob = jobExecucao.Job.UID,
                DataInicioExecucao = jobExecucao.LogUltimaExecucao.DataInicioExecucao,
                DataExecucao = jobExecucao.LogUltimaExecucao.DataExecucao,
                Mensagem = jobExecucao.LogUltimaExecucao.Mensagem,
                Status = ConvertHelper.ValueAsString(jobExecucao.LogUltimaExecucao.Status)
            });
        }

        public void ResetJobLog(JobExecucao jobExecucao)
        {
            Repository.ResetLogExecucao(new LogExecucaoDAL
            {
                UIDFazenda = jobExecucao.Ambiente.Fazenda.UID,
                UIDJob = jobExecucao.Job.UID,
            });
        }

        public void ResetJobLog(int uidJobLog)
        {
            Repository.ResetLogExecucao(uidJobLog);
        }

        /// <summary>
        /// DataExecucao is left unchanged, so the previous completion date remains while the job
        /// runs.
        /// </summary>
        public void MarcaLogExecucaoIniciado(JobExecucao jobExecucao)
        {
            jobExecucao.LogUltimaExecucao.DataInicioExecucao = DateTime.Now;
            jobExecucao.LogUltimaExecucao.Status = JobStatus.Iniciado;
            jobExecucao.LogUltimaExecucao.Mensagem = string.Format(Resources.MensagemLogTarefaExecucaoIniciada, jobExecucao.Job.Nome, jobExecucao.Ambiente.Fazenda.Nome, jobExecucao.Ambiente.DataBasePath, jobExecucao.Job.ParametrosFormatado);

            InternalUpdateLog(jobExecucao);
        }

        public void MarcaLogExecucaoFinalizadoSucesso(JobExecucao jobExecucao)
        {            
            jobExecucao.LogUltimaExecucao.Status = JobStatus.Concluido;
            // The completion time is set before the message is built, so the message includes it.
            jobExecucao.LogUltimaExecucao.DataExecucao = DateTime.Now;
            jobExecucao.LogUltimaExecucao.Mensagem = string.Format(Resources.MensagemTarefaExecutadoSucesso, jobExecucao.Job.Nome, jobExecucao.Ambiente.Fazenda.Nome, jobExecucao.Ambiente.DataBasePath, jobExecucao.LogUltimaExecucao.DataExecucao, jobExecucao.Job.ParametrosFormatado);

            InternalUpdateLog(jobExecucao);
        }

        public void MarcaLogExecucaoFinalizadoErro(JobExecucao jobExecucao, Exception exception)
        {
            jobExecucao.LogUltimaExecucao.Status = JobStatus.ConcluidoComErros;
            jobExecucao.LogUltimaExecucao.DataExecucao = DateTime.Now;
            // Uses the same arguments as the success message, plus the exception's Message as the
            // last argument.
            jobExecucao.LogUltimaExecucao.Mensagem = string.Format(Resources.MensagemTarefaExecutadoErro, jobExecucao.Job.Nome, jobExecucao.Ambiente.Fazenda.Nome, jobExecucao.Ambiente.DataBasePath, jobExecucao.LogUltimaExecucao.DataExecucao, jobExecucao.Job.ParametrosFormatado, exception.Message);

            InternalUpdateLog(jobExecucao);
        }

        #endregion
    }
}
