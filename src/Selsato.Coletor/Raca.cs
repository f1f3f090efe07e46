/*
 * Plain settable record of an integer UID, three text fields and a nullable integer Europeu.
 */
namespace Selsato.Coletor
{
    public class Raca
    {
        public int UID { get; set; }

        public string Descricao { get; set; }

        public string Sigla { get; set; }

        public string Especie { get; set; }

        public int? Europeu { get; set; }
    }
}
