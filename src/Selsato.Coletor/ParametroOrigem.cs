/*
 * A setting key with its default value, not tied to any farm.
 */
namespace Selsato.Coletor
{
    public class ParametroOrigem
    {
        public int UID { get; set; }

        public string Chave { get; set; }

        public string ValorDefault { get; set; }
    }
}
