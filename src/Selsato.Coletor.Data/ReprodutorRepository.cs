/*
 * Declares the Reprodutor repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    public class ReprodutorRepository : Repository<DataContext, int, Reprodutor>
    {
    }
}
