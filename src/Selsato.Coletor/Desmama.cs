/*
 * One weaning entry for an animal, by number and date, with a note and the EnviadoWEB sent flag.
 */
using System;

namespace Selsato.Coletor
{
    public class Desmama
    {
        public int UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Numero { get; set; }

        public DateTime Data { get; set; }

        public string Observacao { get; set; }

        public int EnviadoWEB { get; set; }
    }
}
