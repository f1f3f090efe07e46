/*
 * Declares the Inseminacao repository over DataContext with int keys, adding nothing.
 */
namespace Selsato.Coletor
{
    using Galrovik.Data;

    public class InseminacaoRepository : Repository<DataContext, int, Inseminacao>

    {
        public InseminacaoRepository()  
        {
        }
    }
}
