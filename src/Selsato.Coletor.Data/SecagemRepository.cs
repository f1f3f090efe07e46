/*
 * Declares the Secagem repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class SecagemRepository : Repository<DataContext, int, Secagem>
    {
    }
}
