/*
 * Jobs that copy the rows of a SQL query on a source connection into a table on the destination.
 * JobBase.Execute runs DoBeforeExecute, which sends an optional pre-command to the destination,
 * then DoExecute, which loads the source through DoGetDataSource and inserts the rows one by one.
 * JobAmostragemMes overrides only DoGetDataSource: per month it runs the base query on sampled
 * reference dates and reduces them to one averaged row.
 */
using Galrovik;
using Galrovik.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace Selsato.Analise.Extrator
{
    public class GenericJobFactory : JobAbstractFactory
    {
        /// <summary>
        /// The dictionary indexer throws for a missing key, so every key read here must be present.
        /// The first character of periodoExecucaoTipo becomes the TipoPeriodo ('A' years, 'M'
        /// months); any other character gives a value Periodo.GetDataInicio rejects at run time.
        /// </summary>
        protected override JobBase DoCreateFromTemplate(JobTemplate template)
        {
            var job = new GenericJob();
            job.PeriodoExecucao = new Periodo
            {
                Tipo = (TipoPeriodo)ConvertHelper.ToString(template.Parameters["periodoExecucaoTipo"], "A")[0],
                Intervalo = ConvertHelper.ToInt(template.Parameters["periodoExecuaoIntervalo"], 2)
            };
            job.SelectOrigem = ConvertHelper.ToString(template.Parameters["selectOrigem"]);
            job.TabelaDestino = ConvertHelper.ToString(template.Parameters["tabelaDestino"]);
            job.BeforeExecuteCommand = ConvertHelper.ToString(template.Parameters["preComando"]);
            return job;
        }
    }

    public class JobExecucao
    {
        public int UidJobLog { get; set; }
        public int UidFazenda { get; set; }
        public Ambiente Ambiente { get; set; }
        public JobBase Job { get; set; }
        public bool PendenteExecucao { get; set; }
        public LogExecucao LogUltimaExecucao { get; set; }
    }

    public class JobAmostragemMes : GenericJob
    {

        public string CamposMedia { get; set; }

        /// <summary>
        /// Splits on commas without trimming, so each name must match a column name exactly; a null
        /// CamposMedia throws.
        /// </summary>
        private string[] GetCamposMedia()
        {
            return CamposMedia.Split(',');
        }

        /// <summary>
        /// Collapses the rows into one row of the same schema: unlisted columns are copied from the
        /// first row, listed ones become the mean over all rows, e.g. 10, 20 and 30 sum to 60 and
        /// divide to 20. An empty source returns the empty clone.
        /// </summary>
        private static DataTable CalculaMedia(DataTable source, string[] mediaColumns)
        {
            var result = source.Clone();
            if (source.Rows.Count > 0)
            {
                var resultRow = result.NewRow();
                var first = true;
                foreach (DataRow row in source.Rows)
                {
                    if (first)
                    {
                        foreach (DataColumn column in source.Columns)
                        {
                            if (mediaColumns.Contains(column.ColumnName) == false)
                            {
                                resultRow[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                        first = false;
                    }
                    foreach (var mediaColumn in mediaColumns)
                    {
                        // The running sum is kept in the result cell itself, with 0 as
                        // ConvertHelper's fallback; every source row counts in the divisor below.
                        resultRow[mediaColumn] = ConvertHelper.ToDecimal(resultRow[mediaColumn], 0) + ConvertHelper.ToDecimal(row[mediaColumn], 0);
                    }
                }
                foreach (var mediaColumn in mediaColumns)
                {
                    resultRow[mediaColumn] = ConvertHelper.ToDecimal(resultRow[mediaColumn], 0) / source.Rows.Count;
                }
                result.Rows.Add(resultRow);
                result.AcceptChanges();

            }
            return result;
        }

        /// <summary>
        /// Picks up to quantidade dates from the 1st, ending on the month's last day or on
        /// dataAtual if earlier. With 4 in a 31-day month the step is floor(31/3) = 10: the 1st,
        /// 11th, 21st and 31st. A month wholly after dataAtual gives none.
        /// </summary>
        private IEnumerable<DateTime> GetDatasAmostragem(int ano, int mes, int quantidade, DateTime dataAtual)
        {
            var result = new List<DateTime>();
            var primeiroDiaMes = new DateTime(ano, mes, 1);
            var ultimoDiaMes = primeiroDiaMes.AddMonths(1).AddDays(-1);

            if (ultimoDiaMes > dataAtual)
            {
                ultimoDiaMes = dataAtual;
            }

            if (primeiroDiaMes > ultimoDiaMes)
            {
                return result.ToArray();
            }

            // quantidade must be at least 2, since 1 divides by zero and Convert.ToInt32 rejects
            // the infinite result; a step of 0 is raised to 1.
            var step = Convert.ToInt32(Math.Floor((ultimoDiaMes.Day * 1d) / (quantidade - 1)));
            if (step == 0)
            {
                step = 1;
            }
            var dataAtualAmostragem = primeiroDiaMes;

            for (var i = 0; i < quantidade; i++)
            {
                if (dataAtualAmostragem >= ultimoDiaMes)
                {
                    dataAtualAmostragem = ultimoDiaMes;
                    result.Add(dataAtualAmostragem);
                    break;
                }

                result.Add(dataAtualAmostragem);
                dataAtualAmostragem = dataAtualAmostragem.AddDays(step);
            }
            // The last sample moves to the cut-off, keeping dataAtual's time of day: on the 5th,
            // step 1, samples 1st to 4th end as 1st, 2nd, 3rd, 5th.
            result[result.Count-1] = ultimoDiaMes;
            return result.ToArray();
        }

        protected override DataTable DoGetDataSource(JobExecutionArgs args)
        {
            var dataInicio = PeriodoExecucao.GetDataInicio(args.DataReferencia).GetFirstDay();
            var dataFim = args.DataReferencia.GetLastDay();
            DataTable resultado = new DataTable();
            for (DateTime data = dataInicio; data <= dataFim; data = data.AddMonths(1))
            {
                DataTable partial = new DataTable();
                foreach(var dataLeitura in GetDatasAmostragem(data.Year, data.Month, 4, DateTime.Now))
                {
                    var dataSelecionada = base.DoGetDataSource(new JobExecutionArgs(args.ConexaoOrigem, args.ConexaoDestino, args.Fazenda, dataLeitura));
                    partial.Merge(dataSelecionada);

                }
                if (partial.Rows.Count > 0)
                {
                    resultado.Merge(CalculaMedia(partial, GetCamposMedia()));
                }
            }
            return resultado;
        }
    }

    public class GenericJob : JobBase
    {

        /// <summary>
        /// No column list: values go in positionally, so the query must return the destination's
        /// columns in count and order.
        /// </summary>
        const string SInsertTemplate = @"INSERT INTO {0} VALUES ({1})";

        /// <summary>
        /// Obtém um ou mais campos
        /// </summary>
        public string SelectOrigem { get; set; }

        /// <summary>
        /// Nome da tabela de destino dos dados
        /// </summary>
        public string TabelaDestino { get; set; }

        /// <summary>
        /// Query executado antes da execução do Job
        /// </summary>
        public string BeforeExecuteCommand { get; set; }

        public Periodo PeriodoExecucao { get; set; } = new Periodo
        {
            Intervalo = 2,
            Tipo = TipoPeriodo.Anos
        };

        protected string ConfigureParameters(string sql, JobExecutionArgs args)
        {
            var dataInicio = PeriodoExecucao.GetDataInicio(args.DataReferencia);
            var dataFim = args.DataReferencia;
            return sql.Replace("@jobCode", Codigo).Replace("@startDate", dataInicio.ToString("yyyy-MM-dd")).Replace("@endDate", dataFim.ToString("yyyy-MM-dd")).Replace("@datRef", args.DataReferencia.ToString("yyyy-MM-dd")).Replace("@uidFazenda", Convert.ToString(args.Fazenda.UID));
        }

        static string CreateInsertCommand(string tableName, int fieldCount)
        {
            var builder = new StringBuilder();
            for (var i = 0; i < fieldCount; i++)
            {
                if (i != 0)
                {
                    builder.Append(",");
                }
                builder.Append(string.Format("@prt{0}", i));
            }
            return string.Format(SInsertTemplate, tableName, builder);
        }

        protected override bool DoBeforeExecute(JobExecutionArgs args)
        {
            if (!string.IsNullOrEmpty(BeforeExecuteCommand))
            {
                // Runs on the destination before any row is read; the job always proceeds.
                args.ConexaoDestino.ExecuteNonQuery(ConfigureParameters(BeforeExecuteCommand, args));
            }
            return true;
        }

        protected virtual DataTable DoGetDataSource(JobExecutionArgs args)
        {
            using (var cmdOrigem = args.ConexaoOrigem.CreateCommand())
            {
                cmdOrigem.CommandText = ConfigureParameters(SelectOrigem, args);

                using (var reader = cmdOrigem.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        /// <summary>
        /// One command serves every row: parameters are added on the first row, then each row binds
        /// by column index and runs its own ExecuteNonQuery. An empty source inserts nothing.
        /// </summary>
        protected override void DoExecute(JobExecutionArgs args)
        {
            DataTable origemData = DoGetDataSource(args);
            var first = true;
            using (var cmdDestino = args.ConexaoDestino.CreateCommand())
            {
                cmdDestino.CommandText = CreateInsertCommand(TabelaDestino, origemData.Columns.Count);
                foreach (DataRow origemRow in origemData.Rows)
                {
                    if (first)
                    {
                        for (var i = 0; i < origemData.Columns.Count; i++)
                        {
                            cmdDestino.Parameters.Add(new SQLiteParameter(string.Format("@prt{0}", i)));
                        }
                        first = false;
                    }
                    for (var i = 0; i < origemData.Columns.Count; i++)
                    {
                        ((IDbDataParameter)cmdDestino.Parameters[i]).Value = origemRow[i];
                    }
                    cmdDestino.ExecuteNonQuery();
                }
            }
        }
    }

}
