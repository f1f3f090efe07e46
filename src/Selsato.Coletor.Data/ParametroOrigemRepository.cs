/*
 * Declares the ParametroOrigem repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    public class ParametroOrigemRepository : Repository<DataContext, int, ParametroOrigem>
    {
    }
}
