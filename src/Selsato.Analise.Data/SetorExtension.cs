/*
 * Reads sectors with raw SQL, renaming CDSETOR and NOME to UID and Nome. The query runs only when
 * enumerated.
 */
using System.Collections.Generic;

namespace Selsato.Analise
{
    public static class SetorExtension
    {
        public static IEnumerable<Setor> SelectSetores(this DataContext dtc)
        {
            return dtc.Setores.SqlQuery("SELECT CDSETOR UID, NOME Nome FROM SETOR");
        }
    }
}
