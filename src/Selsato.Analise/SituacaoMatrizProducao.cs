/*
 * Closed set of production situations for a cow, resolved from short string codes through a static
 * table. The private constructor limits instances to the table entries and Empty. Situations can
 * therefore be compared by reference, as IsEmpty does.
 */
using Galrovik;
using System.Collections.Generic;
using System.Linq;

namespace Selsato.Analise
{
    public class SituacaoMatrizProducao
    {
        public enum Codigos
        {
            Nenhum = 0,
            Seco = 1,
            Lactacao = 2,
            Lactante = Lactacao
        }
        private const string SSeco = "SE";
        private const string SLactacao = "LC";
        private const string SNaoSeAplica = "NA";

        private SituacaoMatrizProducao()
        {
        }

        /// <summary>
        /// The "NA" entry is the Empty instance itself, so GetByCodigo("NA").IsEmpty is true.
        /// </summary>
        private static readonly Dictionary<string, SituacaoMatrizProducao> SSituacoes =
            new Dictionary<string, SituacaoMatrizProducao>
            {
                { SSeco, new SituacaoMatrizProducao() { Codigo = Codigos.Seco, Nome = "Seca" } },
                { SLactacao, new SituacaoMatrizProducao() { Codigo = Codigos.Lactacao, Nome = "Em Lactação" } },
                { SNaoSeAplica, Empty }
            };

        private static SituacaoMatrizProducao SEmpty;

        public Codigos Codigo { get; set; }
        public string Nome { get; set; }

        public static SituacaoMatrizProducao GetByCodigo(string codigo)
        {
            // Unknown codes raise a BusinessException instead of returning null. A null code
            // throws from the dictionary lookup.
            if (SSituacoes.TryGetValue(codigo, out var key)) return key;
            throw new BusinessException("Código Inválido", $"Código '{codigo} da situação de produção inválido.");
        }
        public static SituacaoMatrizProducao[] Situacoes
        {
            // Lists the selectable situations without Empty, ordered by name: "Em Lactação" then
            // "Seca". A new array is built on each read.
            get { return SSituacoes.Values.Where(s => s.Codigo != Codigos.Nenhum).OrderBy(s => s.Nome).ToArray(); }
        }
        public static SituacaoMatrizProducao Empty
        {
            get
            {
                // Creates the empty instance on first use and keeps it in SEmpty, so every later
                // read returns the same object.
                return SEmpty ?? (SEmpty = new SituacaoMatrizProducao
                {
                    Codigo = Codigos.Nenhum,
                    Nome = string.Empty
                });
            }
        }
        public bool IsEmpty { get { return this == Empty; } }
    }
}
