/*
 * A code and description pair for a mucus option.
 */
namespace Selsato.Coletor
{
    public class Muco
    {
        public int UID { get; set; }

        public string Descricao { get; set; }
    }
}
