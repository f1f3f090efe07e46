namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;
    using Galrovik.Domain;

    /// <summary>
    /// Generic repository over Secagem with an int key and no extra members.
    /// </summary>
    class SecagemRepository : Repository<DataContext, int, Secagem>
    {
    }
}
