/*
 * Plain settable record that pairs codes with their text: CdMotivoSecagem with MotivoSecagem, and
 * a nullable long CdProduto with Produto. It also holds Numero, BrincoEletronico, Observacao, the
 * DateTime Data (the reason for using System), nullable decimals ECC and PesoMatriz, and an int
 * EnviadoWEB.
 */
using System;

namespace Selsato.Coletor
{
    public class Secagem
    {
        public int UID { get; set; }

        public string Numero { get; set; }

        public int UIDFazenda { get; set; }

        public string BrincoEletronico { get; set; }

        public int CdMotivoSecagem { get; set; }

        public string MotivoSecagem { get; set; }

        public long? CdProduto { get; set; }

        public string Produto { get; set; }

        public DateTime Data { get; set; }

        public decimal? ECC { get; set; }

        public int EnviadoWEB { get; set; }

        public string Observacao { get; set; }

        public decimal? PesoMatriz { get; set; }
    }
}
