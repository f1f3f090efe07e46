using Galrovik.Data;

namespace Selsato.Analise
{
    /// <summary>
    /// Indicator group persistence.
    /// </summary>
    public interface IGrupoIndicadorRepository : IRepository<int, GrupoIndicador>, IRepositoryPull<int, GrupoIndicador>, IRepositoryPush<int, GrupoIndicador>
    {
    }
}
