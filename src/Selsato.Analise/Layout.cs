/*
 * Plain record of a layout with an identifier, a name and a description.
 */
namespace Selsato.Analise
{
    public class Layout
    {
        public int UID { get; set; }
        public string Nome { get; set; }
        public string Descricao { get; set; }
    }
}
