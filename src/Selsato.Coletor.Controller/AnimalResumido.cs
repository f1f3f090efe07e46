namespace Selsato.Coletor.Controller
{
    /// <summary>
    /// An animal as the search form lists it; the number comes first, as the form returns the
    /// first column.
    /// </summary>
    public class AnimalResumido
    {
        public string Numero { get; set; }

        public string Nome { get; set; }

        public string Categoria { get; set; }
    }
}
