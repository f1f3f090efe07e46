namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;
    using Galrovik.Domain;

    /// <summary>
    /// Generic repository over Protocolo with an int key and no extra members.
    /// </summary>
    class ProtocoloRepository : Repository<DataContext, int, Protocolo>
    {
    }
}
