/*
 * Contract that computes a SourceResult for a ParametroApuracao over any number of periods.
 */
namespace Selsato.Analise
{
    public interface IGenericSourceRepository
    {
        SourceResult ObterResultado(ParametroApuracao parametro, params Periodo[] periodos);
    }
}
