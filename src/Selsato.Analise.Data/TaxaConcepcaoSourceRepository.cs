/*
 * Repository for conception-rate source data, with all behaviour inherited from RepositoryBase.
 */
using Galrovik.Data;

namespace Selsato.Analise
{
    public class TaxaConcepcaoSourceRepository : RepositoryBase, ITaxaConcepcaoSourceRepository
    {
    }
}
