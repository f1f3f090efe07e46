/*
 * One application of a product to an animal on a date, with its dose, a note and the EnviadoWEB
 * sent flag.
 */
using System;

namespace Selsato.Coletor
{
    public class Aplicacao
    {
        public int UID { get; set; }

        public int UIDFazenda { get; set; }

        /// <summary>
        /// A long, the same type that ProdutoService.GetById and FindByUId take.
        /// </summary>
        public long UIDProduto { get; set; }

        public DateTime Data { get; set; }

        public string Numero { get; set; }

        public string BrincoEletronico { get; set; }

        public decimal Dose { get; set; }

        public string Observacao { get; set; }

        public int EnviadoWEB { get; set; }
    }
}
