namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;
    using Galrovik.Domain;

    /// <summary>
    /// Generic repository over Dispositivo with an int key and no extra members.
    /// </summary>
    class DispositivoRepository : Repository<DataContext, int, Dispositivo>
    {
    }
}
