/*
 * Contract that returns the Matriz records found for a ParametroApuracao.
 */
using System.Collections.Generic;

namespace Selsato.Analise
{
    public interface IMatrizSourceRepository
    {
        IEnumerable<Matriz> FindMatrizes(ParametroApuracao parametro);
    }
}
