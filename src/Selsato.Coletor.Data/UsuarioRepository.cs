/*
 * Declares the Usuario repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    public class UsuarioRepository : Repository<DataContext, int, Usuario>
    {

    }
}
