/*
 * Contract for data-source access: getting the raw source for a ParametroApuracao and computing a
 * SourceResult over periods, each in blocking and Task-based form. TipoAnimal starts at zero, so
 * Padrao is also its default value.
 */
using System.Threading.Tasks;

namespace Selsato.Analise
{
    public interface ISourceService
    {
        object GetDataSource(ParametroApuracao parametro);
        Task<object> GetDataSourceAsync(ParametroApuracao parametro);
        SourceResult ObterResultado(ParametroApuracao parametro, params Periodo[] periodos);
        Task<SourceResult> ObterResultadoAsync(ParametroApuracao parametro, params Periodo[] periodos);
    }
    public enum TipoAnimal
    {
        Padrao = 0,
        Doador = 1,
        Receptor = 2,
        Descarte = 3
    }
}
