/*
 * Builds the SQL text for one data source and its metrics. MakeSourceQuery puts the Where
 * condition into Query and replaces named markers with the environment, indicator and date range;
 * MakeMetricasCommandText selects the database metrics from the source table, grouped by GroupBy;
 * MakeFatoCommandText wraps a given command and appends the calculated metrics. AddMetrica points
 * each metric back at this source so MetricaBanco can read its table name and grouping.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Analise
{
    /// <summary>
    /// Representa uma fonte de dados, informações necessárias para o carregamento dos indicadres
    /// </summary>
    public class FonteDados
    {
        public IList<Metric> Metrics { get; set; } = new List<Metric>();

        public IList<Coluna> Columns { get; private set; } = new List<Coluna>();

        public int UID { get; set; }

        /// <summary>
        /// Nome da fonte de dados
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Código da fonte de dados
        /// </summary>
        public string Codigo { get; set; }

        /// <summary>
        /// Query base para todos os indicadores dessa fonte de dados
        /// </summary>
        public string Query { get; set; }

        /// <summary>
        /// Caso exista condição na busclause da Fonte de dados
        /// </summary>
        public string Where { get; set; }

        public string GroupBy { get; set; }

        /// <summary>
        /// Only columns with a positive GroupOrder take part; orders 2, 0 and 1 give the columns
        /// ordered 1 then 2.
        /// </summary>
        public Coluna[] GetGroupedColumns()
        {
            return Columns.Where(c => c.GroupOrder > 0).OrderBy(c => c.GroupOrder).ToArray();
        }

        /// <summary>
        /// Dots become underscores: Codigo "a.b" with UID 5 gives SourceTableName Sa_b and
        /// FatoTableName TFa_b5.
        /// </summary>
        string BaseTableName { get { return this.Codigo.Replace(".", "_"); } }

        public string SourceTableName
        {
            get
            {
                return "S" + this.BaseTableName;
            }
        }

        public string FatoTableName
        {
            get
            {
                return string.Format("TF{0}{1}", BaseTableName, this.UID);
            }
        }
        /// <summary>
        /// Sets Source before adding because MetricaBanco reads Source.SourceTableName and
        /// Source.GroupBy; returns this so calls can be chained.
        /// </summary>
        public FonteDados AddMetrica(Metric metrica)
        {
            metrica.Source = this;
            this.Metrics.Add(metrica);
            return this;
        }

        public string MakeSourceCommandText()
        {
            return "SELECT * FROM " + this.SourceTableName;
        }

        private static string TrataParametros(string commandText, Ambiente ambiente, IndicadorBase indicador, DateTime startDate, DateTime endDate)
        {
            // An empty sector selection becomes -1 instead of an empty list, so the marker is
            // never blank; sectors 3 and 7 give "3,7".
            var ids = ambiente.SetoresSelecionados.Any() ? string.Join(",", ambiente.SetoresSelecionados.Select(s => s.UID)) : "-1";

            // Single quotes in indicator text are doubled so the values can sit inside SQL string
            // literals; with a null indicator these markers are removed, because a null
            // replacement deletes the match.
            return commandText.Replace("@uidFazenda", System.Convert.ToString(ambiente.Fazenda.UID))
                .Replace("@indicador.Nome", indicador?.Nome?.Replace("'", "''"))
                .Replace("@indicador.Codigo", indicador?.Codigo?.Replace("'", "''"))
                .Replace("@indicador.UID", Convert.ToString(indicador?.UID))
                .Replace("@startDate", startDate.ToString("yyyy-MM-dd"))
                .Replace("@endDate", endDate.ToString("yyyy-MM-dd"))
                .Replace("@idsSetores", ids);
        }

        public string MakeSourceQuery(Ambiente ambiente, IndicadorBase indicadorBase, DateTime startDate, DateTime endDate)
        {
            // Without a Where condition the markers are removed, not left as a bare keyword.
            var query = this.Query.Replace("/*WHERE*/", string.IsNullOrEmpty(this.Where) ? string.Empty : "WHERE " + this.Where );
            query = query.Replace("/*AND*/", string.IsNullOrEmpty(this.Where) ? string.Empty : "AND " + this.Where);
            
            return TrataParametros(query, ambiente, indicadorBase, startDate, endDate);
        }

        public string MakeMetricasCommandText(Ambiente ambiente, IndicadorBase indicadorBase, DateTime startDate, DateTime endDate)
        {
            // Only MetricaBanco items go here; MetricaCalculada items are added later by
            // MakeFatoCommandText.
            var datasourceFunctions = this.Metrics.Where(m => m is MetricaBanco).Select(m => m.MakeCommandFunction());
            // GroupBy columns are selected next to the metrics and repeated in GROUP BY; the
            // source table gets alias T, which MetricaBanco subqueries compare against.
            var groupBy = !string.IsNullOrEmpty(this.GroupBy) ? ", " + this.GroupBy : string.Empty;
            var whereGroupBy = !string.IsNullOrEmpty(this.GroupBy) ? "GROUP BY " + this.GroupBy : string.Empty;
            var sWhere = !string.IsNullOrEmpty(this.Where) ? "WHERE " + this.Where : string.Empty;

            // Only the Where text has its markers replaced; metric functions are inserted as they
            // stand.
            sWhere = TrataParametros(sWhere, ambiente, indicadorBase, startDate, endDate);

            return $"SELECT {string.Join(",", datasourceFunctions) } {groupBy} FROM {this.SourceTableName} T {sWhere} {whereGroupBy}";
        }

        public string MakeFatoCommandText(string sourceCommand)
        {
            string sourceAlias = this.SourceTableName;
            var fatoFunctions = this.Metrics.Where(m => m is MetricaCalculada).Select(m => m.MakeCommandFunction());
            // Without calculated metrics the command is still wrapped, selecting all its columns
            // under the source table name as alias.
            if (fatoFunctions.Any())
            {
                return $"SELECT {sourceAlias}.*, {string.Join(",", fatoFunctions)} FROM ({sourceCommand}) {sourceAlias}";
            }
            else
            {
                return $"SELECT {sourceAlias}.* FROM ({sourceCommand}) {this.SourceTableName}";
            }
        }

        /// <summary>
        /// Nome do serviço que lida com o carregamento de dados para essa fonte específica
        /// </summary>
        public string SourceServiceName { get; set; }

        /// <summary>
        /// Resolves the ISourceService registered under SourceServiceName through
        /// ApplicationBroker.
        /// </summary>
        public ISourceService CreateService()
        {
            return Galrovik.ApplicationBroker.Current.Create<ISourceService>(this.SourceServiceName);
        }
    }
}
