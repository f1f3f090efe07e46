/*
 * Runs an indicator's data source against the BI database and returns the raw source rows and the
 * metric fact rows in a SourceResult. For each period, source queries run on one connection opened
 * from the repository's context. With metrics, the source result first goes into a temporary table
 * so the metric query can read it, and that table is dropped after each period.
 */
using Galrovik.Data;
using System.Data;
using System.Linq;

namespace Selsato.Analise
{
    public class GenericSourceBIRepository : RepositoryBase, IGenericSourceRepository
    {
        public SourceResult ObterResultado(ParametroApuracao parametro, params Periodo[] periodos)
        {
            var source = parametro.Indicador.Source;
            var dt_fato = new DataTable();
            var dt_source = new DataTable();

            // The context is disposed when the method returns, and so is the connection opened
            // below.
            using (var ctx = this.DbContext)
            {
                var connection = ctx.Database.Connection;
                connection.Open();

                // With no periods given, one period built from the current date and time is used.
                if (periodos.Length == 0)
                {
                    periodos = new Periodo[] { new Periodo(System.DateTime.Now) };
                }

                foreach (var periodo in periodos)
                {
                    string dataSourceCommandText;
                    string sourceCommandText = source.MakeSourceQuery(parametro.Ambiente, parametro.Indicador, periodo.DataInicio, periodo.DataFim);
                    if (source.Metrics.Any())
                    {
                        // The table name comes from the source. It must not exist on this
                        // connection when this runs, which is why it is dropped at the end of
                        // every period.
                        connection.ExecuteNonQuery($"CREATE TEMPORARY TABLE {source.SourceTableName} AS  {sourceCommandText}");
                        dataSourceCommandText = $"SELECT * FROM {source.SourceTableName}";
                    }
                    else
                    {
                        dataSourceCommandText = sourceCommandText;
                    }

                    // dt_source is shared across periods, so with three periods it holds the rows
                    // of all three.
                    connection.FillDataTable(dt_source, dataSourceCommandText);

                    if (source.Metrics.Any())
                    {
                        string metricasCommandText = source.MakeMetricasCommandText(parametro.Ambiente, parametro.Indicador, periodo.DataInicio, periodo.DataFim);
                        string fatoCommandText = source.MakeFatoCommandText(metricasCommandText);
                        connection.FillDataTable(dt_fato, fatoCommandText);
                        // Must stay after the fact query, which reads from this table.
                        connection.ExecuteNonQuery($"DROP TABLE {source.SourceTableName}");
                    }
                    else
                    {
                        // Without metrics the fact table is always replaced by an empty one.
                        dt_fato = new DataTable();
                    }

                }

                return new SourceResult(source, dt_source, dt_fato);

            }
        }
    }
}
