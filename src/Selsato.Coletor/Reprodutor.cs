/*
 * Plain settable record of three integer codes plus Numero and Nome, both kept as text.
 */
namespace Selsato.Coletor
{
    public class Reprodutor
    {
        public int cdReprodutor { get; set; }

        public int cdAnimal { get; set; }

        public int cdFazenda { get; set; }

        public string Numero { get; set; }

        public string Nome { get; set; }
    }
}
