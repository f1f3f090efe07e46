/*
 * One farm: its name, livestock activity, optional backup and web codes, and a Chave text.
 */
namespace Selsato.Coletor
{
    public class Fazenda
    {
        public int UID { get; set; }

        public string Nome { get; set; }

        public string AtividadePecuaria { get; set; }

        public int? Backup { get; set; }

        public int? CodWeb { get; set; }

        public string Chave { get; set; }
    }
}
