/*
 * Declares the Muco repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class MucoRepository : Repository<DataContext, int, Muco>
    {
    }
}
