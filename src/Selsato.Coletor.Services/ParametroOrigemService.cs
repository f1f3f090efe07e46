/*
 * Data service for ParametroOrigem rows, with all behaviour inherited from DataService.
 */
using Galrovik.Service;

namespace Selsato.Coletor
{
    public class ParametroOrigemService : DataService<int, ParametroOrigem>, IParametroOrigemService
    {
    }
}
