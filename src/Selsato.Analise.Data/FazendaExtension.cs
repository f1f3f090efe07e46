/*
 * Reads farms with raw SQL, renaming CDFAZENDA and NOME to UID and Nome. The query runs only when
 * enumerated.
 */
using System.Collections.Generic;

namespace Selsato.Analise
{
    public static class FazendaExtension
    {
        public static IEnumerable<Fazenda> SelectFazendas(this DataContext dtc)
        {
            return dtc.Fazendas.SqlQuery("SELECT A.CDFAZENDA UID, A.NOME Nome FROM FAZENDA A");
        }
    }
}
