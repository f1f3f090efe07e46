/*
 * One product batch of a farm: its product key, batch number, and optional expiry, entry and
 * write-off dates.
 */
using System;

namespace Selsato.Coletor
{
    public class LoteProduto
    {
        public int UID { get; set; }

        public long UIDProduto { get; set; }

        public int UIDFazenda { get; set; }

        public string NumeroLoteProduto { get; set; }

        public DateTime? DataValidade { get; set; }

        public DateTime? DataEntrada { get; set; }

        public DateTime? DataBaixa { get; set; }
    }
}
