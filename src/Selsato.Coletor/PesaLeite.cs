/*
 * One milk weighing of an animal on a date, with up to three milkings, their total, ECC, a note
 * and the EnviadoWEB flag.
 */
using System;

namespace Selsato.Coletor
{
    public class PesaLeite
    {
        public int UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Numero { get; set; }

        public string BrincoEletronico { get; set; }

        public DateTime Data { get; set; }

        /// <summary>
        /// validaDadosControle treats each non-null Peso1 to Peso3 as that milking already being
        /// recorded for the day.
        /// </summary>
        public decimal? Peso1 { get; set; }

        public decimal? Peso2 { get; set; }

        public decimal? Peso3 { get; set; }

        public decimal? PesoTotal { get; set; }

        public string Observacao { get; set; }

        public decimal? ECC { get; set; }

        public int EnviadoWEB { get; set; }
    }
}
