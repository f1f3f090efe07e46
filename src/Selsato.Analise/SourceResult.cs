/*
 * Pairs a data source with a source table and a fact table, both of which are required. It can
 * produce a new result whose two tables keep only the rows that match one DataTable filter
 * expression.
 */
using System;
using System.Data;

namespace Selsato.Analise
{
    public class SourceResult
    {
        public FonteDados Source { get; set; }
        public SourceResult(FonteDados source, DataTable dataSource, DataTable fato)
        {
            Source = source;
            this.DataSource = dataSource ?? throw new ArgumentNullException("dataSource");
            this.Fact = fato ?? throw new ArgumentNullException("fato");
        }
        private static DataTable Filter(DataTable tbl, string filter)
        {
            // Clone copies only the schema, so the result has the same columns and no rows when
            // nothing matches or the table has no columns.
            DataTable t = tbl.Clone();
            if (tbl.Columns.Count > 0)
            {
                DataRow[] rws = tbl.Select(filter);
                if (rws.Length > 0)
                {
                    // Matching rows are copied into the clone with OverwriteChanges, and the input
                    // table keeps its rows.
                    rws.CopyToDataTable(t, LoadOption.OverwriteChanges);
                }
            }
            return t;
        }

        public SourceResult Filter(string filter)
        {
            // The same expression filters both tables, so any column it names must exist in each
            // table that has columns.
            var ds = Filter(DataSource, filter);
            var fato = Filter(Fact, filter);
            return new SourceResult(Source, ds, fato);
        }

        public DataTable DataSource { get; private set; }
        public DataTable Fact { get; private set; }
    }
}
