/*
 * Row of cow data for analysis, covering sector, category and the production and reproduction
 * situations. Derived read-only values replace missing numbers with zero and join situation names
 * for display.
 */
using System;

namespace Selsato.Analise
{
    public class Matriz
    {
        public int CodigoAnimal;
        public string NumeroAnimal { get; set; }
        public string NomeAnimal { get; set; }
        public int? CodigoSetor { get; set; }
        public string NomeSetor { get; set; }
        public string TipoAnimal { get; set; }
        public string Categoria { get; set; }
        public SituacaoMatrizProducao SituacaoProducao { get; set; }
        public SituacaoMatrizReproducao SituacaoReproducao { get; set; }
        public SubSituacaoMatrizReproducao SubSituacaoReproducao { get; set; }
        /// <summary>
        /// Situação que é somente vazia
        /// </summary>
        public string NomeSituacaoParaVazia { get { return SituacaoReproducao.Codigo == SituacaoMatrizReproducaoBase.Codigos.Vazia ? SubSituacaoReproducao.Nome : SituacaoMatrizReproducao.Empty.Nome; } }
        public string GrauSangue { get; set; }
        public int? DiasPosParto { get; set; }
        public decimal? Del { get; set; }
        public decimal? Producao { get; set; }
        public decimal ProducaoNotNull { get { return Producao.HasValue ? Producao.Value : decimal.Zero; } }
        public int DiasPosPartoNotNull { get { return DiasPosParto.HasValue ? DiasPosParto.Value : 0; } }
        /// <summary>
        /// Joins the trimmed reproduction and production names with two spaces, as in "Vazia
        /// Seca". A null part becomes empty text but the spaces stay.
        /// </summary>
        public string Situacao { get { return $"{SituacaoReproducao?.Nome?.Trim()}  {SituacaoProducao?.Nome?.Trim()}"; } }
        /// <summary>
        /// Trimmed category, two spaces, then the reproduction name lowercased. For example
        /// "Novilha" and "Gestante" give "Novilha  gestante".
        /// </summary>
        public string CategoriaCompleta { get { return $"{Categoria?.Trim()}  {SituacaoReproducao?.Nome?.Trim()?.ToLower()}"; } }
    }
}
