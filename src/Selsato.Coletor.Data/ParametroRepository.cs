/*
 * Declares the Parametro repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    public class ParametroRepository : Repository<DataContext, int, Parametro>
    {
    }
}
