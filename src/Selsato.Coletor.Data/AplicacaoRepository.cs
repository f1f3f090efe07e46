/*
 * Declares the Aplicacao repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class AplicacaoRepository : Repository<DataContext, int, Aplicacao>
    {
    }
}
