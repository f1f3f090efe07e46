/*
 * One key and value setting, optionally tied to a farm through UIDFazenda.
 */
namespace Selsato.Coletor
{
    public class Parametro
    {
        public int UID { get; set; }

        public int? UIDFazenda { get; set; }

        public string Chave { get; set; }

        public string Valor { get; set; }
    }
}
