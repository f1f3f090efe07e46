/*
 * Contract that returns the Matriz records of a given environment.
 */
using System.Collections.Generic;

namespace Selsato.Analise
{
    public interface IMatrizSourceService
    {
        IEnumerable<Matriz> FindMatrizes(Ambiente ambiente);
    }
}
