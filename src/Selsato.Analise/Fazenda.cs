/*
 * Farm with its sectors; Empty is one shared instance with UID 0, an empty name and no sectors, so
 * any change to it is seen by every caller.
 */
namespace Selsato.Analise
{
    public class Fazenda
    {
        private static readonly Fazenda SEmpty = new Fazenda() { UID = 0, Nome = string.Empty, Setores = new Setor[0] };
        
        public int UID { get; set; }

        public string Nome { get; set; }

        public Setor[] Setores { get; set; }

        public static Fazenda Empty 
        {
            get
            {
                return SEmpty;
            }
        }
    }
}
