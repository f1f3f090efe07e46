/*
 * One animal of a farm as the collector keeps it. It holds identification by number, name and
 * electronic tag, category, sector, group and breed, and parentage. It also holds the latest
 * weighing, milk, calving, weaning and breeding figures.
 */
using System;

namespace Selsato.Coletor
{
    public class Animal
    {
        /// <summary>
        /// UID is a long, while IAnimalService.FindByUId takes an int.
        /// </summary>
        public long UID { get; set; }

        public int UIDFazenda { get; set; }

        public string Numero { get; set; }

        public string Nome { get; set; }

        public string BrincoEletronico { get; set; }

        public string TipoAnimal { get; set; }

        public int? UIDCategoria { get; set; }

        public string Categoria { get; set; }

        public string Setor { get; set; }

        public string Grupo { get; set; }

        public string Raca { get; set; }

        public string Sexo { get; set; }

        /// <summary>
        /// The last weight, GMD and their dates are nullable, so an animal with no weighing can
        /// hold none.
        /// </summary>
        public decimal? UltimoPeso { get; set; }

        public DateTime? DataUltimaPesagem { get; set; }

        public decimal? UltimoGMD { get; set; }

        public decimal? UltimoPesoLeite { get; set; }

        public DateTime? DataUltimaPesagemLeite { get; set; }

        public DateTime? DataUltimoParto { get; set; }

        public DateTime? DataUltimaTentativa { get; set; }

        public string TipoUltimaTentativa { get; set; }

        public string StatusReprodutivo { get; set; }

        public string ReprodutorUltimaTentativa { get; set; }

        public int? UIDAnimalIW { get; set; }

        public int? UIDProdutivo { get; set; }

        public int? UIDReprodutivo { get; set; }

        public int? UIDAnimalIncluido { get; set; }

        public DateTime? DataDesmama { get; set; }

        public DateTime? DataBaixa { get; set; }

        public string NumeroMae { get; set; }

        public string NomeMae { get; set; }

        public string NumeroPai { get; set; }

        public string NomePai { get; set; }

        public int? Ordemparto { get; set; }

        public int? RetencaoPlacentaUltimoParto { get; set; }

        public int? OrdemTentativa { get; set; }

        /// <summary>
        /// Returns Numero, so list and combo controls that hold Animal objects display the animal's
        /// number.
        /// </summary>
        public override string ToString()
        {
            return Numero;
        }
    }
}
