/*
 * One diagnosis of an animal on a date, with result, complement, note, optional ECC and the
 * EnviadoWEB flag.
 */
using System;

namespace Selsato.Coletor
{
    public class Diagnostico
    {
        public int UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Numero { get; set; }

        public string BrincoEletronico { get; set; }

        public DateTime Data { get; set; }

        public string Resultado { get; set; }

        public string Complemento { get; set; }

        public string Observacao { get; set; }

        public int EnviadoWEB { get; set; }

        /// <summary>
        /// Nullable, so a diagnosis may omit the ECC.
        /// </summary>
        public decimal? ECC { get; set; }
    }
}
