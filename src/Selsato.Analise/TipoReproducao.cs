/*
 * Reproduction type record whose text form joins UID and name with a hyphen, so UID 3 and name "X"
 * give "3-X".
 */
namespace Selsato.Analise
{
    public class TipoReproducao
    {
        public int UID { get; set; }
        public string Nome { get; set; }

        public override string ToString()
        {
            return string.Format("{0}-{1}", UID, Nome);
        }
    }
}
