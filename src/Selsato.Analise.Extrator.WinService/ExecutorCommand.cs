/*
 * Runs every pending extraction job once and then hands control back to the extractor manager.
 * Execute loads the pending list from the extractor service and resets each job's log before any
 * job runs. It then dequeues jobs one pass at a time and passes each to ExecuteJob, which opens a
 * Firebird source connection on the environment's database and a SQLite destination on the BI
 * database file. ExecuteJob records start, success or error through the service. The loop pauses
 * five seconds per pass, and once the queue and the in-progress list are both empty it toggles the
 * manager and returns.
 */
using System;
using System.Data;
using System.Data.Common;
using Selsato.Analise;
using System.Collections.Generic;
using Galrovik;
using System.Threading;

namespace Selsato.Analise.Extrator
{
    public class ExecutorCommand : IExecutorCommand, IExtratorManagerCallback
    {
        #region Properties

        public IExecucaoInfoRepository ExecucaoInfoRepository { get; set; }
        #endregion
        #region Constants

        /// <summary>
        /// {0} takes the environment's database path; in the destination template it takes the
        /// SQLite file path.
        /// </summary>
        const string STemplateConexaoOrigem = "User=SYSDBA;Password=YOUR_PASSWORD;Database={0};Port=3050;Dialect=3;Charset=NONE;Conection timeout=7;Conection lifetime=0;Pooling=false;Packet Size = 8192;Server Type=1;READONLY=YES;";
        const string STemplateConexaoDestino = "Data Source={0}";

        #endregion

        #region Statics

        /// <summary>
        /// Returns an unopened connection, which the caller must open and dispose. The factory is
        /// looked up by provider invariant name, so this fails if that provider is not registered.
        /// </summary>
        private static IDbConnection CreateConexaoOrigem(string dbPath)
        {
            var connString = string.Format(STemplateConexaoOrigem, dbPath);

            #region Monta ConString Origem

            var factoryOrigemClass = DbProviderFactories.GetFactory("FirebirdSql.Data.FirebirdClient");

            #endregion

            var connOrigem = factoryOrigemClass.CreateConnection();
            connOrigem.ConnectionString = connString;

            return connOrigem;
        }

        private static IDbConnection CreateConexaoDestino(string dbPath)
        {
            var connString = string.Format(STemplateConexaoDestino, dbPath);

            #region Monta ConString Destino

            var factoryDestinoClass = DbProviderFactories.GetFactory("System.Data.SQLite");

            #endregion

            var connDestino = factoryDestinoClass.CreateConnection();
            connDestino.ConnectionString = connString;
            return connDestino;
        }
        #endregion

        #region Private methods        
        /// <summary>
        /// The order matters: the log is reset and then marked started, which persists status
        /// Iniciado and the start time before any work. Any exception from opening either
        /// connection or from the job is caught and saved as an error status, so it never reaches
        /// the Execute loop.
        /// </summary>
        private void ExecuteJob(DateTime dataReferencia, JobExecucao jobExecucao, string arquivoDestino)
        {
            var service = ApplicationBroker.Current.CreateExtratorService();
            var job = jobExecucao.Job;
            var ambiente = jobExecucao.Ambiente;

            service.ResetJobLog(jobExecucao);
            service.MarcaLogExecucaoIniciado(jobExecucao);

            try
            {
                // Both connections are disposed before success is recorded, so a failure while
                // closing is also logged as an error.
                using (var connOrigem = CreateConexaoOrigem(ambiente.DataBasePath))
                using (var connDestino = CreateConexaoDestino(arquivoDestino))
                {
                    connOrigem.Open();
                    connDestino.Open();

                    job.Execute(new JobExecutionArgs(connOrigem, connDestino, ambiente.Fazenda, dataReferencia));
                }

                service.MarcaLogExecucaoFinalizadoSucesso(jobExecucao);
            }
            catch (Exception ex)
            {
                service.MarcaLogExecucaoFinalizadoErro(jobExecucao, ex);
            }
        }

        #endregion

        #region IExtratorServiceCallback

        /// <summary>
        /// Resets the log that matches the job's farm UID and job UID; the overload below resets by
        /// log UID.
        /// </summary>
        public void ResetJob(JobExecucao jobExecucao)
        {
            ApplicationBroker.Current.CreateExtratorService().ResetJobLog(jobExecucao);
        }

        public void ResetJob(int uidJobLog)
        {
            ApplicationBroker.Current.CreateExtratorService().ResetJobLog(uidJobLog);
        }
        #endregion        

        #region IExecutorCommand

        /// <summary>
        /// A job is started only while fewer than numeroProcessosParalelos jobs are listed in
        /// _executing and the queue still has work.
        /// </summary>
        public void Execute(int numeroProcessosParalelos)
        {
            var queue = new Queue<JobExecucao>(ApplicationBroker.Current.CreateExtratorService().FindAllPendingJobs());

            #region Resetando status dos jobs pendentes executados

            // Every pending log is reset up front, before the first job runs.
            foreach (var job in queue)
                ResetJob(job);

            #endregion 

            #region Executando todos os jobs pendentes

            while (true)
            {
                if (_executing.Count < numeroProcessosParalelos && queue.Count > 0)
                {
                    var job = queue.Dequeue();
                    _executing.Add(job);

                    try
                    {
                        // Each job uses the current time as its reference date and always writes
                        // to the BI database path.
                        ExecuteJob(DateTime.Now, job, ApplicationEnvironment.Current.GetBIDataBasePath());
                    }
                    finally
                    {
                        // The finally removes the job even if ExecuteJob throws, for example while
                        // creating the service or resetting the log, so the exit check can still
                        // be reached.
                        _executing.Remove(job);
                    }
                }

                if (queue.Count == 0 && _executing.Count == 0)
                {
                    // This instance is passed as the manager's callback before Toggle is called.
                    var manager = new ExtratorManagerClient(this);
                    manager.Toggle();
                    break;
                }

                // Runs on every pass, including right after a job finishes.
                Thread.Sleep(5000);
            }

            #endregion                       
        }

        /// <summary>
        /// Holds the jobs currently running; the loop's limit and exit check both read its count.
        /// </summary>
        private List<JobExecucao> _executing = new List<JobExecucao>();

        /// <summary>
        /// Status changes from the manager are ignored.
        /// </summary>
        public void OnAtualizaStatus(ExtratorServiceStatus novoStatus)
        {
            
        }

        #endregion
    }
}
