/*
 * One insemination or natural service of an animal on a date. It holds the reproduction type,
 * optional batch, person, protocol, mucus and breed keys, the bull number, ECC and doses. It also
 * holds heat data, conditions, a note and the EnviadoWEB flag.
 */
using System;

namespace Selsato.Coletor
{
    public class Inseminacao
    {
        public int UID { get; set; }

        public string TipoReproducao { get; set; }

        public int UIDFazenda { get; set; }

        /// <summary>
        /// UIDLoteProduto and UIDMuco are nullable ints, the same type as LoteProduto.UID and
        /// Muco.UID.
        /// </summary>
        public int? UIDLoteProduto { get; set; }

        public int? UIDPessoa { get; set; }

        public int? UIDProtocoloIATF { get; set; }

        public int? UIDMuco { get; set; }

        public int? UIDRaca { get; set; }

        public string Numero { get; set; }

        /// <summary>
        /// MSG0043 and MSG0044 in Mensagens word the rule that either a bull or a bull breed is
        /// given, not both.
        /// </summary>
        public string NumeroReprodutor { get; set; }

        public string BrincoEletronico { get; set; }

        public DateTime Data { get; set; }

        public decimal? ECC { get; set; }

        public decimal? Doses { get; set; }

        public int? TentativaTE { get; set; }

        public int? Cio { get; set; }

        public DateTime? DataCio { get; set; }

        public string CondicaoIA { get; set; }

        public string Observacao { get; set; }

        public int EnviadoWEB { get; set; }
    }
}
