namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;
    using Galrovik.Domain;

    /// <summary>
    /// Generic repository over Muco with an int key and no extra members.
    /// </summary>
    class MucoRepository : Repository<DataContext, int, Muco>
    {
    }
}
