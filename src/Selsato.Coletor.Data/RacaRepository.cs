/*
 * Declares the Raca repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using System.Data.Entity;
    using Galrovik.Data;

    class RacaRepository : Repository<DataContext, int, Raca>
    {
    }
}
