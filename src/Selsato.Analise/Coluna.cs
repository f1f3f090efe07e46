/*
 * Data holder for one column of a data source: its kind, size, precision and display. A GroupOrder
 * above zero puts it in FonteDados.GetGroupedColumns.
 */
namespace Selsato.Analise
{
    public class Coluna
    {
        public int UID { get; set; }
        
        public FonteDados FonteDados { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }
        
        public bool Visible { get; set; }

        public ColumnKind Kind { get; set; }

        public int Size { get; set; }

        public int Precision { get; set; }

        public int Width { get; set; }

        public int GroupOrder { get; set; }

        public string DisplayFormat { get; set; }
    }
}
