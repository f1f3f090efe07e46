/*
 * Declares the Produto repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class ProdutoRepository : Repository<DataContext, int, Produto>
    {
    }
}
