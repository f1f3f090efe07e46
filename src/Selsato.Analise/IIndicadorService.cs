/*
 * Service contract for indicators: lookup by code, saving targets and fetching a data source by
 * UID. TipoMeta stores the target direction as character values, which Indicador.TipoMeta reads
 * back from the first character of its string column.
 */
using Galrovik.Service;

namespace Selsato.Analise
{
    public interface IIndicadorService : IDataService<int, Indicador>, IServicePull<int, Indicador>, IServicePush<int, Indicador>
    {
        Indicador FindByCodigo(string codigo);
        void SalvarMetas(Indicador indicador);
        FonteDados GetSourceByUid(int uidSource);
    }
    public enum TipoMeta
    {
        Crescimento = 'C',
        Reducao = 'R'
    }
}
