/*
 * Declares the Pessoa repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{    
    using System.Data.Entity;
    using Galrovik.Data;

    class PessoaRepository : Repository<DataContext, int, Pessoa>
    {
    }
}
