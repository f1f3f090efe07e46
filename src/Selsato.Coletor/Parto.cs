/*
 * One calving of a dam on a date. It holds type and degree codes with their texts, the dam's
 * weight and ECC, a note, up to two calves by number, weight and sex, and the EnviadoWEB flag.
 */
using System;

namespace Selsato.Coletor
{
    public class Parto
    {
        public int UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Numero { get; set; }

        public DateTime Data { get; set; }

        public string BrincoEletronico { get; set; }

        public int? CdTipoParto { get; set; }

        public string TipoParto { get; set; }

        public int? CdGrauParto { get; set; }

        public string GrauParto { get; set; }

        public decimal? PesoMatriz { get; set; }

        public decimal? Ecc { get; set; }

        public string Observacao { get; set; }

        /// <summary>
        /// MSG0066 and MSG0067 word the rules for these calf fields: a given weight needs number
        /// and sex, and a given number needs sex.
        /// </summary>
        public string NumCria1 { get; set; }

        public decimal? PesoCria1 { get; set; }

        public string SexoCria1 { get; set; }

        public string NumCria2 { get; set; }

        public decimal? PesoCria2 { get; set; }

        public string SexoCria2 { get; set; }

        public int EnviadoWEB { get; set; }
    }
}
