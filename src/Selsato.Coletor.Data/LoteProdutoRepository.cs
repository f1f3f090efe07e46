/*
 * Declares the LoteProduto repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class LoteProdutoRepository : Repository<DataContext, int, LoteProduto>
    {
    }
}
