/*
 * One weighing of an animal on a date, with an optional weight and ECC, a note, eight optional
 * integer scores and the EnviadoWEB flag.
 */
using System;

namespace Selsato.Coletor
{
    public class Pesagem
    {
        public int UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Numero { get; set; }

        public string BrincoEletronico { get; set; }

        public DateTime Data { get; set; }

        /// <summary>
        /// Nullable, and ParametroService.validaParametroPeso lets a null weight pass its limit
        /// check.
        /// </summary>
        public decimal? Peso { get; set; }

        public string Observacao { get; set; }

        public decimal? ECC { get; set; }

        public int? CEsc { get; set; }

        public int? Est { get; set; }

        public int? Prec { get; set; }

        public int? Musc { get; set; }

        public int? Umb { get; set; }

        public int? CRac { get; set; }

        public int? Apr { get; set; }

        public int? Sex { get; set; }

        public int EnviadoWEB { get; set; }
    }
}
