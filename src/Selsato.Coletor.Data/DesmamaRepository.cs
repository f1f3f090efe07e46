/*
 * Declares the Desmama repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class DesmamaRepository : Repository<DataContext, int, Desmama>
    {
    }
}
