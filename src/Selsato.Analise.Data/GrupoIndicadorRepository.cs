/*
 * Generic repository for GrupoIndicador in the configuration database, keyed by int.
 */
using Galrovik.Data;

namespace Selsato.Analise
{
    public class GrupoIndicadorRepository : Repository<DataContextConfig, int, GrupoIndicador>, IGrupoIndicadorRepository
    {
    }
}
