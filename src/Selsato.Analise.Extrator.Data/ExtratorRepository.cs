/*
 * Reads and writes the job configuration database. Job templates come from the Job table through
 * plain ADO.NET, while JobLog rows go through a short-lived DataContextConfig created for each
 * call. UpdateLogExecucao inserts or updates a row keyed by farm and job. The two ResetLogExecucao
 * overloads put an existing row back to pending; they differ in how they find it and in whether
 * the start time is stamped or cleared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Selsato.Analise.Extrator
{
    public class ExtratorRepository : IExtratorRepository
    {
        private const string SConnectionStringTemplate = "Data Source={0}";

        /// <summary>
        /// Repeats the context's connection setup so raw SQL can run against the same SQLite file.
        /// </summary>
        private static DbConnection GetConnection()
        {
            var connectionString = string.Format(SConnectionStringTemplate, Galrovik.ApplicationEnvironment.Current.GetConfigDataBasePath());
            var factory = DbProviderFactories.GetFactory("System.Data.SQLite.EF6");
            var connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public IEnumerable<LogExecucaoDAL> FindAllLogsExecucao()
        {
            using (var context = new DataContextConfig())
            {
                // ToArray loads the rows before the context is disposed; returning the bare query
                // would fail once the using block ends.
                return context.LogsExecucao.ToArray();
            }
        }

        public IEnumerable<JobTemplate> FindJobsTemplates()
        {
            var jobs = new List<JobTemplate>();

            using (var conn = GetConnection())
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    // Only active jobs are read, in their configured order.
                    comm.CommandText = "SELECT * FROM Job WHERE ativo=1 ORDER BY ordem";
                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var job = new JobTemplate();

                            job.CodigoJob = Convert.ToString(reader["codigo"]);
                            job.JobFactoryClassId = Convert.ToString(reader["jobFactory"]);
                            // Every column of the row, codigo and jobFactory included, is copied
                            // into Parameters under its column name.
                            job.Parameters = Enumerable.Range(0, reader.FieldCount).ToDictionary(i => reader.GetName(i), i => Galrovik.ConvertHelper.ToObject(reader.GetValue(i), null));
                            jobs.Add(job);
                        }
                    }
                }
            }

            return jobs;
        }

        public void UpdateLogExecucao(LogExecucaoDAL logExecucao)
        {
            using (var ctx = new DataContextConfig())
            {
                // Matches on the farm and job pair rather than UID, so the incoming object's UID
                // plays no part in finding an existing row.
                var logSaved = ctx.LogsExecucao.FirstOrDefault(l => l.UIDFazenda == logExecucao.UIDFazenda && l.UIDJob == logExecucao.UIDJob);
                if (logSaved != null)
                {
                    logSaved.Mensagem = logExecucao.Mensagem;
                    logSaved.Status = logExecucao.Status;
                    logSaved.DataExecucao = logExecucao.DataExecucao;

                    // Required because the context turns off automatic change detection; without
                    // it the copied fields would not be written.
                    ctx.Entry(logSaved).State = System.Data.Entity.EntityState.Modified;
                }
                else
                {
                    // With no row for this pair, the caller's object itself is inserted.
                    ctx.LogsExecucao.Add(logExecucao);
                }
                ctx.SaveChanges();
            }
        }

        public void ResetLogExecucao(LogExecucaoDAL logExecucao)
        {
            using (var ctx = new DataContextConfig())
            {
                var log = ctx.LogsExecucao.FirstOrDefault(l => l.UIDFazenda == logExecucao.UIDFazenda && l.UIDJob == logExecucao.UIDJob);
                if (log != null)
                {
                    log.Mensagem = string.Empty;
                    // Status is stored as the string form of JobStatus.Pendent.
                    log.Status = Galrovik.ConvertHelper.ValueAsString(JobStatus.Pendent);
                    // This overload stamps the restart time, while the UID overload clears it.
                    log.DataInicioExecucao = DateTime.Now;
                    log.DataExecucao = null;

                    ctx.Entry(log).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Finds the row by its own key (uidJobLog) and clears both dates; an unknown key leaves
        /// the database untouched.
        /// </summary>
        public void ResetLogExecucao(int uidJobLog)
        {
            using (var ctx = new DataContextConfig())
            {
                var log = ctx.LogsExecucao.FirstOrDefault(l => l.UID == uidJobLog);
                if (log != null)
                {
                    log.Mensagem = string.Empty;
                    log.Status = Galrovik.ConvertHelper.ValueAsString(JobStatus.Pendent);
                    log.DataInicioExecucao = null;
                    log.DataExecucao = null;

                    ctx.Entry(log).State = System.Data.Entity.EntityState.Modified;
                    ctx.SaveChanges();
                }
            }
        }

    }
}
