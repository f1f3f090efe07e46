/*
 * Holds the IgnorarInvalido and MoverInvalido flags; the parameterless constructor sets both to
 * true.
 */
namespace Selsato.Analise
{
    public class OpcaoLeituraAmbiente
    {
        public OpcaoLeituraAmbiente() : this(true, true)
        {
        }

        public OpcaoLeituraAmbiente(bool ignorarInvalido, bool moverInvalido)
        {
            IgnorarInvalido = ignorarInvalido;
            MoverInvalido = moverInvalido;
        }

        public bool IgnorarInvalido { get; set; }

        public bool MoverInvalido { get; set; }
    }
}
