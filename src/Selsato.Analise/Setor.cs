/*
 * Plain record of a sector with an identifier and a name.
 */
namespace Selsato.Analise
{
    public class Setor
    {
        public int UID { get; set; }
        public string Nome { get; set; }
    }
}
