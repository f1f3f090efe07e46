/*
 * Declares the Parto repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class PartoRepository : Repository<DataContext, int, Parto>
    {
    }
}
