/*
 * Declares the Dispositivo repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class DispositivoRepository : Repository<DataContext, int, Dispositivo>
    {
    }
}
