using Galrovik.Data;

namespace Selsato.Analise
{
    /// <summary>
    /// Has the same base and interface as GrupoIndicadorRepository, so both work with the
    /// DataContextConfig store.
    /// </summary>
    public class GruponIdicadorRepository : Repository<DataContextConfig, int, GrupoIndicador>, IGrupoIndicadorRepository
    {
    }
}
