/*
 * Plain settable record of a long UID, an int UIDFazenda, Nome and a nullable UIDProdutoIW.
 */
namespace Selsato.Coletor
{
    public class Produto
    {
        public long UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Nome { get; set; }

        public int? UIDProdutoIW { get; set; }
    }
}
