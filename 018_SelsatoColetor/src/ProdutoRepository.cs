namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;
    using Galrovik.Domain;

    /// <summary>
    /// Generic repository over Produto with an int key and no extra members.
    /// </summary>
    class ProdutoRepository : Repository<DataContext, int, Produto>
    {
    }
}
