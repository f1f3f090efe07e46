/*
 * Declares the Protocolo repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class ProtocoloRepository : Repository<DataContext, int, Protocolo>
    {
    }
}
